using System;
using System.Collections.Generic;
using System.Windows;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// An item about to be selected (PreviewItemsChanged), edited (PreviewEditItems) or long
    /// clicked; setting Cancel refuses it.
    /// </summary>
    public class MultiTreeViewItemsChangedEventArgs : EventArgs
    {
        public IMultiTreeViewData Item { get; private set; }

        /// <summary>
        /// True when the item joins or leaves a selection of several items.
        /// </summary>
        public bool IsMulti { get; private set; }

        public bool Cancel { get; set; }

        public MultiTreeViewItemsChangedEventArgs(IMultiTreeViewData Item, bool IsMulti)
        {
            this.Item = Item;
            this.IsMulti = IsMulti;
        }
    }

    /// <summary>
    /// The items that a click selected and those it unselected.
    /// </summary>
    public class MultiTreeViewSelectedItemsChangedEventArgs : EventArgs
    {
        public List<IMultiTreeViewData> SelectedItems { get; private set; }
        public List<IMultiTreeViewData> UnselectedItems { get; private set; }

        public MultiTreeViewSelectedItemsChangedEventArgs(List<IMultiTreeViewData> SelectedItems, List<IMultiTreeViewData> UnselectedItems)
        {
            this.SelectedItems = SelectedItems;
            this.UnselectedItems = UnselectedItems;
        }
    }

    /// <summary>
    /// A drag of items out of the tree, or a drop onto one of its items (DropItem) or between two
    /// of them (Index, the place in DropItem's list; -1 for a drop onto DropItem). DragItems are
    /// the tree's own items being dragged (empty for a drop from elsewhere), DragArgs the drop's
    /// WPF arguments (null while starting a drag), Copying whether Ctrl is held. Setting Cancel
    /// refuses the drag or the drop.
    /// </summary>
    public class MultiTreeViewDropItemsEventArgs : EventArgs
    {
        public IMultiTreeViewData DropItem { get; private set; }
        public List<IMultiTreeViewData> DragItems { get; private set; }
        public DragEventArgs DragArgs { get; private set; }
        public bool Copying { get; private set; }
        public int Index { get; private set; }
        public bool Cancel { get; set; }

        public MultiTreeViewDropItemsEventArgs(IMultiTreeViewData DropItem, List<IMultiTreeViewData> DragItems, DragEventArgs DragArgs, bool Copying, int Index)
        {
            this.DropItem = DropItem;
            this.DragItems = DragItems;
            this.DragArgs = DragArgs;
            this.Copying = Copying;
            this.Index = Index;
        }
    }
}
