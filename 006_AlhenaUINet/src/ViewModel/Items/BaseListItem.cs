/*
 * Presents BaseNode objects as observable tree items for a WPF multi-tree view. Each item reads
 * its ID, name, selection and expansion from its node and keeps its children in an
 * ObservableCollection. Static helpers build the tree from a flat node list, locate items by ID
 * depth-first, and replace, move, select and synchronise items. InitItem wraps Initialize in
 * InitStart/InitStop; while IsInit is true, the Name and IsExpanded setters skip the
 * ChangeName/ChangeExpand hooks that subclasses override to push edits elsewhere. Find locates an
 * item by its Index number, moving through siblings, children and parents, and ends with the root
 * list held in _MainList.
 */
using WindowsStyle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Renderer;
using WindowsStyle.Controls;

namespace AlhenaUINet.ViewModel.Items
{
    public partial class BaseListItem : Notifier, IMultiTreeViewData
    {
        /// <summary>
        /// Static, so every item shares it. It is set while FindFromParent scans the root list. A
        /// Find that climbs back to a root during that scan gets null instead of starting the same
        /// scan again.
        /// </summary>
        private static bool _BlockMainList;

        /// <summary>
        /// The root collection the item was added through. AddItem sets it and CopyFrom copies it;
        /// only FindFromParent reads it, once the walk up has no parent left.
        /// </summary>
        private ObservableCollection<BaseListItem> _MainList;
        private ObservableCollection<BaseListItem> _Children;
        private SolidColorBrush _FontColor;
        private FontWeight _FontWeight;
        private FontStyle _FontStyle;
        /// <summary>
        /// Null for root items. It is assigned by ConstructList, MoveItem and CopyFrom.
        /// </summary>
        private BaseListItem _Parent;
        private BaseNode _Node;
        /// <summary>
        /// Protected so that subclasses such as PanoramaV2Item can test it directly inside their
        /// own setters.
        /// </summary>
        protected bool _IsInit;
        private bool _CanEdit;
        private bool _IsVisible;
        /// <summary>
        /// Position number used only by Find. Find expects indexes to grow in depth-first order: an
        /// item's descendants fall between it and its next sibling.
        /// </summary>
        private int _Index;

        #region Public Properties

        /// <summary>
        /// The first child, or null for a leaf.
        /// </summary>
        public IMultiTreeViewData Child
        {
            get
            {
                if (_Children.Count > 0)
                    return _Children[0];
                return null;
            }
        }

        public IMultiTreeViewData Parent
        {
            get { return _Parent; }
        }

