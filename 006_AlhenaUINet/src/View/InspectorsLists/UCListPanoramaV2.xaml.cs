/*
 * Code-behind for a tree list of PanoramaV2Item entries that hands selection, editing and rename
 * decisions to the renderer engine's WPanoramaV2Mgr. Each drag-and-drop handler cancels its event,
 * so the user cannot move or reorder items. Preview handlers ask the manager whether an item may
 * be selected or edited and cancel the change when it refuses. When the selection does change, the
 * added and removed list items are converted to PanoramaV2Node objects and passed to the manager
 * together. A Rename message subscription made in the constructor starts inline editing of the
 * selected item, and the finalizer removes it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using AlhenaUINet.Wrapper;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsLists;
using WindowsStyle.Tools;

namespace AlhenaUINet.View.InspectorsLists
{
    /// <summary>
    /// Logique d'interaction pour UCListPanoramaV2.xaml
    /// </summary>
    public partial class UCListPanoramaV2 : ListControl
    {
        /* CONSTRUCTOR */

        public UCListPanoramaV2()
        {
            InitializeComponent();

            Messager<EActionType>.Subscribe(EActionType.Rename, this, (MessagerArg<EActionType> arg) =>
            {
                // A rename only applies while the panorama list view model reports it is open and
                // exactly one tree item is selected; zero or several selected items end the
                // handler.
                if (!VMBase.GetInstance<VMListPanoramaV2>().IsOpen || this.MTreeView == null || this.MTreeView.SelectedItems == null || this.MTreeView.SelectedItems.Count != 1)
                    return;

                MultiTreeViewItem item = this.MTreeView.SelectedItems[0] as MultiTreeViewItem; 
                if (item == null)
                    return;

                PanoramaV2Item data = item.Header as PanoramaV2Item;
                // The manager can veto the rename for this item's ID, using the same check as
                // MultiTreeView_PreviewEditItems.
                if (!Renderer.Engine.Instance.WPanoramaV2Mgr.ShouldEditItem(data.ID))
                    return;

                // Editing starts on the first EditableTextBlock found below the tree item in the
                // visual tree; if there is none, the message has no effect.
                EditableTextBlock connfigurationItem = XAMLTools.FindInVisualTreeDown<EditableTextBlock>(item);
                if (connfigurationItem != null)
                {
                    connfigurationItem.LaunchEditing();
                }
            });
        }

        ~UCListPanoramaV2()
        {
            // Drops the Rename subscription that the constructor registered under this instance.
            Messager<EActionType>.Unsubscribe(EActionType.Rename, this);
        }



        /* MULTITREEVIEW EVENTS */

        private void MultiTreeView_DropItems(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            // Cancelling refuses the drop, so the list keeps its order.
            e.Cancel = true;
        }

        private void MultiTreeView_DropItemsBetween(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            e.Cancel = true;
        }

        private void MultiTreeView_ShouldDropItemsBetween(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            e.Cancel = true;
        }

        private void MultiTreeView_PreviewDropItems(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            e.Cancel = true;
        }

        private void MultiTreeView_PreviewDragItems(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            e.Cancel = true;
        }

        private void MultiTreeView_PreviewItemsChanged(object sender, MultiTreeViewItemsChangedEventArgs e)
        {
            // Only PanoramaV2Item entries are checked, and the manager is told whether the change
            // belongs to a multi-selection; items of other types keep the Cancel value they
            // arrived with.
            PanoramaV2Item item = e.Item as PanoramaV2Item;
            if (item != null)
                e.Cancel = !Renderer.Engine.Instance.WPanoramaV2Mgr.ShouldSelectItem(item.ID, e.IsMulti);
        }

        private void MultiTreeView_PreviewEditItems(object sender, MultiTreeViewItemsChangedEventArgs e)
        {
            PanoramaV2Item item = e.Item as PanoramaV2Item;
            if (item != null)
                e.Cancel = !Renderer.Engine.Instance.WPanoramaV2Mgr.ShouldEditItem(item.ID);
        }

        private void MultiTreeView_SelectedItemsChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            // Both lists go through the same conversion helper, so the manager gets the added and
            // removed nodes in one call.
            List<Renderer.PanoramaV2Node> selectedItems = e.SelectedItems.ConvertAll(BaseListItem.ConvertBaseListItemToBaseNode<PanoramaV2Item, Renderer.PanoramaV2Node>);
            List<Renderer.PanoramaV2Node> unselectedItems = e.UnselectedItems.ConvertAll(BaseListItem.ConvertBaseListItemToBaseNode<PanoramaV2Item, Renderer.PanoramaV2Node>);

            Renderer.Engine.Instance.WPanoramaV2Mgr.SelectPanoramaV2(selectedItems, unselectedItems);
        }
    }
}
