/*
 * Turns mouse wheel, button, move, enter/leave and drag-and-drop events on ImgRenderer into calls
 * on the engine's WCamera, with positions relative to ImgRenderer. Three button flags record which
 * presses the camera was told about, so moves report that button and releases are forwarded only
 * for those presses. Color-picker messages switch a pipette mode that suspends wheel and button
 * forwarding, drives a 5x circular magnifier and publishes the picked pixel. The engine's context
 * menu callback fills ImgRenderer's menu, and a timer reports when wheel scrolling stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Renderer;
using Renderer.ColorReplacement;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.Wrapper;
using Common.ViewModel.Items;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using WindowsStyle;

namespace AlhenaUINet.View
{
    public partial class UCPreview : NotifierControl
    {
        /// <summary>
        /// Shows the magnifier only while the pointer is inside ImgRenderer's rendered size, and
        /// moves both the clip circle and the scale origin to the pointer so the zoom grows outward
        /// from it; at (100, 40) the radius-6 clip is scaled 5x about that point and appears as a
        /// radius-30 circle.
        /// </summary>
        private void MoveMagnifier(MouseEventArgs e)
        {
            Size s = ImgRenderer.RenderSize;
            double x, y;
            x = e.GetPosition(ImgRenderer).X;
            y = e.GetPosition(ImgRenderer).Y;
            if (x < 0 || x > s.Width || y < 0 || y > s.Height)
            {
                Magnifier.Visibility = Visibility.Hidden;
            }
            else
            {
                MagnifierGeo.Center = new Point(x, y);
                MagnifierTr.CenterX = x;
                MagnifierTr.CenterY = y;
                Magnifier.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Clip shape, outline and zoom transform of the magnifier; they are attached in
        /// UCPreview_Loaded and re-centered in place by MoveMagnifier.
        /// </summary>
        EllipseGeometry MagnifierGeo = new EllipseGeometry();
        Path MagnifierPath = new Path();
        ScaleTransform MagnifierTr = new ScaleTransform();

        public UCPreview()
        {
            _MouseMiddleDown = false;
            _MouseRightDown = false;
            _MouseLeftDown = false;
            _PipetteEnable = false;

            // Every wheel event restarts this 0.8 second timer, so it ticks only after wheel input
            // has paused that long.
            _StopMouseWheelTimer = new System.Windows.Threading.DispatcherTimer();
            _StopMouseWheelTimer.Interval = TimeSpan.FromSeconds(0.8);
            _StopMouseWheelTimer.Tick += new EventHandler(StopMouseWheelTimer_Tick);

            // Engine and Messager subscriptions and the magnifier setup run in UCPreview_Loaded;
            // the handler is hooked before InitializeComponent so it is in place before the
            // control can load.
            Loaded += new RoutedEventHandler(UCPreview_Loaded);

            InitializeComponent();
        }

        /// <summary>
        /// Detaches the timer tick, the engine context menu handler and the drop-blocking and
        /// pipette-start subscriptions.
        /// </summary>
        ~UCPreview()
        {
            _StopMouseWheelTimer.Tick -= new EventHandler(StopMouseWheelTimer_Tick);
            Renderer.Engine.Instance.WContextualMenuMgr.OnShowContextMenu -= new Renderer.ContextualMenuMgr.ShowContextMenuHandler(WContextualMenuMgr_OnShowContextMenu);
            Messager<EActionType>.Unsubscribe(EActionType.BlockPreviewDrop, this);
            Messager<ColorPicker.EActionType>.Unsubscribe(ColorPicker.EActionType.Start, this);
        }

        private void UCPreview_Loaded(object sender, RoutedEventArgs e)
        {
            Renderer.Engine.Instance.WContextualMenuMgr.OnShowContextMenu += new Renderer.ContextualMenuMgr.ShowContextMenuHandler(WContextualMenuMgr_OnShowContextMenu);
            // A BlockPreviewDrop message with Refresh true makes ImgRenderer refuse drops; one
            // with Refresh false allows them again.
            Messager<EActionType>.Subscribe(EActionType.BlockPreviewDrop, this, arg =>
            {
                ImgRenderer.AllowDrop = !arg.Refresh;
            }
            );
            // The start message's Arg is a bool that turns pipette mode on or off; turning it off
            // hides the magnifier.
            Messager<ColorPicker.EActionType>.Subscribe(ColorPicker.EActionType.Start, this, arg =>
            {
                _PipetteEnable = (bool)arg.Arg;
                if (!_PipetteEnable)
                {
                    Magnifier.Visibility = Visibility.Hidden;
                }
            }
            );
            // Moves drive the magnifier only while the pipette is on; Arg must be a MouseEventArgs
            // for the cast to succeed.
            Messager<ColorPicker.EActionType>.Subscribe(ColorPicker.EActionType.Move, this, arg =>
            {
                if (_PipetteEnable)
                {
                    MouseEventArgs e1 = (MouseEventArgs)arg.Arg;
                    MoveMagnifier(e1);
                }
            }
            );
            // The release point is taken in ImgRenderer coordinates and truncated to whole pixels
            // (12.7, 30.2 becomes 12, 30), then published with the current image source as a
            // Cancel message.
            Messager<ColorPicker.EActionType>.Subscribe(ColorPicker.EActionType.End, this, arg =>
            {
                if (_PipetteEnable)
                {
                    MouseButtonEventArgs end_e = (MouseButtonEventArgs)arg.Arg;
                    Point p = end_e.GetPosition(ImgRenderer);
                    ColorPicker.PipetteData pd = new ColorPicker.PipetteData();
                    pd.X = (int)p.X;
                    pd.Y = (int)p.Y;
                    pd.Image = ImgRenderer.Source;
                    Messager<ColorPicker.EActionType>.Publish(new MessagerArg<ColorPicker.EActionType>(ColorPicker.EActionType.Cancel, pd));
                }
            }
            );

            // A radius-6 circle both outlines the magnifier through MagnifierPath and clips
            // Magnifier, and the transform enlarges it five times; it stays hidden until
            // MoveMagnifier finds the pointer inside the image.
            MagnifierGeo.RadiusX = 6;
            MagnifierGeo.RadiusY = 6;
            MagnifierPath.Stroke = Brushes.Gainsboro;
            MagnifierPath.StrokeThickness = 0.5;
            MagnifierPath.Data = MagnifierGeo;
            Magnifier.AddChildren(MagnifierPath);
            Magnifier.Clip = MagnifierGeo;
            MagnifierTr.ScaleX = 5;
            MagnifierTr.ScaleY = 5;
            Magnifier.RenderTransform = MagnifierTr;
            Magnifier.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Opens ImgRenderer's menu only when MouseDown has cleared ItemsSource, so an already
        /// filled menu is not rebuilt or reopened.
        /// </summary>
        private void WContextualMenuMgr_OnShowContextMenu(List<Renderer.ContextMenuItem> Menu)
        {
            if (ImgRenderer.ContextMenu != null && ImgRenderer.ContextMenu.ItemsSource == null)
            {
                ImgRenderer.ContextMenu.ItemsSource = AlhenaUINet.ViewModel.Items.ContextMenuItem.Create(Menu);
                ImgRenderer.ContextMenu.IsOpen = true;
                // Clearing the flag stops later moves counting as right-drags and skips the
                // right-button MouseUp for this press.
                _MouseRightDown = false;
            }
        }

        /// <summary>
        /// Runs once after the wheel pause: tells the camera scrolling ended and stops the timer so
        /// the call is not repeated.
        /// </summary>
        private void StopMouseWheelTimer_Tick(object sender, EventArgs e)
        {
            Renderer.Engine.Instance.WCamera.MouseWheelStop();
            _StopMouseWheelTimer.Stop();
        }

        //
        // MouseWheel
        //
        private void ImgRenderer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // In pipette mode the wheel event is left unhandled and never reaches the camera.
            if (_PipetteEnable)
                return;

            // Stop then Start restarts the countdown; wheel events at 0, 0.3 and 0.5 seconds give
            // a single MouseWheelStop at about 1.3 seconds.
            _StopMouseWheelTimer.Stop();
            Renderer.Engine.Instance.WCamera.MouseWheel(e.Delta, e.GetPosition(ImgRenderer));
            _StopMouseWheelTimer.Start();
            e.Handled = true;
        }

        //
        // MouseMove
        //
        private void ImgRenderer_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition(ImgRenderer);
            // Only one button is reported, checked in the order left, right, middle; with no flag
            // set the move is a plain hover.
            if (_MouseLeftDown)
                Renderer.Engine.Instance.WCamera.MouseMove(EventWatcher.MouseButton.Left, p);
            else if (_MouseRightDown)
                Renderer.Engine.Instance.WCamera.MouseMove(EventWatcher.MouseButton.Right, p);
            else if (_MouseMiddleDown)
                Renderer.Engine.Instance.WCamera.MouseMove(EventWatcher.MouseButton.Middle, p);
            else
                Renderer.Engine.Instance.WCamera.MouseMove(EventWatcher.MouseButton.None, p);
            e.Handled = true;
        }

        //
        // MouseEnter
        //
        private void ImgRenderer_MouseEnter(object sender, MouseEventArgs e)
        {
            Renderer.Engine.Instance.WCamera.MouseEnter(e.GetPosition(ImgRenderer));
        }

        //
        // MouseLeave
        //
        private void ImgRenderer_MouseLeave(object sender, MouseEventArgs e)
        {
            Renderer.Engine.Instance.WCamera.MouseLeave(e.GetPosition(ImgRenderer));
        }

        //
        // MouseDown
        //
        private void ImgRenderer_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(ImgRenderer);
            if (_PipetteEnable)
                return;

            Keyboard.Focus(Application.Current.MainWindow);

            // Disable Context Menu to allow Right Button functionality
            if (ImgRenderer.ContextMenu != null)
                ImgRenderer.ContextMenu.ItemsSource = null;

            // A middle press alone, at any click count, captures the mouse for the subtree so the
            // release still reaches ImgRenderer outside its bounds.
            if (e.MiddleButton == MouseButtonState.Pressed && e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released)
            {
                Mouse.Capture(ImgRenderer, CaptureMode.SubTree);
                _MouseMiddleDown = true;
                Renderer.Engine.Instance.WCamera.MouseDown(EventWatcher.MouseButton.Middle, p, e.ClickCount);
            }

            // Single right or left clicks capture and set their flag; presses with more than one
            // button down match no case and are not forwarded.
            if (e.MiddleButton == MouseButtonState.Released && e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Pressed && e.ClickCount == 1)
            {
                Mouse.Capture(ImgRenderer, CaptureMode.SubTree);
                _MouseRightDown = true;
                Renderer.Engine.Instance.WCamera.MouseDown(EventWatcher.MouseButton.Right, p, e.ClickCount);
            }

            if (e.MiddleButton == MouseButtonState.Released && e.LeftButton == MouseButtonState.Pressed && e.RightButton == MouseButtonState.Released && e.ClickCount == 1)
            {
                Mouse.Capture(ImgRenderer, CaptureMode.SubTree);
                _MouseLeftDown = true;
                Renderer.Engine.Instance.WCamera.MouseDown(EventWatcher.MouseButton.Left, p, e.ClickCount);
            }

            // Double clicks set the flag and forward ClickCount 2 without capturing again, so a
            // left double click sends MouseDown(Left, p, 1) then MouseDown(Left, p, 2); a third
            // rapid click (ClickCount 3) is ignored.
            if (e.MiddleButton == MouseButtonState.Released && e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Pressed && e.ClickCount == 2)
            {
                _MouseRightDown = true;
                Renderer.Engine.Instance.WCamera.MouseDown(EventWatcher.MouseButton.Right, p, e.ClickCount);
            }

            if (e.MiddleButton == MouseButtonState.Released && e.LeftButton == MouseButtonState.Pressed && e.RightButton == MouseButtonState.Released && e.ClickCount == 2)
            {
                _MouseLeftDown = true;
                Renderer.Engine.Instance.WCamera.MouseDown(EventWatcher.MouseButton.Left, p, e.ClickCount);
            }
        }

        //
        // MouseUp
        //
        private void ImgRenderer_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (_PipetteEnable)
                return;

            Point p = e.GetPosition(ImgRenderer);
            bool ValidPos = true;
            // A release outside ImgRenderer, such as at (-5, 20), is still forwarded but with
            // ValidPos false.
            if (p.X < 0 || p.X > ImgRenderer.ActualWidth || p.Y < 0 || p.Y > ImgRenderer.ActualHeight)
                ValidPos = false;

            // A release is forwarded only when its button's flag is set and the button is now up;
            // capture is dropped and the flag cleared first.
            if (e.MiddleButton == MouseButtonState.Released && _MouseMiddleDown)
            {
                ImgRenderer.ReleaseMouseCapture();
                _MouseMiddleDown = false;
                Renderer.Engine.Instance.WCamera.MouseUp(EventWatcher.MouseButton.Middle, p, ValidPos);
            }

            if (e.RightButton == MouseButtonState.Released && _MouseRightDown)
            {
                ImgRenderer.ReleaseMouseCapture();
                _MouseRightDown = false;
                Renderer.Engine.Instance.WCamera.MouseUp(EventWatcher.MouseButton.Right, p, ValidPos);
            }

            if (e.LeftButton == MouseButtonState.Released && _MouseLeftDown)
            {
                ImgRenderer.ReleaseMouseCapture();
                _MouseLeftDown = false;
                Renderer.Engine.Instance.WCamera.MouseUp(EventWatcher.MouseButton.Left, p, ValidPos);
            }

            // While an override cursor is active, the release switches it to the Switch preview
            // cursor.
            if (Mouse.OverrideCursor != null)
                AppManager.Instance.CursorManager.SetNewCursor(WEPreviewCursors.Switch);
            e.Handled = true;
        }

        //
        // Drop
        //
        private void ImgRenderer_Drop(object sender, DragEventArgs e)
        {
            IDataObject d = e.Data;
            // Formats are tried in order, so data offering both file paths and a string takes only
            // the file branch.
            if (d.GetDataPresent(DataFormats.FileDrop))
            {
                string[] Paths = (string[])d.GetData(DataFormats.FileDrop);
                // Each path goes to the camera at the same drop point, then all are added to the
                // recent items in one call with a single RefreshRecent message.
                ArrayList rpl = new ArrayList();
                foreach (string path in Paths)
                {
                    Renderer.Engine.Instance.WCamera.FileDrop(path, e.GetPosition(ImgRenderer));
                    rpl.Add(path);
                }
                AppManager.Instance.AddRecentCatalogItems(rpl);
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecent));
            }
            else if (d.GetDataPresent(typeof(string)))
            {
                string Path = d.GetData(typeof(string)) as string;
                Renderer.Engine.Instance.WCamera.FileDrop(Path, e.GetPosition(ImgRenderer));
                AppManager.Instance.AddRecentCatalogItems(Path);
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecent));
            
            }
            else if (d.GetDataPresent(typeof(PostcardDnDData)))
            {
                PostcardDnDData PCData = d.GetData(typeof(PostcardDnDData)) as PostcardDnDData;
                Renderer.Engine.Instance.WCamera.DropFromPostcard(PCData.PostcardPath, PCData.PostcardPoint, e.GetPosition(ImgRenderer));
            }
            else if (d.GetDataPresent(typeof(List<IMultiTreeViewData>)))
            {
                List<IMultiTreeViewData> dataList = d.GetData(typeof(List<IMultiTreeViewData>)) as List<IMultiTreeViewData>;
                if (dataList != null)
                {
                    // Only a list holding exactly one ShaderItem is dropped, by its ID; longer
                    // lists and other item types are ignored.
                    if (dataList.Count == 1 && dataList[0] is ShaderItem)
                    {
                        ShaderItem item = dataList[0] as ShaderItem;
                        Point p = e.GetPosition(ImgRenderer);
                        Renderer.Engine.Instance.WCamera.MouseDropFromList(p, item.ID);
                    }
                }

            }
        }

        //
        // DragEnter
        //
        private void ImgRenderer_DragEnter(object sender, DragEventArgs e)
        {
            // String, postcard and file data start a drag the camera is told about; any other data
            // gets the no-drop effect.
            if (e.Data.GetDataPresent(typeof(string)) || e.Data.GetDataPresent(typeof(PostcardDnDData)) || e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                _Dragging = true;
                Renderer.Engine.Instance.WCamera.SendDraggingEnter();
                e.Handled = true;
            }            
            else
            {
                e.Effects = DragDropEffects.None;
            }

        }

        //
        // DragLeave
        //
        private void ImgRenderer_DragLeave(object sender, DragEventArgs e)
        {
            if (_Dragging)
            {
                Renderer.Engine.Instance.WCamera.SendDraggingExit();
                _Dragging = false;
                e.Handled = true;
            }
        }

        //
        // DragOver
        //
        private void ImgRenderer_DragOver(object sender, DragEventArgs e)
        {
            if (_Dragging)
            {
                Renderer.Engine.Instance.WCamera.SendDraggingUpdated(e.GetPosition(ImgRenderer), false);
                e.Handled = true;
            }
        }

        private System.Windows.Threading.DispatcherTimer _StopMouseWheelTimer;
        /// <summary>
        /// Set by an accepted press in MouseDown and cleared by the matching MouseUp or, for the
        /// right button, when the context menu opens.
        /// </summary>
        bool _MouseMiddleDown;
        bool _MouseRightDown;
        bool _MouseLeftDown;
        /// <summary>
        /// True from an accepted DragEnter until the next DragLeave; DragOver and DragLeave are
        /// forwarded only while it is set.
        /// </summary>
        bool _Dragging;
        /// <summary>
        /// Set by the pipette start message; while true, wheel and button input bypass the camera
        /// and Move messages drive the magnifier.
        /// </summary>
        bool _PipetteEnable;
    }
}
