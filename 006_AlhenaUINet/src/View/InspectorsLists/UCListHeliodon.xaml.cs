/*
 * Code-behind for a ListControl tree of heliodon items that passes tree events to the engine's
 * heliodon manager. Selection and edit previews ask the manager for permission and cancel on
 * refusal. Finished selection changes are converted to nodes and sent in one call. A Rename
 * message opens in-place editing on a lone selected item, and every drag or drop event is
 * cancelled, so the list cannot be rearranged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using WindowsStyle.Controls;
using WindowsStyle.Tools;
using WindowsStyle.EventCommunication;
using AlhenaUINet.ViewModel.InspectorsLists;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;
using WindowsStyle.Converters;
using Renderer;

namespace AlhenaUINet.View.InspectorsLists
{
	public partial class UCListHeliodon : ListControl
	{
		public UCListHeliodon()
		{
			this.InitializeComponent();

			// Rename acts only when the view model reports the list open and exactly one tree item
			// is selected. The manager must also allow editing before the EditableTextBlock found
			// under the item enters edit mode.
			Messager<EActionType>.Subscribe(EActionType.Rename, this, arg =>
			{
				VMListHeliodon VM = VMBase.GetInstance<VMListHeliodon>();
				if (VM.IsOpen && MTreeView != null && MTreeView.SelectedItems != null && MTreeView.SelectedItems.Count == 1)
				{
					MultiTreeViewItem item = MTreeView.SelectedItems[0] as MultiTreeViewItem;
					if (item != null)
					{
						HeliodonItem itemData = item.Header as HeliodonItem;
						if (Engine.Instance.WHeliodonMgr.ShouldEditItem(itemData.ID))
						{
							EditableTextBlock Block = XAMLTools.FindInVisualTreeDown<EditableTextBlock>(item);
							if (Block != null)
								Block.LaunchEditing();
						}
					}
				}
			}
			);
		}

		/// <summary>
		/// The finalizer removes the Rename subscription that the constructor registered for this
		/// instance.
		/// </summary>
		~UCListHeliodon()
		{
			Messager<EActionType>.Unsubscribe(EActionType.Rename, this);
		}

		/// <summary>
		/// All three drag and drop handlers cancel unconditionally, so no item can be dragged from
		/// or dropped into this list.
		/// </summary>
		void MultiTreeView_DropItems(object sender, MultiTreeViewDropItemsEventArgs e)
		{
			e.Cancel = true;
		}

		void MultiTreeView_PreviewDropItems(object sender, MultiTreeViewDropItemsEventArgs e)
		{
			e.Cancel = true;
		}

		void MultiTreeView_PreviewDragItems(object sender, MultiTreeViewDropItemsEventArgs e)
		{
			e.Cancel = true;
		}

		/// <summary>
		/// A header that is not a HeliodonItem leaves e.Cancel unchanged. Otherwise the manager's
		/// answer decides, given whether the click extends a multi-selection.
		/// </summary>
		void MultiTreeView_PreviewItemsChanged(object sender, MultiTreeViewItemsChangedEventArgs e)
		{
			HeliodonItem itemData = e.Item as HeliodonItem;
			if (itemData != null)
				e.Cancel = !Engine.Instance.WHeliodonMgr.ShouldSelectItem(itemData.ID, e.IsMulti);
		}

		void MultiTreeView_PreviewEditItems(object sender, MultiTreeViewItemsChangedEventArgs e)
		{
			HeliodonItem itemData = e.Item as HeliodonItem;
			if (itemData != null)
				e.Cancel = !Engine.Instance.WHeliodonMgr.ShouldEditItem(itemData.ID);
		}
		void MultiTreeView_SelectedItemsChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
		{
			// Both lists are converted item by item into heliodon nodes, so the manager gets the
			// whole selection delta in one SelectHeliodon call.
			List<HeliodonNode> Selection = e.SelectedItems.ConvertAll<HeliodonNode>(BaseListItem.ConvertBaseListItemToBaseNode<HeliodonItem, HeliodonNode>);
			List<HeliodonNode> Unselection = e.UnselectedItems.ConvertAll<HeliodonNode>(BaseListItem.ConvertBaseListItemToBaseNode<HeliodonItem, HeliodonNode>);
			Engine.Instance.WHeliodonMgr.SelectHeliodon(Selection, Unselection);
		}
	}
}
