/*
 * Code-behind for the fog inspector dialog; it only loads its XAML.
 */
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
	public partial class UCDialogFog : DialogControl
	{
		public UCDialogFog()
		{
			InitializeComponent();
		}
	}
}
