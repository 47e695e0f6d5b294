/*
 * Code-behind for the Fresnel water shader inspector box; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxFresnelWaterShader : NotifierControl
	{
		public UCBoxFresnelWaterShader()
		{
			InitializeComponent();
		}
	}
}
