/*
 * Code-behind for the neon light shader inspector box; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxNeonLightShader : NotifierControl
	{
		public UCBoxNeonLightShader()
		{
			InitializeComponent();
		}
	}
}
