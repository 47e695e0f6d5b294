/*
 * Code-behind for the visibility inspector box; it only loads the XAML-defined content and adds no
 * handlers or state.
 */
using System.Windows;
using System.Windows.Controls;
using AlhenaUINet.Mouldings;
using AlhenaUINet.Mouldings.Controls;
using AlhenaUINet.ViewModel;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel.InspectorsBox;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxVisibility : WindowsStyle.Controls.NotifierControl
	{
		public UCBoxVisibility()
		{
			InitializeComponent();
		}
	}
}
