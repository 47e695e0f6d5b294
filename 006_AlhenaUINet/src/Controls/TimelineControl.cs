/*
 * Builds a WPF grid with a toolbar, an element list and a drawing canvas, and implements the
 * drawer interface that the engine calls. StartDrawing clears the canvas, and each Draw* call then
 * adds a shape at the pixel position the engine computed, using the bands that the Get*Line
 * methods report. Input goes the other way: list selection, toolbar clicks, zoom changes, canvas
 * resizes, mouse drags and right clicks are forwarded to WCTimelineMgr.Instance. Two
 * DispatcherTimers call the engine's idle animation and redraw. The frame range saved by
 * DrawSlider is what mouse x positions are converted from.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Renderer;

namespace AlhenaUINet.Controls
{
    /// <summary>
    /// The animation timeline that the engine draws through WCTimelineMgr (ITimelineDrawer): the
    /// list of animated elements, the keys, sequence and action bounds, guides and the slider, drawn
    /// on a canvas, with the record, loop, constant speed and OpenGL switches and the zoom. One
    /// control is hosted in turn by the small and the big timeline (Start/Stop).
    /// </summary>
    public class TimelineControl : ITimelineDrawer
    {
        /// <summary>
        /// One line height serves the list rows (GetListLineHeight) and the action bars; the header
        /// height bounds the sequence band and the minimum slider length.
        /// </summary>
        private const int _LineHeight = 18;
        private const int _HeaderHeight = 36;

        /// <summary>
        /// The widgets are built once and reused; Start moves _Root from one host panel to another
        /// instead of recreating it.
        /// </summary>
        private readonly Grid _Root = new Grid();
        private readonly ListBox _List = new ListBox();
        /// <summary>
        /// A transparent background, unlike a null one, makes empty parts of the canvas receive
        /// mouse events; ClipToBounds hides shapes placed past its edges.
        /// </summary>
        private readonly Canvas _Canvas = new Canvas { Background = Brushes.Transparent, ClipToBounds = true };
        private readonly ToggleButton _Record = new ToggleButton { Content = "Rec", Margin = new Thickness(2) };
        private readonly CheckBox _Loop = new CheckBox { Content = "Loop", Margin = new Thickness(4, 2, 4, 2) };
        private readonly CheckBox _ConstantSpeed = new CheckBox { Content = "Constant speed", Margin = new Thickness(4, 2, 4, 2) };
        private readonly CheckBox _OpenGL = new CheckBox { Content = "OpenGL", Margin = new Thickness(4, 2, 4, 2) };
        private readonly Slider _Zoom = new Slider { Width = 120, Margin = new Thickness(4, 2, 4, 2) };
        /// <summary>
        /// The idle timer ticks every 40 ms (25 times a second) and calls IdleAnimation; the UI
        /// timer ticks every 100 ms and calls RedrawTimelineView. Both run only between the Start*
        /// and Stop* calls, and Stop halts them.
        /// </summary>
        private readonly DispatcherTimer _IdleTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(40) };
        private readonly DispatcherTimer _UITimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
        /// <summary>
        /// These are the nodes shown in _List, in order; an item's index here is the index sent to
        /// ChangeElement.
        /// </summary>
        private readonly List<BaseNode> _Items = new List<BaseNode>();

        private Panel _Host;
        /// <summary>
        /// This is true while this class sets the list selection or the zoom range itself, so those
        /// handlers don't send the change back to the engine.
        /// </summary>
        private bool _Updating;
        /// <summary>
        /// Keeps the count from ModelChangedLoopItems and sends it back unchanged when Loop is
        /// clicked.
        /// </summary>
        private int _LoopCount;
        /// <summary>
        /// The first and last visible frames from the last DrawSlider call. Both stay 0 until a
        /// slider is drawn, and MoveSlider does nothing while they are equal.
        /// </summary>
        private int _SliderStartFrame;
        private int _SliderEndFrame;

        public TimelineControl()
        {
            StackPanel Bar = new StackPanel { Orientation = Orientation.Horizontal };
            Bar.Children.Add(_Record);
            Bar.Children.Add(_Loop);
            Bar.Children.Add(_ConstantSpeed);
            Bar.Children.Add(_OpenGL);
            Bar.Children.Add(_Zoom);

            _Root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            _Root.RowDefinitions.Add(new RowDefinition());
            // The list column is 160 pixels wide; Start sets it to 0 for the small timeline.
            _Root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            _Root.ColumnDefinitions.Add(new ColumnDefinition());
            // The toolbar spans both columns of row 0; the list and the canvas share row 1.
            Grid.SetColumnSpan(Bar, 2);
            Grid.SetRow(_List, 1);
            Grid.SetRow(_Canvas, 1);
            Grid.SetColumn(_Canvas, 1);
            _Root.Children.Add(Bar);
            _Root.Children.Add(_List);
            _Root.Children.Add(_Canvas);

            _List.DisplayMemberPath = "Name";
            // SelectedIndex is -1 when nothing is selected, so only a real selection reaches the
            // engine.
            _List.SelectionChanged += (sender, e) => { if (!_Updating && _List.SelectedIndex >= 0) WCTimelineMgr.Instance.ChangeElement(_List.SelectedIndex); };
            _Record.Click += (sender, e) => WCTimelineMgr.Instance.Record();
            // The comparison with true turns the nullable check state into a bool, so null counts
            // as off.
            _Loop.Click += (sender, e) => WCTimelineMgr.Instance.Loop(_Loop.IsChecked == true, _LoopCount);
            _ConstantSpeed.Click += (sender, e) => WCTimelineMgr.Instance.ConstantSpeed(_ConstantSpeed.IsChecked == true);
            _OpenGL.Click += (sender, e) => WCTimelineMgr.Instance.UseOpenGL(_OpenGL.IsChecked == true);
            // The zoom value is truncated to int, so 3.7 sends 3.
            _Zoom.ValueChanged += (sender, e) => { if (!_Updating) WCTimelineMgr.Instance.ViewChangedZoomSlider((int)e.NewValue); };
            // The engine gets the canvas size in whole pixels each time layout changes it.
            _Canvas.SizeChanged += (sender, e) => WCTimelineMgr.Instance.Resize((int)e.NewSize.Width, (int)e.NewSize.Height);
            // Capturing the mouse keeps MouseMove events coming while the drag leaves the canvas,
            // until the button is released.
            _Canvas.MouseLeftButtonDown += (sender, e) => { _Canvas.CaptureMouse(); MoveSlider(e.GetPosition(_Canvas).X); };
            _Canvas.MouseMove += (sender, e) => { if (_Canvas.IsMouseCaptured) MoveSlider(e.GetPosition(_Canvas).X); };
            _Canvas.MouseLeftButtonUp += (sender, e) => _Canvas.ReleaseMouseCapture();
            // The right-click position is passed in canvas pixels, truncated to int.
            _Canvas.MouseRightButtonUp += (sender, e) => WCTimelineMgr.Instance.DoSliderContextualMenu((int)e.GetPosition(_Canvas).X, (int)e.GetPosition(_Canvas).Y);
            _IdleTimer.Tick += (sender, e) => WCTimelineMgr.Instance.IdleAnimation();
            _UITimer.Tick += (sender, e) => WCTimelineMgr.Instance.RedrawTimelineView();
        }

        #region Host
        /// <summary>
        /// Shows the timeline in the panel (taken from the panel that showed it before); the small
        /// timeline has no element list.
        /// </summary>
        public void Start(Panel Host, bool IsSmall)
        {
            // Stop first detaches _Root from its previous host and halts both timers, because a
            // WPF element can have only one parent and adding it twice would throw.
            Stop();
            _Host = Host;
            _Root.ColumnDefinitions[0].Width = IsSmall ? new GridLength(0) : new GridLength(160);
            _Host.Children.Add(_Root);
            // A redraw is requested at once so the new host shows the current content.
            WCTimelineMgr.Instance.RedrawTimelineView();
        }

        public void Stop()
        {
            _IdleTimer.Stop();
            _UITimer.Stop();
            if (_Host != null)
            {
                _Host.Children.Remove(_Root);
                _Host = null;
            }
        }

        /// <summary>
        /// The frame under the mouse, from the frames the last slider drawn spanned.
        /// </summary>
        private void MoveSlider(double X)
        {
            // Without a laid-out canvas, or with no range of frames, there is nothing to map to.
            if (_Canvas.ActualWidth <= 0 || _SliderEndFrame <= _SliderStartFrame)
                return;
            // X is clamped to the 0..1 range of the canvas width, so a drag past either edge picks
            // the first or last visible frame. For example, with frames 100 to 200, a width of 500
            // and X = 250, the ratio is 0.5 and the frame is 100 + 50 = 150.
            double Ratio = Math.Max(0d, Math.Min(1d, X / _Canvas.ActualWidth));
            WCTimelineMgr.Instance.ChangeCurrentFrame(_SliderStartFrame + (int)Math.Round(Ratio * (_SliderEndFrame - _SliderStartFrame)));
        }
        #endregion

        #region Timeline API
        /// <summary>
        /// The current sequence shows in the bounds the engine draws (DrawSequenceBounds).
        /// </summary>
        public void ModelSelectedSequence(int sequenceIndex)
        {
        }

        /// <summary>
        /// The engine draws only the frames in view (DrawSlider gives them), so the canvas has no
        /// scroll bar of its own to set.
        /// </summary>
        public void ModelChangedTimelineScrollbar(int min, int max, int value)
        {
        }

        public void ModelChangedZoomSlider(int min, int max, int value)
        {
            // Setting the range and the value raises ValueChanged; _Updating keeps those events
            // from reaching the engine.
            _Updating = true;
            _Zoom.Minimum = min;
            _Zoom.Maximum = max;
            _Zoom.Value = value;
            _Updating = false;
        }

        public void ModelChangedLoopItems(bool enableLoopBox, bool loopBoxState, int nbLoop)
        {
            _Loop.IsEnabled = enableLoopBox;
            _Loop.IsChecked = loopBoxState;
            // Only stored here; the Loop click handler sends it back to the engine.
            _LoopCount = nbLoop;
        }

        public void ModelChangedConstantSpeed(bool enableConstantSpeed, bool constantSpeedState)
        {
            _ConstantSpeed.IsEnabled = enableConstantSpeed;
            _ConstantSpeed.IsChecked = constantSpeedState;
        }

        public void ModelChangedOpenGL(bool enableOpenGL, bool openGLState)
        {
            _OpenGL.IsEnabled = enableOpenGL;
            _OpenGL.IsChecked = openGLState;
        }

        public void ModelChangedRecordState(bool recordState)
        {
            _Record.IsChecked = recordState;
        }

        /// <summary>
        /// The engine starts and stops the timers directly; Stop also halts them when the control
        /// leaves its host.
        /// </summary>
        public void StartIdleTimer() { _IdleTimer.Start(); }
        public void StopIdleTimer() { _IdleTimer.Stop(); }
        public void StartUITimer() { _UITimer.Start(); }
        public void StopUITimer() { _UITimer.Stop(); }

        /// <summary>
        /// True: the engine draws the view again now.
        /// </summary>
        public bool RedrawTimelineView()
        {
            // This returns true only while the control is in a panel; with no host there is
            // nothing visible to draw.
            return _Host != null;
        }

        public void RebuildTimelineList()
        {
            // Only the local list is cleared; it fills again through AddItem.
            RebuildPlatformList();
        }

        public void CaptureMouse() { _Canvas.CaptureMouse(); }
        public void ReleaseMouseCapture() { _Canvas.ReleaseMouseCapture(); }

        public bool UpdateEntireWindow()
        {
            return _Host != null;
        }

        public void DrawScenarioKeyframe(int x, bool selected, bool isMultiAction, int y)
        {
            int Top = 0, Bottom = 0;
            // The height comes from the scenario key band. The left edge sits at x - 2, so a
            // 5-pixel key roughly centers on x, and a 7-pixel multi-action key starts at the same
            // place and reaches further right.
            GetScenarioKeyframeLine(ref Top, ref Bottom);
            AddShape(new Rectangle { Width = isMultiAction ? 7 : 5, Height = Bottom - Top, Fill = selected ? Brushes.Orange : Brushes.Gray }, x - 2, Top + y);
        }

        public void DrawElementKeyframe(int x, ITimelineDrawer.WEKeyFrameDrawType keyFrameType, bool multiple, int y)
        {
            int Top = 0, Bottom = 0;
            GetElementKeyframeLine(ref Top, ref Bottom);
            // Element keys use the element-line band, 3 to 15, which gives a 12-pixel mark shifted
            // down by the line's y.
            AddShape(new Rectangle { Width = multiple ? 7 : 5, Height = Bottom - Top, Fill = Brushes.SteelBlue }, x - 2, Top + y);
        }

        public void DrawSequenceBounds(int startX, int endX, bool isCurrentSequence, bool inRecordMode)
        {
            int Top = 0, Bottom = 0;
            GetSequenceBoundsLine(ref Top, ref Bottom);
            // The record-mode colour takes priority over the current and other sequence colours.
            Brush Fill = inRecordMode ? Brushes.IndianRed : isCurrentSequence ? Brushes.DarkGray : Brushes.LightGray;
            // The width is at least 1, so a sequence whose ends meet still shows as a 1-pixel
            // mark.
            AddShape(new Rectangle { Width = Math.Max(1, endX - startX), Height = Bottom - Top, Fill = Fill }, startX, Top);
        }

        public void DrawActionBounds(int startX, int endX, int inPosY, bool isSelected, bool inRecordMode)
        {
            Brush Fill = inRecordMode ? Brushes.IndianRed : isSelected ? Brushes.LightSteelBlue : Brushes.Gainsboro;
            // An action bar fills its list line except one pixel above and below: it is 16 pixels
            // high and starts at inPosY + 1.
            AddShape(new Rectangle { Width = Math.Max(1, endX - startX), Height = _LineHeight - 2, Fill = Fill, Opacity = 0.7 }, startX, inPosY + 1);
        }

        public void DrawSlider(int x, int startVisibleFrame, int endVisibleFrame, int FPS, bool isSnapped)
        {
            // MoveSlider converts mouse x positions into this frame range.
            _SliderStartFrame = startVisibleFrame;
            _SliderEndFrame = endVisibleFrame;
            // The line spans the canvas height, but never less than the header, so it still shows
            // before layout gives the canvas a height.
            AddShape(new Line { X1 = 0, Y1 = 0, X2 = 0, Y2 = Math.Max(_Canvas.ActualHeight, _HeaderHeight), Stroke = isSnapped ? Brushes.Orange : Brushes.Red, StrokeThickness = 1 }, x, 0);
        }

        public void DrawVerticalLine(int x, bool isGuide, bool drawIcon)
        {
            AddShape(new Line { X1 = 0, Y1 = 0, X2 = 0, Y2 = Math.Max(_Canvas.ActualHeight, _HeaderHeight), Stroke = isGuide ? Brushes.Green : Brushes.Silver, StrokeThickness = 1 }, x, 0);
            if (drawIcon)
            {
                int Top = 0, Bottom = 0;
                GetGuideIconLine(ref Top, ref Bottom);
                // The icon is a circle as tall as the guide band (8 pixels), centered horizontally
                // on x.
                AddShape(new Ellipse { Width = Bottom - Top, Height = Bottom - Top, Fill = Brushes.Green }, x - (Bottom - Top) / 2, Top);
            }
        }

        /// <summary>
        /// The bands of the header: scenario keys and guide icons on top, the sequences under them,
        /// the slider across both; element keys take a list line, below the header.
        /// </summary>
        public void GetScenarioKeyframeLine(ref int ya, ref int yb) { ya = 2; yb = 14; }
        public void GetGuideIconLine(ref int ya, ref int yb) { ya = 2; yb = 10; }
        /// <summary>
        /// Sequences take rows 18 to 34, under the 2 to 14 band of scenario keys and guide icons;
        /// the slider band covers the whole header, 0 to 36.
        /// </summary>
        public void GetSequenceBoundsLine(ref int ya, ref int yb) { ya = 18; yb = _HeaderHeight - 2; }
        public void GetSliderLine(ref int ya, ref int yb) { ya = 0; yb = _HeaderHeight; }
        public void GetElementKeyframeLine(ref int ya, ref int yb) { ya = 3; yb = _LineHeight - 3; }
        /// <summary>
        /// The engine places element rows at multiples of this height.
        /// </summary>
        public int GetListLineHeight() { return _LineHeight; }

        /// <summary>
        /// The element list's menu at the mouse; the entry chosen goes back to the engine.
        /// </summary>
        public void ManageContextualMenu(int x, int y, List<ContextMenuItem> menu)
        {
            // The menu opens at the mouse pointer through PlacementMode.MousePoint, not at x and
            // y.
            OpenMenu(menu, Id => WCTimelineMgr.Instance.ChangeContextMenu(Id));
        }

        public void DoSliderContextualMenu(List<ContextMenuItem> menu)
        {
            OpenMenu(menu, Id => WCTimelineMgr.Instance.ChangeSliderContextualMenu(Id));
        }
        #endregion

        #region Drawer API
        public void StartDrawing()
        {
            // Every redraw starts from an empty canvas; no shape is kept from one drawing to the
            // next.
            _Canvas.Children.Clear();
        }

        public void EndDrawing()
        {
        }

        public void RebuildPlatformList()
        {
            _Items.Clear();
            RefreshList();
        }

        public void AddItem(TimelineNode item)
        {
            _Items.Add(item);
            RefreshList();
        }

        public void RemoveSelectedElement()
        {
            // This drops every selected item, not just the first one.
            _Items.RemoveAll(Item => Item.IsSelected);
            RefreshList();
        }

        public void CollapseAll()
        {
            // Each node is collapsed, and then the list is rebound once.
            foreach (BaseNode Item in _Items)
                Item.IsExpanded = false;
            RefreshList();
        }
        #endregion

        #region Private
        private void AddShape(FrameworkElement Shape, double Left, double Top)
        {
            // Canvas reads Left and Top as attached properties when it lays out its children.
            Canvas.SetLeft(Shape, Left);
            Canvas.SetTop(Shape, Top);
            _Canvas.Children.Add(Shape);
        }

        private void RefreshList()
        {
            _Updating = true;
            // Clearing ItemsSource first makes the ListBox read _Items again; a List<T> raises no
            // change notifications, and assigning the same instance changes nothing.
            _List.ItemsSource = null;
            _List.ItemsSource = _Items;
            // FindIndex gives -1 when no item is selected, which clears the selection; _Updating
            // keeps this change from calling ChangeElement.
            _List.SelectedIndex = _Items.FindIndex(Item => Item.IsSelected);
            _Updating = false;
        }

        private void OpenMenu(List<ContextMenuItem> Menu, Action<int> Choose)
        {
            // A new menu is built for each request and placed at the mouse over the canvas.
            ContextMenu Context = new ContextMenu { PlacementTarget = _Canvas, Placement = PlacementMode.MousePoint };
            AddMenuItems(Context.Items, Menu, Choose);
            Context.IsOpen = true;
        }

        private static void AddMenuItems(ItemCollection Items, List<ContextMenuItem> Menu, Action<int> Choose)
        {
            foreach (ContextMenuItem Entry in Menu)
            {
                // Separators have no id and no handler.
                if (Entry.Separator)
                {
                    Items.Add(new Separator());
                    continue;
                }
                MenuItem Item = new MenuItem { Header = Entry.Name, IsChecked = Entry.IsChecked, IsEnabled = Entry.IsEnabled };
                // An entry with children becomes a submenu with no click handler; only leaf
                // entries report their Id.
                if (Entry.Children.Count > 0)
                {
                    AddMenuItems(Item.Items, Entry.Children, Choose);
                }
                else
                {
                    // The id is copied into a local so that each handler keeps its own entry's
                    // value.
                    int Id = Entry.Id;
                    Item.Click += (sender, e) => Choose(Id);
                }
                Items.Add(Item);
            }
        }
        #endregion
    }
}
