/*
 * Code-behind for the cloud inspector dialog; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
	public partial class UCDialogCloud : DialogControl
	{
		public UCDialogCloud()
		{
			InitializeComponent();
		}
	}
}
