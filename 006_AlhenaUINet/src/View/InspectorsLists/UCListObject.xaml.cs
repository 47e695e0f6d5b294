/*
 * Code-behind for a ListControl tree of object and layer items that routes tree events to the
 * engine's object manager. Preview events ask the manager whether selecting, editing, dragging or
 * dropping is allowed, and cancel when it refuses. Completed drops either move dragged tree items
 * or pass file paths and strings to the manager, which also records them as recent catalog items.
 * Selection changes go to the manager while the view model's NoSelect flag is raised. Long clicks
 * drive highlighting, and a Rename message starts in-place editing on a single selected item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using WindowsStyle.Controls;
using System.Windows.Ink;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using AlhenaUINet.ViewModel.InspectorsLists;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;

using Renderer;
using WindowsStyle.Resources.Drag;

namespace AlhenaUINet.View.InspectorsLists
{
	public partial class UCListObject : ListControl
	{
		public UCListObject()
		{
			this.InitializeComponent();


			// This is the same Rename flow as the heliodon list, checked against the object
			// manager. The list must be open, exactly one item selected and ShouldEditItem true.
			Messager<EActionType>.Subscribe(EActionType.Rename, this, arg =>
																{
																	VMListObject VM = VMBase.GetInstance<VMListObject>();
																	if (VM.IsOpen && MTreeView != null && MTreeView.SelectedItems != null && MTreeView.SelectedItems.Count == 1)
																	{
																		MultiTreeViewItem item = MTreeView.SelectedItems[0] as MultiTreeViewItem;
																		if (item != null)
																		{
																			ObjectItem itemData = item.Header as ObjectItem;
																			if (Engine.Instance.WObjectMgr.ShouldEditItem(itemData.ID))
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

		~UCListObject()
		{
			Messager<EActionType>.Unsubscribe(EActionType.Rename, this);
		}

		/// <summary>
		/// Formats are tried in a fixed order: tree-item list, then file paths, then plain string.
		/// Only the first match is handled, and nothing happens when the target is not an
		/// ObjectItem.
		/// </summary>
		void MultiTreeView_DropItems(object sender, MultiTreeViewDropItemsEventArgs e)
		{
			ObjectItem DropItem = e.DropItem as ObjectItem;
			if (DropItem != null)
			{
				IDataObject Data = e.DragArgs.Data;
				if (Data.GetDataPresent(typeof(List<IMultiTreeViewData>)))
				{
					// The dragged items are not read here; MoveTo receives only the target ID and
					// the copy flag.
					Engine.Instance.WObjectMgr.MoveTo(DropItem.ID, e.Copying);
				}
				else if (Data.GetDataPresent(DataFormats.FileDrop))
				{
					String[] pathes = (String[])Data.GetData(DataFormats.FileDrop);
					ArrayList ArrayPathes = new ArrayList();

					// Each path is dropped separately. For example, three files give three Drop
					// calls and then one recent-list update with three entries.
					foreach (String s in pathes)
					{
						Engine.Instance.WObjectMgr.Drop(s, ((ObjectItem)e.DropItem).ID);
						ArrayPathes.Add(s);
					}

					AppManager.Instance.AddRecentCatalogItems(ArrayPathes);
					// RefreshRecent is published after the paths are recorded, so listeners see
					// the updated recent items.
					Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecent));
				}
				else if (Data.GetDataPresent(typeof(String)))
				{
					string dropped = Data.GetData(typeof(String)) as string;

					Engine.Instance.WObjectMgr.Drop(dropped, ((ObjectItem)e.DropItem).ID);
					AppManager.Instance.AddRecentCatalogItems(dropped);
					Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecent));
				}
			}
		}

		void MultiTreeView_PreviewDropItems(object sender, MultiTreeViewDropItemsEventArgs e)
		{
			// Only tree-item drops are vetted by the manager; file and string drops are always
			// accepted, and any other format is refused. A target that is not an ObjectItem leaves
			// e.Cancel untouched.
			ObjectItem DropItem = e.DropItem as ObjectItem;
			if (DropItem != null)
			{
				IDataObject Data = e.DragArgs.Data;
				if (Data.GetDataPresent(typeof(List<IMultiTreeViewData>)))
					e.Cancel = !Engine.Instance.WObjectMgr.ShouldDrop(DropItem.ID, -1, e.Copying);
				else if (Data.GetDataPresent(DataFormats.FileDrop))
					e.Cancel = false;
				else if (Data.GetDataPresent(typeof(String)))
					e.Cancel = false;
				else
					e.Cancel = true;
			}
		}

		void MultiTreeView_PreviewDragItems(object sender, MultiTreeViewDropItemsEventArgs e)
		{
			// Each dragged ObjectItem must pass ShouldDrag, and the loop stops at the first
			// refusal. With A allowed and B refused, it ends with Cancel true after B. Entries
			// that are not ObjectItem leave Cancel as it was.
			foreach (object o in e.DragItems)
			{
				ObjectItem ItemData = o as ObjectItem;
				if (ItemData != null)
					e.Cancel = !Engine.Instance.WObjectMgr.ShouldDrag(ItemData.ID, e.Copying);
				if (e.Cancel)
					break;
			}
		}

		void MultiTreeView_PreviewItemsChanged(object sender, MultiTreeViewItemsChangedEventArgs e)
		{
			ObjectItem itemData = e.Item as ObjectItem;
			if (itemData != null)
				e.Cancel = !Engine.Instance.WObjectMgr.ShouldSelectItem(itemData.ID, e.IsMulti);
		}

		void MultiTreeView_PreviewEditItems(object sender, MultiTreeViewItemsChangedEventArgs e)
		{
			ObjectItem itemData = e.Item as ObjectItem;
			if (itemData != null)
				e.Cancel = !Engine.Instance.WObjectMgr.ShouldEditItem(itemData.ID);
		}

		void MultiTreeView_PreviewItemsLongClick(object sender, MultiTreeViewItemsChangedEventArgs e)
		{
			ObjectItem itemData = e.Item as ObjectItem;
			// Holding the mouse on an item asks the manager to highlight that item's ID.
			if (itemData != null)
				Engine.Instance.WObjectMgr.HiliteSelection(itemData.ID);
		}

		void MultiTreeView_PreviewItemsLongClickEnd(object sender, MultiTreeViewItemsChangedEventArgs e)
		{
			ObjectItem itemData = e.Item as ObjectItem;
			// When the long click ends, HiliteSelection receives 0 instead of the item's ID.
			if (itemData != null)
				Engine.Instance.WObjectMgr.HiliteSelection(0);
		}

		void MultiTreeView_SelectedItemsChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
		{
			List<ObjectNode> Selection = e.SelectedItems.ConvertAll<ObjectNode>(BaseListItem.ConvertBaseListItemToBaseNode<ObjectItem, ObjectNode>);
			List<ObjectNode> Unselection = e.UnselectedItems.ConvertAll<ObjectNode>(BaseListItem.ConvertBaseListItemToBaseNode<ObjectItem, ObjectNode>);
			// IsLayerType follows only the first selected node, and an empty selection keeps its
			// previous value.
			if (Selection.Count > 0)
				VMBase.GetInstance<VMListObject>().IsLayerType = Selection[0].Type == LayerData.WEListItemType.eLayer;
			// NoSelect is raised just for the duration of the SelectObject call.
			VMBase.GetInstance<VMListObject>().NoSelect = true;
			Engine.Instance.WObjectMgr.SelectObject(Selection, Unselection);
			VMBase.GetInstance<VMListObject>().NoSelect = false;
		}

		void MultiTreeView_Drop(object sender, DragEventArgs e)
		{
			// This handles drops that originate on the tree's ScrollViewer rather than on an item.
			// In IsObject mode, a tree-item payload leads to MoveTo(0, false) and the event is
			// marked handled.
			if (VMBase.GetInstance<VMListObject>().IsObject && e.Data.GetDataPresent(typeof(List<IMultiTreeViewData>))
				&& e.OriginalSource is ScrollViewer)
			{
				List<IMultiTreeViewData> Items = e.Data.GetData(typeof(List<IMultiTreeViewData>)) as List<IMultiTreeViewData>;
				if (Items != null)
				{
					Engine.Instance.WObjectMgr.MoveTo(0, false);
					e.Handled = true;
				}
			}
		}

		void MultiTreeView_DragOver(object sender, DragEventArgs e)
		{
			// Effects become None when the view model is not IsObject or the data is not a
			// tree-item list, unless the source is the ScrollViewer. Handled is set in every case.
			if (!VMBase.GetInstance<VMListObject>().IsObject || !e.Data.GetDataPresent(typeof(List<IMultiTreeViewData>)))
				if (!(e.OriginalSource is ScrollViewer))
					e.Effects = DragDropEffects.None;
			e.Handled = true;
		}
	}
}
