using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using WindowsStyle.Tools;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Tree of IMultiTreeViewData items where several items can be selected (Ctrl toggles one,
    /// Shift takes a range, as SelectionType allows). The items' own IsSelected and IsExpanded
    /// hold the state, so the view model and the tree always agree. The tree asks before it
    /// selects (PreviewItemsChanged), edits (PreviewEditItems: a second click on the only selected
    /// item), drags its selected items (PreviewDragItems) and accepts a drop onto an item
    /// (PreviewDropItems) or between two items (PreviewDropItemsBetween, only when DropItemsBetween
    /// has a handler); it then reports SelectedItemsChanged, DropItems or DropItemsBetween.
    /// Holding the button down on an item raises PreviewItemsLongClick, and its release
    /// PreviewItemsLongClickEnd.
    /// </summary>
    public class MultiTreeView : TreeView
    {
        public static readonly DependencyProperty SelectionTypeProperty = DependencyProperty.Register("SelectionType", typeof(MultiTreeViewSelectionType), typeof(MultiTreeView),
            new FrameworkPropertyMetadata(MultiTreeViewSelectionType.Multiple));

        public MultiTreeViewSelectionType SelectionType
        {
            get { return (MultiTreeViewSelectionType)GetValue(SelectionTypeProperty); }
            set { SetValue(SelectionTypeProperty, value); }
        }

        #region Events

        public event EventHandler<MultiTreeViewSelectedItemsChangedEventArgs> SelectedItemsChanged;
        public event EventHandler<MultiTreeViewItemsChangedEventArgs> PreviewItemsChanged;
        public event EventHandler<MultiTreeViewItemsChangedEventArgs> PreviewEditItems;
        public event EventHandler<MultiTreeViewItemsChangedEventArgs> PreviewItemsLongClick;
        public event EventHandler<MultiTreeViewItemsChangedEventArgs> PreviewItemsLongClickEnd;
        public event EventHandler<MultiTreeViewDropItemsEventArgs> PreviewDragItems;
        public event EventHandler<MultiTreeViewDropItemsEventArgs> PreviewDropItems;
        public event EventHandler<MultiTreeViewDropItemsEventArgs> PreviewDropItemsBetween;
        public event EventHandler<MultiTreeViewDropItemsEventArgs> DropItems;
        public event EventHandler<MultiTreeViewDropItemsEventArgs> DropItemsBetween;

        #endregion

        private IMultiTreeViewData _Anchor;
        private MultiTreeViewItem _PressedItem;
        private Point _PressedPoint;
        private bool _PressedWasSelected;
        private bool _LongClicked;
        private MultiTreeViewItem _EditItem;
        private readonly DispatcherTimer _LongClickTimer;
        private readonly DispatcherTimer _EditTimer;

        public MultiTreeView()
        {
            _LongClickTimer = new DispatcherTimer();
            _LongClickTimer.Interval = TimeSpan.FromMilliseconds(600);
            _LongClickTimer.Tick += LongClickTimer_Tick;
            // The edit waits out a double click, which must not start it.
            _EditTimer = new DispatcherTimer();
            _EditTimer.Interval = TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.DoubleClickTime);
            _EditTimer.Tick += EditTimer_Tick;
        }

        #region Containers

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MultiTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MultiTreeViewItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            PrepareItem(this, element as MultiTreeViewItem, item);
        }

        /// <summary>
        /// Ties a container to its data: selection and expansion follow the data, and without a
        /// hierarchical template the children are the data's Items, shown with the same template.
        /// </summary>
        internal static void PrepareItem(ItemsControl Parent, MultiTreeViewItem Container, object Item)
        {
            IMultiTreeViewData Data = Item as IMultiTreeViewData;
            if (Container == null || Data == null)
                return;
            Container.SetBinding(MultiTreeViewItem.IsItemSelectedProperty, new Binding("IsSelected") { Source = Data, Mode = BindingMode.OneWay });
            Container.SetBinding(TreeViewItem.IsExpandedProperty, new Binding("IsExpanded") { Source = Data, Mode = BindingMode.TwoWay });
            if (Container.ItemsSource == null && Data.Items != null)
            {
                if (Container.ItemTemplate == null)
                    Container.ItemTemplate = Parent.ItemTemplate;
                Container.ItemsSource = Data.Items;
            }
        }

        /// <summary>
        /// The container of an item at any depth; null while it is not generated.
        /// </summary>
        private static MultiTreeViewItem ContainerOf(ItemsControl Parent, object Data)
        {
            MultiTreeViewItem Found = Parent.ItemContainerGenerator.ContainerFromItem(Data) as MultiTreeViewItem;
            if (Found != null)
                return Found;
            foreach (object Child in Parent.Items)
            {
                ItemsControl ChildContainer = Parent.ItemContainerGenerator.ContainerFromItem(Child) as ItemsControl;
                if (ChildContainer != null)
                {
                    Found = ContainerOf(ChildContainer, Data);
                    if (Found != null)
                        return Found;
                }
            }
            return null;
        }

        /// <summary>
        /// The item container holding an element of the tree, or null.
        /// </summary>
        private static MultiTreeViewItem ItemAt(DependencyObject Element)
        {
            while (Element != null && !(Element is MultiTreeViewItem))
                Element = (Element is Visual) ? VisualTreeHelper.GetParent(Element) : LogicalTreeHelper.GetParent(Element);
            return Element as MultiTreeViewItem;
        }

        /// <summary>
        /// True when the element is a button or a text box, or inside one, within its item: such
        /// parts (the expander arrow, an edit box) keep their own clicks.
        /// </summary>
        private static bool IsOwnPart(DependencyObject Element)
        {
            while (Element != null && !(Element is MultiTreeViewItem))
            {
                if (Element is ButtonBase || Element is TextBoxBase)
                    return true;
                Element = (Element is Visual) ? VisualTreeHelper.GetParent(Element) : LogicalTreeHelper.GetParent(Element);
            }
            return false;
        }

        #endregion

        #region Selection

        /// <summary>
        /// The containers of the selected items that are shown.
        /// </summary>
        public IList SelectedItems
        {
            get
            {
                List<MultiTreeViewItem> Result = new List<MultiTreeViewItem>();
                foreach (IMultiTreeViewData Data in CurrentSelection())
                {
                    MultiTreeViewItem Container = ContainerOf(this, Data);
                    if (Container != null)
                        Result.Add(Container);
                }
                return Result;
            }
        }

        /// <summary>
        /// Tells the tree that an item's selection was changed elsewhere: the item takes the state
        /// and becomes the start of the next Shift range. No event is raised.
        /// </summary>
        public void SelectionChanged(IMultiTreeViewData Item, bool IsSelected)
        {
            if (Item == null)
                return;
            if (Item.IsSelected != IsSelected)
                Item.IsSelected = IsSelected;
            if (IsSelected)
                _Anchor = Item;
        }

        /// <summary>
        /// Unselects every item, without raising events.
        /// </summary>
        public void ClearSelection()
        {
            foreach (IMultiTreeViewData Data in CurrentSelection())
                Data.IsSelected = false;
            _Anchor = null;
            _PressedItem = null;
            _EditItem = null;
            _EditTimer.Stop();
            _LongClickTimer.Stop();
        }

        /// <summary>
        /// Shows the item whose Index is given, at any depth.
        /// </summary>
        public void ScrollToIndex(int Index)
        {
            foreach (object Item in Items)
            {
                IMultiTreeViewData Data = Item as IMultiTreeViewData;
                if (Data == null)
                    continue;
                IMultiTreeViewData Found = Data.Index == Index ? Data : Data.Find(Index);
                if (Found != null)
                {
                    MultiTreeViewItem Container = ContainerOf(this, Found);
                    if (Container != null)
                        Container.BringIntoView();
                    else
                    {
                        // A list just given is not generated yet: it is shown once laid out.
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            MultiTreeViewItem Later = ContainerOf(this, Found);
                            if (Later != null)
                                Later.BringIntoView();
                        }), DispatcherPriority.Loaded);
                    }
                    return;
                }
            }
        }

        private List<IMultiTreeViewData> AllItems(bool ExpandedOnly)
        {
            List<IMultiTreeViewData> Result = new List<IMultiTreeViewData>();
            AddItems(Items, Result, ExpandedOnly);
            return Result;
        }

        private static void AddItems(IEnumerable Source, List<IMultiTreeViewData> Result, bool ExpandedOnly)
        {
            if (Source == null)
                return;
            foreach (object Item in Source)
            {
                IMultiTreeViewData Data = Item as IMultiTreeViewData;
                if (Data == null)
                    continue;
                Result.Add(Data);
                if (!ExpandedOnly || Data.IsExpanded)
                    AddItems(Data.Items, Result, ExpandedOnly);
            }
        }

        private List<IMultiTreeViewData> CurrentSelection()
        {
            return AllItems(false).FindAll(Data => Data.IsSelected);
        }

        /// <summary>
        /// Selects an item as a click does with the keys held: alone, toggled (Ctrl) or as the
        /// end of a range of the shown items (Shift).
        /// </summary>
        private void Select(IMultiTreeViewData Data)
        {
            ModifierKeys Modifiers = Keyboard.Modifiers;
            MultiTreeViewSelectionType Type = SelectionType;
            bool Ctrl = (Modifiers & ModifierKeys.Control) != 0 && (Type == MultiTreeViewSelectionType.Multiple || Type == MultiTreeViewSelectionType.CtrlOnly);
            bool Shift = (Modifiers & ModifierKeys.Shift) != 0 && _Anchor != null && (Type == MultiTreeViewSelectionType.Multiple || Type == MultiTreeViewSelectionType.ShiftOnly);

            List<IMultiTreeViewData> Wanted;
            if (Shift)
            {
                List<IMultiTreeViewData> Shown = AllItems(true);
                int From = Shown.IndexOf(_Anchor);
                int To = Shown.IndexOf(Data);
                if (From < 0 || To < 0)
                    Wanted = new List<IMultiTreeViewData> { Data };
                else
                    Wanted = Shown.GetRange(Math.Min(From, To), Math.Abs(To - From) + 1);
            }
            else if (Ctrl)
            {
                Wanted = CurrentSelection();
                if (Wanted.Contains(Data))
                    Wanted.Remove(Data);
                else
                    Wanted.Add(Data);
            }
            else
                Wanted = new List<IMultiTreeViewData> { Data };

            ChangeSelection(Wanted, Ctrl || Shift);
            if (!Shift)
                _Anchor = Data;
        }

        /// <summary>
        /// Makes Wanted the selection, leaving out the new items that PreviewItemsChanged refuses.
        /// When every new item is refused the selection stays as it was.
        /// </summary>
        private void ChangeSelection(List<IMultiTreeViewData> Wanted, bool IsMulti)
        {
            List<IMultiTreeViewData> Current = CurrentSelection();
            List<IMultiTreeViewData> Selected = new List<IMultiTreeViewData>();
            List<IMultiTreeViewData> Unselected = new List<IMultiTreeViewData>();
            bool Asked = false;

            foreach (IMultiTreeViewData Item in Wanted)
            {
                if (Current.Contains(Item))
                    continue;
                Asked = true;
                MultiTreeViewItemsChangedEventArgs Args = new MultiTreeViewItemsChangedEventArgs(Item, IsMulti);
                EventHandler<MultiTreeViewItemsChangedEventArgs> Handler = PreviewItemsChanged;
                if (Handler != null)
                    Handler(this, Args);
                if (!Args.Cancel)
                    Selected.Add(Item);
            }
            if (Asked && Selected.Count == 0)
                return;

            foreach (IMultiTreeViewData Item in Current)
                if (!Wanted.Contains(Item))
                    Unselected.Add(Item);
            if (Selected.Count == 0 && Unselected.Count == 0)
                return;

            foreach (IMultiTreeViewData Item in Unselected)
                Item.IsSelected = false;
            foreach (IMultiTreeViewData Item in Selected)
                Item.IsSelected = true;

            EventHandler<MultiTreeViewSelectedItemsChangedEventArgs> Changed = SelectedItemsChanged;
            if (Changed != null)
                Changed(this, new MultiTreeViewSelectedItemsChangedEventArgs(Selected, Unselected));
        }

        #endregion

        #region Mouse

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            _EditTimer.Stop();
            DependencyObject Source = e.OriginalSource as DependencyObject;
            if (Source == null || IsOwnPart(Source))
                return;
            MultiTreeViewItem Container = ItemAt(Source);
            IMultiTreeViewData Data = Container != null ? Container.Header as IMultiTreeViewData : null;
            if (Data == null)
                return;

            _PressedItem = Container;
            _PressedPoint = e.GetPosition(this);
            _LongClicked = false;
            _PressedWasSelected = Data.IsSelected;
            // A press on a selected item may start a drag of the whole selection, so a plain click
            // there changes the selection only on release.
            if (!(_PressedWasSelected && Keyboard.Modifiers == ModifierKeys.None))
                Select(Data);
            _LongClickTimer.Start();
            Focus();
            // The tree's own single selection is not used.
            e.Handled = true;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (_PressedItem == null || e.LeftButton != MouseButtonState.Pressed)
                return;
            Vector Moved = e.GetPosition(this) - _PressedPoint;
            if (Math.Abs(Moved.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(Moved.Y) > SystemParameters.MinimumVerticalDragDistance)
                StartDrag();
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            _LongClickTimer.Stop();
            MultiTreeViewItem Pressed = _PressedItem;
            _PressedItem = null;
            IMultiTreeViewData Data = Pressed != null ? Pressed.Header as IMultiTreeViewData : null;
            if (Data == null)
                return;

            if (_LongClicked)
            {
                _LongClicked = false;
                EventHandler<MultiTreeViewItemsChangedEventArgs> Handler = PreviewItemsLongClickEnd;
                if (Handler != null)
                    Handler(this, new MultiTreeViewItemsChangedEventArgs(Data, CurrentSelection().Count > 1));
                return;
            }

            if (_PressedWasSelected && Keyboard.Modifiers == ModifierKeys.None)
            {
                // A second click on the only selected item renames it (unless a further press
                // makes it a double click); on one of several selected items it selects that item
                // alone.
                if (CurrentSelection().Count == 1)
                {
                    _EditItem = Pressed;
                    _EditTimer.Start();
                }
                else
                    Select(Data);
            }
        }

        private void LongClickTimer_Tick(object sender, EventArgs e)
        {
            _LongClickTimer.Stop();
            IMultiTreeViewData Data = _PressedItem != null ? _PressedItem.Header as IMultiTreeViewData : null;
            if (Data == null || Mouse.LeftButton != MouseButtonState.Pressed)
                return;
            _LongClicked = true;
            EventHandler<MultiTreeViewItemsChangedEventArgs> Handler = PreviewItemsLongClick;
            if (Handler != null)
                Handler(this, new MultiTreeViewItemsChangedEventArgs(Data, CurrentSelection().Count > 1));
        }

        private void EditTimer_Tick(object sender, EventArgs e)
        {
            _EditTimer.Stop();
            MultiTreeViewItem Container = _EditItem;
            _EditItem = null;
            IMultiTreeViewData Data = Container != null ? Container.Header as IMultiTreeViewData : null;
            if (Data == null || !Data.IsSelected)
                return;
            MultiTreeViewItemsChangedEventArgs Args = new MultiTreeViewItemsChangedEventArgs(Data, CurrentSelection().Count > 1);
            EventHandler<MultiTreeViewItemsChangedEventArgs> Handler = PreviewEditItems;
            if (Handler != null)
                Handler(this, Args);
            if (Args.Cancel)
                return;
            EditableTextBlock Block = XAMLTools.FindInVisualTreeDown<EditableTextBlock>(Container);
            if (Block != null)
                Block.LaunchEditing();
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Drags the selected items, as a List of IMultiTreeViewData, unless PreviewDragItems
        /// refuses.
        /// </summary>
        private void StartDrag()
        {
            _LongClickTimer.Stop();
            MultiTreeViewItem Pressed = _PressedItem;
            _PressedItem = null;
            if (_LongClicked)
            {
                _LongClicked = false;
                EventHandler<MultiTreeViewItemsChangedEventArgs> End = PreviewItemsLongClickEnd;
                if (End != null)
                    End(this, new MultiTreeViewItemsChangedEventArgs(Pressed.Header as IMultiTreeViewData, CurrentSelection().Count > 1));
            }

            List<IMultiTreeViewData> DragItems = CurrentSelection();
            if (DragItems.Count == 0)
                return;
            bool Copying = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            MultiTreeViewDropItemsEventArgs Args = new MultiTreeViewDropItemsEventArgs(null, DragItems, null, Copying, -1);
            EventHandler<MultiTreeViewDropItemsEventArgs> Handler = PreviewDragItems;
            if (Handler != null)
                Handler(this, Args);
            if (Args.Cancel)
                return;
            DragDrop.DoDragDrop(Pressed, new DataObject(typeof(List<IMultiTreeViewData>), DragItems), DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>
        /// The drop that the pointer points at: onto an item, or, in the top or bottom quarter of
        /// an item when DropItemsBetween has a handler, between it and its neighbour. Null off the
        /// items.
        /// </summary>
        private MultiTreeViewDropItemsEventArgs DropTarget(DragEventArgs e)
        {
            MultiTreeViewItem Container = ItemAt(e.OriginalSource as DependencyObject);
            IMultiTreeViewData Target = Container != null ? Container.Header as IMultiTreeViewData : null;
            if (Target == null)
                return null;

            List<IMultiTreeViewData> DragItems = null;
            if (e.Data.GetDataPresent(typeof(List<IMultiTreeViewData>)))
                DragItems = e.Data.GetData(typeof(List<IMultiTreeViewData>)) as List<IMultiTreeViewData>;
            if (DragItems == null)
                DragItems = new List<IMultiTreeViewData>();
            bool Copying = (e.KeyStates & DragDropKeyStates.ControlKey) != 0;

            int Index = -1;
            if (DropItemsBetween != null)
            {
                FrameworkElement Header = Container.Template != null ? Container.Template.FindName("PART_Header", Container) as FrameworkElement : null;
                if (Header == null)
                    Header = Container;
                double Y = e.GetPosition(Header).Y;
                IList Siblings = Target.Parent != null ? Target.Parent.Items : Items;
                int Position = Siblings != null ? Siblings.IndexOf(Target) : -1;
                if (Position >= 0 && Y < Header.ActualHeight / 4)
                    Index = Position;
                else if (Position >= 0 && Y > Header.ActualHeight * 3 / 4)
                    Index = Position + 1;
            }
            return new MultiTreeViewDropItemsEventArgs(Target, DragItems, e, Copying, Index);
        }

        private void AskDrop(MultiTreeViewDropItemsEventArgs Args)
        {
            EventHandler<MultiTreeViewDropItemsEventArgs> Handler = Args.Index < 0 ? PreviewDropItems : PreviewDropItemsBetween;
            if (Handler != null)
                Handler(this, Args);
        }

        /// <summary>
        /// Over an item the tree answers the drag itself; elsewhere the event goes on to the
        /// view's handlers.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            MultiTreeViewDropItemsEventArgs Args = DropTarget(e);
            if (Args == null)
                return;
            AskDrop(Args);
            if (Args.Cancel)
                e.Effects = DragDropEffects.None;
            else
                e.Effects = Args.Copying ? DragDropEffects.Copy : DragDropEffects.Move;
            e.Handled = true;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            MultiTreeViewDropItemsEventArgs Args = DropTarget(e);
            if (Args == null)
                return;
            AskDrop(Args);
            if (!Args.Cancel)
            {
                EventHandler<MultiTreeViewDropItemsEventArgs> Handler = Args.Index < 0 ? DropItems : DropItemsBetween;
                if (Handler != null)
                    Handler(this, Args);
            }
            e.Handled = true;
        }

        #endregion
    }

    /// <summary>
    /// Container of one item of a MultiTreeView (its Header is the item); drawn highlighted while
    /// the item is selected.
    /// </summary>
    public class MultiTreeViewItem : TreeViewItem
    {
        public static readonly DependencyProperty IsItemSelectedProperty = DependencyProperty.Register("IsItemSelected", typeof(bool), typeof(MultiTreeViewItem),
            new FrameworkPropertyMetadata(false, OnIsItemSelectedChanged));

        public bool IsItemSelected
        {
            get { return (bool)GetValue(IsItemSelectedProperty); }
            set { SetValue(IsItemSelectedProperty, value); }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MultiTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MultiTreeViewItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            MultiTreeView.PrepareItem(this, element as MultiTreeViewItem, item);
        }

        private static void OnIsItemSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiTreeViewItem Item = (MultiTreeViewItem)d;
            if ((bool)e.NewValue)
                Item.Background = SystemColors.HighlightBrush;
            else
                Item.ClearValue(BackgroundProperty);
        }
    }
}
