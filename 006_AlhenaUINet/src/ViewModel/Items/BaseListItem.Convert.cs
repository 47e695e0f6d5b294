using Renderer;
using WindowsStyle.Controls;

namespace AlhenaUINet.ViewModel.Items
{
    public partial class BaseListItem
    {
        /// <summary>
        /// The node of a list's item, for the managers that take nodes: the lists convert their
        /// tree's selection with it (List.ConvertAll). Null when the item is not a TItem or its
        /// node is not a TNode.
        /// </summary>
        public static TNode ConvertBaseListItemToBaseNode<TItem, TNode>(IMultiTreeViewData Item) where TItem : BaseListItem where TNode : BaseNode
        {
            TItem ListItem = Item as TItem;
            return ListItem != null ? ListItem.Node as TNode : null;
        }
    }
}
