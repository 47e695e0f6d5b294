/*
 * Code-behind for the heliodon animation inspector dialog; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
	public partial class UCDialogHeliodonAnimation : DialogControl
	{
		public UCDialogHeliodonAnimation()
		{
			InitializeComponent();
		}
	}
}