        /// <summary>
        /// The same collection as Children, exposed as a non-generic IList for IMultiTreeViewData.
        /// </summary>
        public IList Items
        {
            get { return _Children; }
        }

        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
                OnPropertyChanged("Index");
            }
        }

        public bool IsVisible
        {
            get { return _IsVisible; }
            set
            {
                _IsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public FontStyle FontStyle
        {
            get { return _FontStyle; }
            set
            {
                _FontStyle = value;
                OnPropertyChanged("FontStyle");
            }
        }

        public SolidColorBrush FontColor
        {
            get { return _FontColor; }
            set
            {
                _FontColor = value;
                OnPropertyChanged("FontColor");
            }
        }

        public bool CanEdit
        {
            get { return _CanEdit; }
            set
            {
                _CanEdit = value;
                OnPropertyChanged("CanEdit");
            }
        }

        public BaseNode Node
        {
            get { return _Node; }
            set { _Node = value; }
        }

        /// <summary>
        /// Returns 0 when no node is attached. MoveItem treats a parent ID of 0 as the root list.
        /// </summary>
        public ulong ID
        {
            get { if (_Node != null) return _Node.ID; return 0; }
        }

        public string Name
        {
            get { if (_Node != null) return _Node.Name; return ""; }
            set
            {
                // Empty names and node-less items are ignored silently, with no notification. The
                // hook runs only outside initialisation, so loading a node's existing name is not
                // sent back out.
                if (_Node != null && value != "")
                {
                    _Node.Name = value;
                    OnPropertyChanged("Name");
                    if (!IsInit)
                        ChangeName(value);
                }
            }
        }

        public bool IsSelected
        {
            get { return _Node != null ? _Node.IsSelected : false; }
            set
            {
                // The font is recalculated because the black and grey styles choose a different
                // colour when the item is selected.
                if (_Node != null)
                {
                    _Node.IsSelected = value;
                    CalculateFontStyle();
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded
        {
            get { return _Node != null ? _Node.IsExpanded : false; }
            set
            {
                // Leaf items ignore the value, so expanding an item with no children changes
                // nothing. ConstructList adds the child before expanding the parent so that this
                // check passes.
                if (_Node != null && Children.Count > 0)
                {
                    _Node.IsExpanded = value;
                    OnPropertyChanged("IsExpanded");
                    if (!IsInit)
                        ChangeExpand(value);
                }
            }
        }

        public FontWeight FontWeight
        {
            get { return _FontWeight; }
            set
            {
                _FontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }

        public ObservableCollection<BaseListItem> Children
        {
            get { return _Children; }
        }

        public bool IsInit
        {
            get { return _IsInit; }
            set { _IsInit = value; }
        }

        #endregion

        #region Constructors

        public BaseListItem()
        {
            _Parent = null;
            _Children = new ObservableCollection<BaseListItem>();
        }

        /// <summary>
        /// Equality is by node ID, so two item objects wrapping the same node compare equal; two
        /// node-less items (ID 0) are also equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is BaseListItem && ((BaseListItem)obj).ID == ID);
        }

        #endregion

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void InitStart()
        {
            IsInit = true;
        }

        public void InitStop()
        {
            IsInit = false;
        }

        /// <summary>
        /// Subclasses call this first and then add their own fields. The three notifications
        /// refresh the bindings that read through Node, since InitItem or Replace may have just
        /// swapped the node.
        /// </summary>
        public virtual void Initialize(object Args)
        {
            base.Initialise();
            OnPropertyChanged("Name");
            OnPropertyChanged("IsExpanded");
            OnPropertyChanged("IsSelected");
            CalculateFontStyle();
        }

        /// <summary>
        /// Dereferences Node, so it needs a node to be attached. The white styles ignore selection;
        /// the darker styles switch to grey 100,100,100 when selected. Only the italic case sets
        /// FontStyle, so the other cases leave it as it was.
        /// </summary>
        protected virtual void CalculateFontStyle()
        {
            switch (Node.mFontColorAndStyle)
            {
                case BaseNode.WEFontColorAndStyle.eFontWhiteBold:
                    FontColor = new SolidColorBrush(Color.FromRgb(217, 217, 217));
                    FontWeight = FontWeights.Bold;
                    break;

                case BaseNode.WEFontColorAndStyle.eFontWhite:
                    FontColor = new SolidColorBrush(Color.FromRgb(217, 217, 217));
                    FontWeight = FontWeights.Normal;
                    break;

                case BaseNode.WEFontColorAndStyle.eFontBlackBold:
                    if (IsSelected == false)
                        FontColor = new SolidColorBrush( Color.FromRgb(38, 38, 38) );
                    else
                        FontColor = new SolidColorBrush( Color.FromRgb(100, 100, 100) );

                    FontWeight = FontWeights.Bold;
                    break;

                case BaseNode.WEFontColorAndStyle.eFontBlack:
                    if (IsSelected == false)
                        FontColor = new SolidColorBrush( Color.FromRgb(38, 38, 38) );
                    else
                        FontColor = new SolidColorBrush( Color.FromRgb(100, 100, 100) );

                    FontWeight = FontWeights.Normal;
                    break;

                case BaseNode.WEFontColorAndStyle.eFontGreyItalic:
                    if (IsSelected == false)
                        FontColor = new SolidColorBrush( Color.FromRgb(50, 50, 50) );
                    else
                        FontColor = new SolidColorBrush( Color.FromRgb(100, 100, 100) );

                    FontWeight = FontWeights.ExtraLight;
                    FontStyle = FontStyles.Italic;
                    break;

                // Unknown styles get the same look as eFontWhite.
                default:
                    FontColor = new SolidColorBrush(Color.FromRgb(217, 217, 217));
                    FontWeight = FontWeights.Normal;
                    break;
            }
       }

        /// <summary>
        /// Empty in the base class; the Name setter calls it only when IsInit is false.
        /// </summary>
        protected virtual void ChangeName(string Value)
        {
            
        }

        protected virtual void ChangeExpand(bool Value)
        {
            
        }

        /// <summary>
        /// Walks the children in order, relying on Index growing in depth-first order. Example:
        /// children with indexes 3 and 7 and a search for 5. At child 7 the index has passed 5 and
        /// the previous child (3) is lower, so the search descends into child 3.
        /// </summary>
        public IMultiTreeViewData Find(int SearchIndex)
        {
            IMultiTreeViewData Previous = null;

            // An exact match on this item ends the search before any child is examined.
            if (SearchIndex == Index)
                return this;

            for (int i = 0; i < Items.Count; i++)
            {
                IMultiTreeViewData Current = Items[i] as IMultiTreeViewData;
                if (Current.Index > SearchIndex && Previous != null && Previous.Index < Current.Index)
                {
                    return Previous.Find(SearchIndex);
                }
                else if (Current.Index > SearchIndex)
                {
                    // The very first child is already past the target, so the target is not below
                    // this item and the parent takes over.
                    return FindFromParent(SearchIndex);
                }
                else if (Current != null && Current.Index == SearchIndex)
                {
                    return Current;
                }
                else if(Current != null && Current.Items != null && Current.Items.Count > 0 && ((IMultiTreeViewData)Current.Items[Current.Items.Count-1]).Index >= SearchIndex)
                {
                    // The child's last descendant index reaches the target, so it may lie inside
                    // this subtree. A null result lets the loop move on to the next sibling.
                    IMultiTreeViewData Found = Current.Find(SearchIndex);
                    if (Found != null)
                        return Found;
                }
                Previous = Current;
            }

            // Every child is lower than the target and none contained it, so the search continues
            // at the parent level.
            return FindFromParent(SearchIndex);
        }

        /// <summary>
        /// Non-root items delegate to their parent. A root item scans every root in _MainList,
        /// which must have been set by AddItem or CopyFrom. It returns null when nothing matches or
        /// when a scan is already running.
        /// </summary>
        private IMultiTreeViewData FindFromParent(int SearchIndex)
        {
            if (Parent != null)
                return Parent.Find(SearchIndex);
            else
            {
                if (!_BlockMainList)
                {
                    _BlockMainList = true;
                    IMultiTreeViewData Result = null;
                    for (int j = 0; j < _MainList.Count; j++)
                    {
                        IMultiTreeViewData Current = _MainList[j];
                        if (Current != null)
                        {
                            IMultiTreeViewData Result2 = Current.Find(SearchIndex);
                            if (Result2 != null)
                            {
                                Result = Result2;
                                break;
                            }
                        }
                    }
                    // Cleared after the scan so that the next top-level search can use the root
                    // list again; a break still reaches this line.
                    _BlockMainList = false;
                    return Result;
                }
                return null;
                
            }
        }

        /// <summary>
        /// Each node is attached under an item already in the tree, so parents must come before
        /// their children in List; a child listed before its parent lands at the root. Every item
        /// gets Index 0 through the three-argument AddItem.
        /// </summary>
        public static ObservableCollection<BaseListItem> ConstructHierarchicalList<T, U>(List<U> List, object Args) where T : BaseListItem, new() where U : BaseNode
        {
            ObservableCollection<BaseListItem> Return = new ObservableCollection<BaseListItem>();

            for (int i = 0; i < List.Count; ++i)
                AddItem<T>(Return, List[i], Args);
            
            return Return;
        }

        /// <summary>
        /// Returns the item with the given ID, or null. Deselecting only clears the flag and leaves
        /// the ancestors expanded.
        /// </summary>
        public static BaseListItem SetSelected(ObservableCollection<BaseListItem> List, ulong ID, bool IsSelected)
        {
            if (List != null)
            {
                BaseListItem ParentItem;
                BaseListItem UIItem = FindItem(List, ID, out ParentItem);

                if (UIItem != null)
                {
                    UIItem.IsSelected = IsSelected;

                    if (IsSelected)
                    {
                        // Expands each collapsed ancestor so that the selected item becomes
                        // visible.
                        while (ParentItem != null)
                        {
                            if (!ParentItem.IsExpanded)
                                ParentItem.IsExpanded = true;

                            // Finding the parent again by ID yields the grandparent through the
                            // out parameter; it becomes null past a root item. Each step searches
                            // the whole tree.
                            FindItem(List, ParentItem.ID, out ParentItem);
                        }
                    }

                    return UIItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the existing item by the new node's ID and reinitialises it with the new node.
        /// Returns null when the ID is not in the tree.
        /// </summary>
        public static BaseListItem ReplaceItem<T>(ObservableCollection<BaseListItem> List, BaseNode ReplaceItem, object Args) where T : BaseListItem, new()
        {
            if (List != null)
            {
                BaseListItem ParentItem;
                BaseListItem UIItem = FindItem(List, ReplaceItem.ID, out ParentItem);

                if (UIItem != null)
                {
                    if (UIItem.Node.ParentID == ReplaceItem.ParentID)
                        InitItem(UIItem, ReplaceItem, Args);
                    else
                    {
                        // Must run before InitItem, because MoveItem reads the old parent ID from
                        // the item's current node, which InitItem then replaces.
                        MoveItem(List, UIItem, UIItem.Node.ParentID, ReplaceItem.ParentID);
                        InitItem(UIItem, ReplaceItem, Args);
                    }
                    return UIItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Both parents are resolved by ID. A parent ID of 0 with no matching item stands for the
        /// root list. If either collection cannot be resolved, nothing moves.
        /// </summary>
        public static void MoveItem(ObservableCollection<BaseListItem> List, BaseListItem Item, ulong OldParentID, ulong NewParentID)
        {
            if (List != null)
            {
                ObservableCollection<BaseListItem> OldCollection = null;
                ObservableCollection<BaseListItem> NewCollection = null;

                BaseListItem ParentItem;
                BaseListItem OldParentItem = FindItem(List, OldParentID, out ParentItem);
                BaseListItem NewParentItem = FindItem(List, NewParentID, out ParentItem);

                if (NewParentItem != null)
                    NewCollection = NewParentItem.Children;
                else
                {
                    if (NewParentID == 0)
                        NewCollection = List;
                }
                if (OldParentItem != null)
                    OldCollection = OldParentItem.Children;
                else
                {
                    if (OldParentID == 0)
                        OldCollection = List;
                }

                if (OldCollection != null && NewCollection != null)
                {
                    if (OldCollection.Contains(Item))
                        OldCollection.Remove(Item);
                    NewCollection.Add(Item);
                    // The item is appended at the end of the new collection. Moving it to the root
                    // leaves _Parent null.
                    Item._Parent = NewParentItem;
                }
            }
        }

        /// <summary>
        /// Creates an item of type T for the node and places it under the existing item whose ID
        /// equals the node's ParentID, or at the end of List when none matches. It then initialises
        /// the item.
        /// </summary>
        public static T AddItem<T>(ObservableCollection<BaseListItem> List, BaseNode AddItem, object Args, int Index) where T : BaseListItem, new()
        {
            T NewItem = new T();

            // The node is set before ConstructList because ConstructList reads IsSelected, which
            // comes from the node, to decide whether to expand the parent.
            NewItem._Node = AddItem;

            NewItem.Index = Index;

            NewItem._MainList = List;

            if (!ConstructList(List, NewItem, AddItem.ParentID))
                List.Add(NewItem);

            // Runs after the item is in the tree, so Initialize already sees its parent.
            InitItem(NewItem, AddItem, Args);

            return NewItem; 
        }

        public static T AddItem<T>(ObservableCollection<BaseListItem> List, BaseNode AddItem, object Args) where T : BaseListItem, new()
        {
            return AddItem<T>(List, AddItem, Args, 0); 
        }

        public static void InitItem(BaseListItem Item, BaseNode NewNode, object Args)
        {
            Item.InitStart();
            Item._Node = NewNode;
            Item.Initialize(Args);
            Item.InitStop();
        }

        /// <summary>
        /// Depth-first search by ID; the first match wins if IDs repeat. ParentItem is reset on
        /// every call and filled only at the level just above the match. Example: for A → B → C,
        /// the search for C returns from B's children with null, the B level sets B, and the A
        /// level keeps B. Root matches leave it null.
        /// </summary>
        public static BaseListItem FindItem(ObservableCollection<BaseListItem> List, ulong SearchedID, out BaseListItem ParentItem)
        {
            ParentItem = null;

            if (List != null)
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (List[i].ID == SearchedID)
                    {
                        return List[i];
                    }
                    BaseListItem Result = FindItem(List[i].Children, SearchedID, out ParentItem);
                    if (Result != null)
                    {
                        if (ParentItem == null)
                            ParentItem = List[i];

                        return Result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Swaps the node of the first item with a matching ID in place and reinitialises it. The
        /// item keeps its position even if the new node's ParentID differs; use ReplaceItem to move
        /// it.
        /// </summary>
        public static bool Replace(ObservableCollection<BaseListItem> List, BaseNode RefreshedItem, object Args)
        {
            if (List != null)
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (List[i].ID == RefreshedItem.ID)
                    {
                        List[i]._Node = RefreshedItem;
                        List[i].Initialize(Args);
                        return true;
                    }

                    bool Result = Replace(List[i].Children, RefreshedItem, Args);
                    if(Result)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans from the last item to the first, checking each item before its children. On a
        /// match the item is appended to that parent's children. Returns false when no item has
        /// ParentID, so the caller adds the item at the root.
        /// </summary>
        public static bool ConstructList(ObservableCollection<BaseListItem> List, BaseListItem Item, ulong ParentID)
        {
            for (int i = List.Count - 1; i >= 0; i--)
            {
                if (List[i].ID == ParentID)
                {
                    Item._Parent = List[i];
                    List[i].Children.Add(Item);

                    // A selected child that is added forces its new parent open.
                    if (Item.IsSelected && !List[i].IsExpanded)
                        List[i].IsExpanded = true;
                    
                    return true;
                }
                else if (List[i].Children.Count > 0)
                {
                    if (ConstructList(List[i].Children, Item, ParentID))
                        return true;
                }
            }
            return false;
        }

        public static void Dispose(ObservableCollection<BaseListItem> List)
        {
            if (List != null)
            {
                // Any exception from an item's Dispose ends the loop and is swallowed, and the
                // list is then left uncleared.
                try
                {
                    foreach (BaseListItem item in List)
                    {
                        item.Dispose();
                    }
                    if (List.Count > 0)
                    {
                        List.Clear();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Makes Main match Modified position by position while keeping Main's own objects where
        /// IDs line up; those are updated through CopyFrom. Added or inserted entries are
        /// Modified's own item objects. Example: Main [A,B,C] and Modified [B,C]: at 0, Main[1] is
        /// B, so A is removed and B updated; at 1, C is updated; index 2 matches neither list.
        /// </summary>
        public static void CopyTree(ObservableCollection<BaseListItem> Main, ObservableCollection<BaseListItem> Modified)
        {
            // The bound is fixed here, and the removals below step index back so that the same
            // position is checked again.
            int iMain = Math.Max(Main.Count, Modified.Count);
            for (int index = 0; index < iMain; index++)
            {
                if (index >= Main.Count && index < Modified.Count)
                {
                    Main.Add(Modified[index]);
                }
                else if (index < Main.Count && index >= Modified.Count)
                {
                    // Main has an extra trailing item. Stepping back means the next loop pass sees
                    // whatever shifted into this slot.
                    Main.RemoveAt(index--);
                }
                else if (index < Main.Count && index < Modified.Count)
                {
                    if (Main[index].ID != Modified[index].ID)
                    {
                        int next = index + 1;
                        // A one-item lookahead: the next Main item matches, so the current one was
                        // deleted in Modified; otherwise, if Main's item matches the next Modified
                        // item, Modified's item was inserted. Example: Main [B] and Modified [A,B]
                        // inserts A before B.
                        if (next < Main.Count && Main[next].ID == Modified[index].ID)
                            Main.RemoveAt(index);
                        else if (next < Modified.Count && Main[index].ID == Modified[next].ID)
                            Main.Insert(index, Modified[index]);
                    }
                    if (Main[index].ID == Modified[index].ID)
                    {
                        Main[index].CopyFrom(Modified[index]);
                    }
                    else
                    {
                        // The lookahead could not line the IDs up, so Main's item is dropped and
                        // the same index is compared again.
                        Main.RemoveAt(index--);
                        continue;
                    }
                }
                // Index can be -1 after the removal at the first position above, so the guard
                // keeps the recursion from indexing out of range.
                if (index >= 0 && index < Main.Count && index < Modified.Count)
                {
                    CopyTree(Main[index].Children, Modified[index].Children);
                }
            }
            if (Main.Count != Modified.Count)
            {
                if (Main.Count > Modified.Count)
                {
                    for (int iMod = Main.Count - 1; iMod >= Modified.Count; iMod--)
                        Main.RemoveAt(iMod);
                }
                else
                {
                    // Raised when Main is still shorter than Modified after the loop.
                    throw new ApplicationException();
                }
            }
        }

        /// <summary>
        /// Takes over the other item's root list, parent, index and node, then reinitialises with
        /// null Args. In CopyTree, the parent copied here belongs to the Modified tree.
        /// </summary>
        public void CopyFrom(BaseListItem baseListItem)
        {
            _MainList = baseListItem._MainList;
            _Parent = baseListItem._Parent;
            _Index = baseListItem._Index;
            InitItem(this, baseListItem.Node, null);
            OnPropertyChanged();
        }
    }
}
