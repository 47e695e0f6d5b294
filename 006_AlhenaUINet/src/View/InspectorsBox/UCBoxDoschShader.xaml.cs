/*
 * Code-behind for the Dosch shader inspector box; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxDoschShader : NotifierControl
	{
		public UCBoxDoschShader()
		{
			InitializeComponent();
		}
	}
}
