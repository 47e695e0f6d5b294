/*
 * Constructor only loads the control's XAML layout through InitializeComponent; no other behaviour
 * is defined.
 */
using System.Windows;
using System.Windows.Controls;
using Renderer;
using WindowsStyle.Controls;
using WindowsStyle.Tools;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxMatteShadowShader : NotifierControl
	{
		public UCBoxMatteShadowShader()
		{
			this.InitializeComponent();
		}
	}
}
