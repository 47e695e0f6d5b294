/*
 * Constructor only loads the control's XAML layout through InitializeComponent and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using Renderer;
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxObjectRotation : NotifierControl
	{
		public UCBoxObjectRotation()
		{
			this.InitializeComponent();
		}
	}
}
