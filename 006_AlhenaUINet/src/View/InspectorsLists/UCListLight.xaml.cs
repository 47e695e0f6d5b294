/*
 * Code-behind for the light list, a MultiTreeView of LightItem nodes whose user actions are
 * checked by Engine.Instance.WLightMgr. The preview handlers ask the manager whether a drag, drop,
 * selection or edit may go ahead and set Cancel from its answer. The drop and selection-change
 * handlers then pass the accepted change to the same manager. A Rename message, subscribed in the
 * constructor and unsubscribed in the finalizer, starts in-place editing of the single selected
 * light.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;

using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsLists;
using AlhenaUINet.ViewModel.Items;

using Renderer;
using static Renderer.Engine;

namespace AlhenaUINet.View.InspectorsLists
{
    #region Containers
    #endregion

    public partial class UCListLight : ListControl
    {
        #region Constructors
        public UCListLight()
        {
            InitializeComponent();
            // The handler acts only when the VMListLight view model reports the list open and
            // exactly one node is selected. With zero or several nodes selected, a Rename message
            // does nothing.
            Messager<EActionType>.Subscribe(EActionType.Rename, this, (arg) =>
                {
                    if (VMBase.GetInstance<VMListLight>().IsOpen && MTreeView != null && MTreeView.SelectedItems != null && MTreeView.SelectedItems.Count == 1)
                    {
                        MultiTreeViewItem NodeItem = MTreeView.SelectedItems[0] as MultiTreeViewItem;
                        if (NodeItem != null)
                        {
                            LightItem LightItem = NodeItem.Header as LightItem;
                            // The manager can refuse the rename. If it allows it, the first
                            // EditableTextBlock found below the tree node in the visual tree is
                            // switched into edit mode.
                            if (Renderer.Engine.Instance.WLightMgr.ShouldEditItem(LightItem.ID))
                            {
                                EditableTextBlock Etb = XAMLTools.FindInVisualTreeDown<EditableTextBlock>(NodeItem);
                                if (Etb != null)
                                    Etb.LaunchEditing();
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Removes the Rename subscription made in the constructor once the control is finalized.
        /// </summary>
        ~UCListLight()
        {
            Messager<EActionType>.Unsubscribe(EActionType.Rename, this);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Only the target node's ID and the copy flag reach MoveTo; the dragged items themselves
        /// are not passed. A drop on anything other than a LightItem, or one carrying other data,
        /// is ignored.
        /// </summary>
        void MultiTreeView_DropItems(object sender, WindowsStyle.Controls.MultiTreeViewDropItemsEventArgs e)
        {
            LightItem NewParentItem = e.DropItem as LightItem;
            if (NewParentItem != null)
            {
                var data = e.DragArgs.Data;
                if (data.GetDataPresent(typeof(System.Collections.Generic.List<IMultiTreeViewData>)))
                {
                    Engine.Instance.WLightMgr.MoveTo(NewParentItem.ID, e.Copying);
                }
            }
        }

        /// <summary>
        /// A drop carrying anything other than a list of IMultiTreeViewData is cancelled. A target
        /// that is not a LightItem leaves Cancel as it arrived.
        /// </summary>
        void MultiTreeView_PreviewDropItems(object sender, WindowsStyle.Controls.MultiTreeViewDropItemsEventArgs e)
        {
            LightItem NewParentItem = e.DropItem as LightItem;
            if (NewParentItem != null)
            {
                var data = e.DragArgs.Data;
                if (data.GetDataPresent(typeof(System.Collections.Generic.List<IMultiTreeViewData>)))
                {
                    e.Cancel = !Engine.Instance.WLightMgr.ShouldDrop(NewParentItem.ID, e.Index, e.Copying);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Each dragged LightItem is checked in turn, and the loop stops at the first refusal, so
        /// one refused item cancels the whole drag. For example, with three items where the second
        /// is refused, the third is never asked. Items that are not lights leave Cancel unchanged.
        /// </summary>
        void MultiTreeView_PreviewDragItems(object sender, WindowsStyle.Controls.MultiTreeViewDropItemsEventArgs e)
        {
            foreach (object o in e.DragItems)
            {
                LightItem item = o as LightItem;
                if (item != null)
                {
                    e.Cancel = !Engine.Instance.WLightMgr.ShouldDrag(item.ID, e.Copying);
                }

                if (e.Cancel)
                break;
            }
        }

        void MultiTreeView_PreviewItemsChanged(object sender, WindowsStyle.Controls.MultiTreeViewItemsChangedEventArgs e)
        {
            LightItem item = e.Item as LightItem;
            if (item != null)
            {
                // The manager is told whether this is a multi-selection. A false answer cancels
                // the selection change.
                e.Cancel = !Engine.Instance.WLightMgr.ShouldSelectItem(item.ID, e.IsMulti);
            }
        }

        void MultiTreeView_PreviewEditItems(object sender, WindowsStyle.Controls.MultiTreeViewItemsChangedEventArgs e)
        {
            LightItem item = e.Item as LightItem;
            if (item != null)
            {
                e.Cancel = !Engine.Instance.WLightMgr.ShouldEditItem(item.ID);
            }
        }

        void MultiTreeView_SelectedItemsChanged(object sender, WindowsStyle.Controls.MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            // Both the newly selected and the newly unselected items are converted to LightNode
            // lists, so the manager gets the whole change in one SelectLight call.
            System.Collections.Generic.List<LightNode> tmpSelectedLightList = e.SelectedItems.ConvertAll(BaseListItem.ConvertBaseListItemToBaseNode<LightItem, LightNode>);
            System.Collections.Generic.List<LightNode> tmpUnselectedLightList = e.UnselectedItems.ConvertAll(BaseListItem.ConvertBaseListItemToBaseNode<LightItem, LightNode>);

            // NoSelect is held true only while SelectLight runs and is set back to false straight
            // after it.
            VMBase.GetInstance<VMListLight>().NoSelect = true;
            Engine.Instance.WLightMgr.SelectLight(tmpSelectedLightList, tmpUnselectedLightList);
            VMBase.GetInstance<VMListLight>().NoSelect = false;
        }
        #endregion
    }
}
