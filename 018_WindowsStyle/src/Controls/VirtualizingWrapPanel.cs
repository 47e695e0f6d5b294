/*
 * Lays items out in a grid of equal square cells, ChildSize on each side. Items wrap into as many
 * columns as the available width allows, and containers are only created for the rows inside the
 * vertical viewport. The panel provides its own IScrollInfo. InitScroll runs during both measure
 * and arrange; it recomputes the column count, the total extent and the viewport, then notifies
 * the owning ScrollViewer. Setting the vertical offset clamps it, shifts the panel's
 * TranslateTransform and invalidates measure. The next measure realizes the new visible range and
 * removes containers that fell outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
namespace WindowsStyle.Controls
{
    public class VirtualizingWrapPanel : VirtualizingPanel, IScrollInfo
    {
        /// <summary>
        /// Default 50; a change triggers a new measure and arrange.
        /// </summary>
        public static readonly DependencyProperty ChildSizeProperty = DependencyProperty.RegisterAttached("ChildSize", typeof(double), typeof(VirtualizingWrapPanel),
 new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        public double ChildSize
        {
            get { return (double)this.GetValue(ChildSizeProperty); }
            set { this.SetValue(ChildSizeProperty, value); }
        }

        private ScrollViewer _SViewer;
        private bool _CanHScroll;
        private bool _CanVScroll;
        private Point _Offset;
        /// <summary>
        /// Children are arranged at absolute grid positions starting from row 0, so scrolling moves
        /// them by translating the whole panel by the negative offset.
        /// </summary>
        private TranslateTransform _TTransform = new TranslateTransform();
        /// <summary>
        /// Full scroll extent: column count × ChildSize wide, row count × ChildSize tall.
        /// </summary>
        private Size _PanelSize = new Size(0, 0);
        private Size _Viewport = new Size(0, 0);

        public ScrollViewer ScrollOwner
        {
            get { return _SViewer; }
            set { _SViewer = value; }
        }

        public bool CanHorizontallyScroll
        {
            get { return _CanHScroll; }
            set { _CanHScroll = value; }
        }

        public bool CanVerticallyScroll
        {
            get { return _CanVScroll; }
            set { _CanVScroll = value; }
        }

        public double HorizontalOffset
        {
            get { return _Offset.X; }
        }

        public double VerticalOffset
        {
            get { return _Offset.Y; }
        }

        public double ExtentHeight
        {
            get { return _PanelSize.Height; }
        }

        public double ExtentWidth
        {
            get { return _PanelSize.Width; }
        }

        public double ViewportHeight
        {
            get { return _Viewport.Height; }
        }

        public double ViewportWidth
        {
            get { return _Viewport.Width; }
        }

        public VirtualizingWrapPanel()
        {
            this.RenderTransform = _TTransform;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            ItemsControl Owner = ItemsControl.GetItemsOwner(this);
            if (Owner.HasItems)
            {
                int NbItems = Owner.Items.Count;
                int NbColumn = InitScroll(NbItems, availableSize);

                // Realized range covers whole rows that touch the viewport. Example: ChildSize 50,
                // offset 120, viewport height 200, 4 columns gives start row 2, so item 8; stop
                // row ceil(6.4) = 7, so 7 × 4 − 1 = 27, clamped to the last item.
                int intStart = ((int)Math.Floor(_Offset.Y / ChildSize)) * NbColumn;
                int intStop = ((int)Math.Ceiling((_Offset.Y + _Viewport.Height) / ChildSize)) * NbColumn - 1;
                if (intStop >= NbItems)
                    intStop = NbItems - 1;

                GeneratorPosition GeneratorStartPosition = ItemContainerGenerator.GeneratorPositionFromIndex(intStart);
                int ChildIndex = GeneratorStartPosition.Index;
                // A non-zero offset means the start item has no container yet and follows realized
                // child Index, so new children are inserted one slot further on.
                if (GeneratorStartPosition.Offset != 0)
                    ChildIndex = GeneratorStartPosition.Index + 1;
                // Passing true lets generation start on an already realized item; existing
                // containers come back with blnNewlyRealized false and are not added again.
                using (ItemContainerGenerator.StartAt(GeneratorStartPosition, GeneratorDirection.Forward, true))
                {
                    for (int i = intStart; i <= intStop; i++, ChildIndex++)
                    {
                        bool blnNewlyRealized;
                        UIElement child = ItemContainerGenerator.GenerateNext(out blnNewlyRealized) as UIElement;
                        if (blnNewlyRealized)
                        {
                            // Inserting at ChildIndex keeps InternalChildren in item order, so
                            // child i matches generator position (i, 0) as assumed below and in
                            // ArrangeOverride.
                            if (ChildIndex >= this.InternalChildren.Count)
                                this.AddInternalChild(child);
                            else
                                this.InsertInternalChild(ChildIndex, child);

                            ItemContainerGenerator.PrepareItemContainer(child);
                        }

                        if (child != null)
                            child.Measure(new Size(this.ChildSize, this.ChildSize));
                    }
                }

                // Walking backwards means removing a child does not shift the indexes still to be
                // visited.
                for (int i = this.InternalChildren.Count - 1; i >= 0; i--)
                {
                    GeneratorPosition childGeneratorPos = new GeneratorPosition(i, 0);
                    int index = ItemContainerGenerator.IndexFromGeneratorPosition(childGeneratorPos);
                    if ((index < intStart) || (index > intStop))
                    {
                        // The container is dropped from the generator and from the visual children
                        // together, keeping both lists aligned.
                        this.ItemContainerGenerator.Remove(childGeneratorPos, 1);
                        this.RemoveInternalChildRange(i, 1);
                    }
                }
            }

            // Scroll size is reported through the IScrollInfo extent, not through the desired
            // size.
            return availableSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            ItemsControl Owner = ItemsControl.GetItemsOwner(this);
            if (Owner.HasItems)
            {
                int NbItems = Owner.Items.Count;
                int NbColumn = InitScroll(NbItems, finalSize);
                for (int i = 0; i < this.Children.Count; i++)
                {
                    int Index = ItemContainerGenerator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
                    // Here x holds the row and y the column. Example: Index 9 with 4 columns and
                    // ChildSize 50 gives row 2, column 1, so the cell is at (50, 100).
                    int x = Index / NbColumn;
                    int y = Index % NbColumn;

                    this.Children[i].Arrange(new Rect(y * ChildSize, x * ChildSize, ChildSize, ChildSize));
                }
            }
            return finalSize;
        }

        protected override void OnItemsChanged(object sender, System.Windows.Controls.Primitives.ItemsChangedEventArgs args)
        {
            switch (args.Action)
            {
                // Only removal-type actions drop visual children here; Add and Reset leave them
                // unchanged.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
        }
        
        protected override void BringIndexIntoView(int index)
        {
            // Scrolls to the row holding the item. Example: index 9, 4 columns, ChildSize 50 gives
            // offset 100 before SetVerticalOffset clamps it.
            int NbColumn = this.Children.Count;
            if (_PanelSize.Width != double.PositiveInfinity)
                NbColumn = Math.Max(1, (int)Math.Floor(_PanelSize.Width / ChildSize));
            if (NbColumn > 0 && this.Children.Count > 0)
                this.SetVerticalOffset((index / NbColumn) * ChildSize);
        }
        
        
        private int InitScroll(int Nb, Size Size)
        {
            // With unbounded width, the column count falls back to the number of realized
            // children; otherwise it is floor(width / ChildSize), at least 1. Example: width 230
            // with ChildSize 50 gives 4 columns, and 10 items give an extent of 200 × 150.
            int NbColumn = this.Children.Count;
            if (Size.Width != double.PositiveInfinity)
                NbColumn = Math.Max(1, (int)Math.Floor(Size.Width / ChildSize));

            Size calculatedSize = new Size(NbColumn * ChildSize, ChildSize * Math.Ceiling((double)Nb / (double)NbColumn));
            if (calculatedSize != _PanelSize)
                _PanelSize = calculatedSize;
            if (Size != _Viewport)
                _Viewport = Size;
            // Makes the ScrollViewer re-read extent, viewport and offset so its scroll bars
            // follow.
            if (_SViewer != null)
                _SViewer.InvalidateScrollInfo();
            return NbColumn;
        }

 
        public void LineUp()
        {
            // Line steps are a fixed 10 units; page steps move a full viewport height and wheel
            // steps move half of one.
            this.SetVerticalOffset(VerticalOffset - 10.0);
        }

        public void LineDown()
        {
            this.SetVerticalOffset(VerticalOffset + 10.0);
        }

        public void PageUp()
        {
            this.SetVerticalOffset(VerticalOffset - _Viewport.Height);
        }

        public void PageDown()
        {
            this.SetVerticalOffset(VerticalOffset + _Viewport.Height);
        }

        public void MouseWheelUp()
        {
            this.SetVerticalOffset(VerticalOffset - (_Viewport.Height / 2.0));
        }

        public void MouseWheelDown()
        {
            this.SetVerticalOffset(VerticalOffset + (_Viewport.Height / 2.0));
        }

        public void LineLeft()
        {
        }

        public void LineRight()
        {
        }

        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return new Rect();
        }

        public void MouseWheelLeft()
        {
        }

        public void MouseWheelRight()
        {
        }

        public void PageLeft()
        {
        }

        public void PageRight()
        {
        }

        public void SetHorizontalOffset(double NewOffset)
        {
            if (NewOffset < 0 || _Viewport.Width >= _PanelSize.Width)
                NewOffset = 0;
            else
                if ((NewOffset + _Viewport.Width) >= _PanelSize.Width)
                    NewOffset = _PanelSize.Width - _Viewport.Width;

            _Offset.X = NewOffset;
            if (_SViewer != null)
                _SViewer.InvalidateScrollInfo();
            _TTransform.X = -NewOffset;
            this.InvalidateMeasure();
        }

        public void SetVerticalOffset(double NewOffset)
        {
            // Clamps the offset to the range 0 to extent minus viewport; for example, extent 500,
            // viewport 200 and a request of 400 gives 300. A viewport at least as tall as the
            // extent forces 0.
            if (NewOffset < 0 || _Viewport.Height >= _PanelSize.Height)
                NewOffset = 0;
            else
                if ((NewOffset + _Viewport.Height) >= _PanelSize.Height)
                    NewOffset = _PanelSize.Height - _Viewport.Height;

            _Offset.Y = NewOffset;
            if (_SViewer != null)
                _SViewer.InvalidateScrollInfo();
            _TTransform.Y = -NewOffset;
            // Measure must run again so the realized range follows the new offset.
            this.InvalidateMeasure();
        }

    }
}
