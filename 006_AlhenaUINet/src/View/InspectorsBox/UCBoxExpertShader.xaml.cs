/*
 * Code-behind for the expert shader inspector box; it adds no logic beyond loading its XAML layout
 * when the NotifierControl is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Media;
using WindowsStyle.Controls;
using System.Windows.Ink;
using System.Windows.Threading;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using AlhenaUINet.ViewModel.InspectorsBox;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;
using WindowsStyle.Controls.DX;

using Renderer;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxExpertShader : NotifierControl
	{
		public UCBoxExpertShader()
		{
			this.InitializeComponent();
		}
	}
}
