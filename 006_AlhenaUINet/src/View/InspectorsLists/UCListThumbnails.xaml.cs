/*
 * Code-behind for the thumbnail list, which shows items either in a multi-select tree (MTreeView)
 * or in a list box (listBox). A Rename message subscription puts the single selected item's
 * editable text into edit mode in whichever view is visible, and the finalizer drops that
 * subscription. Right-clicking an item fetches menu entries from the engine by item ID and opens
 * them on the dispatcher. Tree selection forwards the first newly selected node's ID to the
 * engine's thumbnail manager.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlhenaUINet.ViewModel;
using WindowsStyle.Tools;
using WindowsStyle.Controls;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.Wrapper;
using WindowsStyle.EventCommunication;
using Renderer;

namespace AlhenaUINet.View.InspectorsLists
{
    /// <summary>
    /// Logique d'interaction pour UCListThumbnails.xaml
    /// </summary>
    public partial class UCListThumbnails : ListControl
    {
        public UCListThumbnails()
        {
            InitializeComponent();
            // The handler fires on every Rename message but acts only while the thumbnail list
            // view model reports IsOpen.
            Messager<EActionType>.Subscribe(EActionType.Rename, this, (arg) =>
            {
                if (VMBase.GetInstance<ViewModel.InspectorsLists.VMListThumbnails>().IsOpen)
                {
                    // The tree is checked first; the list box is tried only when the tree is null,
                    // hidden, or does not hold exactly one selection, so with both visible the
                    // tree wins.
                    if (MTreeView != null && MTreeView.Visibility == Visibility.Visible && MTreeView.SelectedItems != null && MTreeView.SelectedItems.Count == 1)
                    {
                        MultiTreeViewItem Item = MTreeView.SelectedItems[0] as MultiTreeViewItem;
                        if (Item != null)
                        {
                            // The editable text block lies somewhere inside the item's visual
                            // tree, so it is searched downward from the item.
                            EditableTextBlock DisplayedTextBlock = Item.FindInVisualTreeDown<EditableTextBlock>();
                            if (DisplayedTextBlock != null) DisplayedTextBlock.LaunchEditing();
                        }
                    }
                    else if (listBox != null && listBox.Visibility == Visibility.Visible && listBox.SelectedItems != null && listBox.SelectedItems.Count == 1)
                    {
                        // List box selections are data items rather than controls, so the item's
                        // generated container must be found before its text block can be searched.
                        ThumbnailItem Item = listBox.SelectedItems[0] as ThumbnailItem;
                        if (Item != null)
                        {
                            // When no container has been generated for the item this returns null
                            // and nothing is edited.
                            DependencyObject Container = listBox.ItemContainerGenerator.ContainerFromItem(Item);
                            if (Container != null)
                            {
                                EditableTextBlock DisplayedTextBlock = Container.FindInVisualTreeDown<EditableTextBlock>();
                                if (DisplayedTextBlock != null) DisplayedTextBlock.LaunchEditing();
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// The subscription is removed only when the garbage collector finalises this control, not
        /// when it is unloaded.
        /// </summary>
        ~UCListThumbnails()
        {
            Messager<EActionType>.Unsubscribe(EActionType.Rename, this);
        }
        #region Events

        #region Context Menu

        /// <summary>
        /// Sender is the item's root Grid; nothing happens unless its DataContext is a
        /// ThumbnailItem.
        /// </summary>
        private void Root_Part_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Grid Parent = sender as Grid;
            if (Parent != null && Parent.DataContext is ThumbnailItem)
            {
                ThumbnailItem data = Parent.DataContext as ThumbnailItem;

                if (data != null)
                {
                    // Entries are delivered to a callback rather than returned, and the menu work
                    // is handed to DispatcherHelper with the received list as its argument.
                    Engine.Instance.WContextualMenuMgr.CreateContextMenu(data.ID, new Action<List<Renderer.ContextMenuItem>>((List<Renderer.ContextMenuItem> list) =>
                    {
                        DispatcherHelper.LaunchDispatcherAction<List<Renderer.ContextMenuItem>>((arg) =>
                        {
                            // The "Context" resource becomes this control's menu, and its items
                            // are rebuilt from the engine's list on every right-click.
                            ContextMenu = (ContextMenu)FindResource("Context");
                            ContextMenu.ItemsSource = ViewModel.Items.ContextMenuItem.Create(arg);
                            ContextMenu.IsOpen = true;
                        }, list);
                    }));
                }
            }
        }

        #endregion

        #region Selection

        private void TView_SelectedItemsChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            List<ThumbnailNode> listAdded = e.SelectedItems.ConvertAll(BaseListItem.ConvertBaseListItemToBaseNode<ThumbnailItem, ThumbnailNode>);
            List<ThumbnailNode> listRemoved = e.UnselectedItems.ConvertAll(BaseListItem.ConvertBaseListItemToBaseNode<ThumbnailItem, ThumbnailNode>);

            // Only the first newly selected node reaches SelectView; if several are added at once
            // the rest are ignored, and a pure deselection sends nothing.
            if (listAdded.Count > 0 && listAdded[0] != null)
            {
                Engine.Instance.WThumbnailMgr.SelectView(listAdded[0].ID);
            }
        }

        /// <summary>
        /// Scrolls so that the current SelectedItem is visible after each selection change.
        /// </summary>
        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            listBox.ScrollIntoView(listBox.SelectedItem);
        }

        #endregion

        #endregion
    }
}
