/*
 * Shows shader items in a multi-select tree and hands every drag, drop, selection, edit and
 * long-click gesture to the engine's shader manager. Each Preview handler asks the manager whether
 * the gesture is allowed and sets Cancel from the answer; the matching non-preview handler then
 * performs the drop or selection through the same manager. Drops from outside the tree take
 * different routes: file paths and strings, postcard data, or anything else. A Rename broadcast
 * puts the single selected shader's label into edit mode. After a drop onto an item, the highlight
 * is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common.ViewModel.Items;
using Objects;
using Renderer;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsLists;
using WindowsStyle.EventCommunication;
using WindowsStyle.Controls;
using WindowsStyle.Tools;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.ViewModel.MainMenu;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.InspectorsLists
{
    /// <summary>
    /// Interaction logic for UCListShaders.xaml
    /// </summary>
    public partial class UCListShaders : ListControl
    {
        public UCListShaders()
        {
            this.InitializeComponent();

            // The subscription is keyed on this instance, which lets the finalizer remove it by
            // the same key. Rename only acts when the shader list view model is open and exactly
            // one item is selected.
            Messager<EActionType>.Subscribe(EActionType.Rename, this, (arg) =>
                {
                    if (VMBase.GetInstance<VMListShaders>().IsOpen && this.MTreeView != null && this.MTreeView.SelectedItems != null && this.MTreeView.SelectedItems.Count == 1)
                    {
                        MultiTreeViewItem item = this.MTreeView.SelectedItems[0] as MultiTreeViewItem;
                        if (item != null)
                        {
                            ShaderItem mli = item.Header as ShaderItem;
                            // The manager can veto the rename before the editable text block
                            // inside the item's template is put into edit mode.
                            if (Engine.Instance.WShaderMgr.ShouldEditItem(mli.ID))
                            {
                                EditableTextBlock et = XAMLTools.FindInVisualTreeDown<EditableTextBlock>(item);
                                if (et != null)
                                    et.LaunchEditing();
                            }
                        }
                    }
                });
        }
        ~UCListShaders()
        {
            Messager<EActionType>.Unsubscribe(EActionType.Rename, this);
        }

        /// <summary>
        /// A null DragArgs means the drag started inside this tree, so it is an internal move or
        /// copy. Index -1 drops onto the target item, where DropItemsBetween passes an insertion
        /// index.
        /// </summary>
        private void MultiTreeView_DropItems(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            ShaderItem Item = e.DropItem as ShaderItem;
            if (e.DragArgs == null && Item != null)
            {
                Engine.Instance.WShaderMgr.DropItem(Item.ID, -1, e.Copying);
            }
            else if (e.DragArgs != null && Item != null)
            {
                #region From OS
                IDataObject data = e.DragArgs.Data;
                // Each dropped file is given to the manager against the target shader's ID. All
                // paths are then recorded as recent catalog items, and RefreshRecent is published
                // so recent-item views reload.
                if (data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] s = ((string[])data.GetData(DataFormats.FileDrop));
                    ArrayList alPath = new ArrayList();
                    foreach (string FilePath in s)
                    {
                        Engine.Instance.WShaderMgr.Drop(FilePath, Item.ID);
                        alPath.Add(FilePath);
                    }
                    AppManager.Instance.AddRecentCatalogItems(alPath);
                    Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecent));
                }
                else if (data.GetDataPresent(typeof(string)))
                {
                    // A plain string is treated as a single path, with the same recent-item
                    // bookkeeping as a file drop.
                    string s = data.GetData(typeof(string)) as string;
                    Engine.Instance.WShaderMgr.Drop(s, Item.ID);
                    AppManager.Instance.AddRecentCatalogItems(s);
                    Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecent));
                }
                else
                #endregion
                if (data.GetDataPresent(typeof(PostcardDnDData)))
                {
                    PostcardDnDData d = data.GetData(typeof(PostcardDnDData)) as PostcardDnDData;
                    Engine.Instance.WShaderMgr.DropFromPostcard(d.PostcardPath, d.PostcardPoint , Item.ID);
                }
                else
                {
                    // Any other external data falls back to the same call as an internal drop.
                    Engine.Instance.WShaderMgr.DropItem(Item.ID, -1, e.Copying);
                }
            }
            // UnHilite passes ID 0 to HiliteSelection, which clears the highlight set by a long
            // click.
            this.UnHilite();
        }
        private void MultiTreeView_DropItemsBetween(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            ShaderItem Item = e.DropItem as ShaderItem;
            if (Item != null)
            {
                Engine.Instance.WShaderMgr.DropItem(Item.ID, e.Index, e.Copying);
            }
        }
        private void MultiTreeView_PreviewDropItemsBetween(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            // For postcard data the between-items preview returns before ShouldDrop is asked, so
            // Cancel keeps its incoming value.
            if (e.DragArgs != null && e.DragArgs.Data != null && e.DragArgs.Data.GetDataPresent(typeof(PostcardDnDData)))
            {
                return;
            }
            ShaderItem Item = e.DropItem as ShaderItem;
            if (Item != null)
            {
                // The third argument is true only for a drag that began inside the tree.
                e.Cancel = !Engine.Instance.WShaderMgr.ShouldDrop(Item.ID, e.Index, (e.DragArgs == null), e.Copying);
            }
        }
        private void MultiTreeView_PreviewDropItems(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            ShaderItem Item = e.DropItem as ShaderItem;
            if (Item != null)
            {
                e.Cancel = !Engine.Instance.WShaderMgr.ShouldDrop(Item.ID, -1, (e.DragArgs == null), e.Copying);
            }

        }

        private void MultiTreeView_PreviewDragItems(object sender, MultiTreeViewDropItemsEventArgs e)
        {
            // Each dragged shader is checked in turn, and the loop stops at the first refusal. One
            // refused item therefore cancels the whole drag, and non-shader items leave Cancel
            // unchanged.
            foreach (object o in e.DragItems)
            {
                ShaderItem Item = o as ShaderItem;
                if (Item != null)
                {
                    e.Cancel = !Engine.Instance.WShaderMgr.ShouldDrag(Item.ID, e.Copying);
                }

                if (e.Cancel == true)
                {
                    break;
                }
            }
        }

        private void MultiTreeView_PreviewItemsChanged(object sender, MultiTreeViewItemsChangedEventArgs e)
        {
            ShaderItem Item = e.Item as ShaderItem;
            if (Item != null)
            {
                // IsMulti lets the manager judge the multi-selection case separately from a single
                // click.
                e.Cancel = !Engine.Instance.WShaderMgr.ShouldSelectItem(Item.ID, e.IsMulti);
            }
        }

        private void MultiTreeView_PreviewEditItems(object sender, MultiTreeViewItemsChangedEventArgs e)
        {
            ShaderItem Item = e.Item as ShaderItem;
            if (Item != null)
            {
                e.Cancel = !Engine.Instance.WShaderMgr.ShouldEditItem(Item.ID);
            }
        }

        private void MultiTreeView_PreviewItemsLongClick(object sender, MultiTreeViewItemsChangedEventArgs e)
        {
            ShaderItem Item = e.Item as ShaderItem;
            if (Item != null)
            {
                // A long click highlights the item until the matching long-click-end handler
                // clears it.
                Engine.Instance.WShaderMgr.HiliteSelection(Item.ID);
            }
        }

        private void MultiTreeView_PreviewItemsLongClickEnd(object sender, MultiTreeViewItemsChangedEventArgs e)
        {
            ShaderItem Item = e.Item as ShaderItem;
            if (Item != null)
            {
                this.UnHilite();
            }
        }

        private void MultiTreeView_SelectedItemsChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            // Both the newly selected and the newly unselected items are converted to engine nodes
            // and sent in one call, so the manager updates its selection in a single step.
            List<ShaderNode> shadNodeAdd = e.SelectedItems.ConvertAll<ShaderNode>(BaseListItem.ConvertBaseListItemToBaseNode<ShaderItem, ShaderNode>);
            List<Renderer.ShaderNode> shadNodeRemove = e.UnselectedItems.ConvertAll<ShaderNode>(BaseListItem.ConvertBaseListItemToBaseNode<ShaderItem, ShaderNode>);

            Engine.Instance.WShaderMgr.SelectShader(shadNodeAdd, shadNodeRemove);
        }

        #region Hilite
        void UnHilite()
        {
            Engine.Instance.WShaderMgr.HiliteSelection(0);
        }
        #endregion
    }
}
