/*
 * Code-behind for the Fresnel glazing shader inspector box; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxFresnelGlazingShader : NotifierControl
	{
		public UCBoxFresnelGlazingShader()
		{
			InitializeComponent();
		}
	}
}
