/*
 * News view that reloads its data whenever it becomes visible: after the XAML content is built,
 * the constructor hooks IsVisibleChanged, and the handler calls Refresh on the shared VMNews
 * instance.
 */
using WindowsStyle.Tools;
using System.Windows;
using WindowsStyle.Controls;
using System.Windows.Controls;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.Medias;
using AlhenaUINet.Controller.IC_Gallery;
using AlhenaUINet.ViewModel.InspectorsLists;

namespace AlhenaUINet.View.Medias
{
	/// <summary>
	/// Logique d'interaction pour UCNews.xaml
	/// </summary>
	public partial class UCNews : NotifierControl
	{
        public UCNews()
		{
			this.InitializeComponent();
            IsVisibleChanged += UCNews_IsVisibleChanged;
		}

        void UCNews_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible triggers a refresh; hiding the view does nothing.
            if ((bool)e.NewValue)
            {
                VMBase.GetInstance<VMNews>().Refresh();
            }
        }
	}
}
