/*
 * Code-behind for the neon glass shader inspector box; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxNeonGlassShader : NotifierControl
	{
		public UCBoxNeonGlassShader()
		{
			InitializeComponent();
		}
	}
}
