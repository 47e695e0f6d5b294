/*
 * Code-behind for the texture mapping inspector box; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxTextureMapping : NotifierControl
	{
		public UCBoxTextureMapping()
		{
			InitializeComponent();
		}
	}
}
