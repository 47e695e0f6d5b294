/*
 * Hosts the 2D camera view by turning keyboard, mouse, wheel and drag-and-drop input on Image2D
 * into calls on Renderer.Engine.Instance.WCamera2D, with positions taken relative to Image2D. The
 * window is reused: closing only hides it unless ForceClose was called. Each time it becomes
 * visible, Init passes the window handle to the camera once and shows the camera. During a resize
 * the BorderResize placeholder is shown, and its size, rounded up to a multiple of 4, sets the
 * camera's render size; a 0.2 second timer then brings the 2D view back. Shortcuts come from a
 * ShortcutMgr that ResetShortcut rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using WindowsStyle.Controls;
using WindowsStyle.Tools;
using System.ComponentModel;
using System.Windows.Threading;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.Windows
{
    public partial class Window2DView : CustomWindow
    {
        #region public enum
        /// <summary>
        /// Commands for the tool buttons and shortcuts. Tool_Click casts a button's Tag to this
        /// type, and SendKey and SendUpKey map each value to a key code for the camera.
        /// </summary>
        public enum PreviewKey
        {
            View2DIncrease = 0,
            View2DDecrease,
            View2DFit,
            View2DPan,
            View2DZoom,
            View2DOverlayRotateRight,
            View2DOverlayRotateLeft,
            View2DAttachmentPoint
        };
        #endregion
        
        #region private attributes
        /// <summary>
        /// Built by InitShortcut and replaced by ResetShortcut; it listens on this window and
        /// raises KeyUp toward the application's shortcuts manager.
        /// </summary>
        ShortcutMgr ShortcutMgr;
        /// <summary>
        /// Debounces resizing: each size change restarts it, and only after 0.2 s with no new
        /// change does Timer_Tick bring back the 2D view. Its interval and Tick handler are set in
        /// Init.
        /// </summary>
        private DispatcherTimer _Timer = new DispatcherTimer();

        /// <summary>
        /// Mouse Buttons
        /// </summary>
        private bool _MouseMiddleDown = false;
        /// <summary>
        /// Each flag is set by Image2D_MouseDown and cleared by Image2D_MouseUp, and it tells
        /// Image2D_MouseMove which button is dragging.
        /// </summary>
        private bool _MouseRightDown = false;
        private bool _MouseLeftDown = false;
        #endregion

		#region public attributes
		/// <summary>
		/// Set on every size or location change and never cleared in this class; callers read and
		/// reset it.
		/// </summary>
		public bool HasChanged
		{
			get { return _HasChanged; }
			set { _HasChanged = value; }
		}
		#endregion

		#region private attributes
		/// <summary>
		/// Le view a-t-il changé ?
		/// </summary>
		private bool _HasChanged = false;
		/// <summary>
		/// True between an accepted DragEnter and the next DragLeave; DragOver and DragLeave
		/// forward to the camera only while it is set.
		/// </summary>
		private bool _Dragging = false;

		/// <summary>
		/// Le view est-il Init ?
		/// </summary>
		private bool _Init = false;
		/// <summary>
		/// Read by OnClosing: while it is false, closing only hides the window. ForceClose sets it
		/// before calling Close.
		/// </summary>
		private bool _ForceClose = false;
		
		#endregion

		#region constructor
		public Window2DView()
        {
			InitializeComponent();

            // Visibility drives the camera: becoming visible initializes and shows it, and
            // becoming hidden hides it.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(Window2DView_IsVisibleChanged);
            this.Loaded += new RoutedEventHandler(Window2DView_Loaded);
            this.LocationChanged += new EventHandler(Window2DView_LocationChanged);
			this.KeyDown += new KeyEventHandler(Window2DView_KeyDown);
			this.KeyUp += new KeyEventHandler(Window2DView_KeyUp);
            // The placeholder's size, not the window's, sets the render size; see
            // BorderResize_SizeChanged.
            this.BorderResize.SizeChanged += new SizeChangedEventHandler(BorderResize_SizeChanged);
            this.InitShortcut();
        }
        #endregion

        /// <summary>
        /// Forwards Escape and Return as codes 27 and 13 and always marks them handled. Numeric
        /// keypad + and - are marked handled only when the overlay reports it used them, so
        /// otherwise they keep routing.
        /// </summary>
        private void Window2DView_KeyDown(object sender, KeyEventArgs e)
        {
            bool handled = false;
			switch (e.Key)
			{
				case Key.Escape:
					Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(27);
					e.Handled = true;
					break;
                case Key.Return:
                    Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(13);
                    e.Handled = true;
                    break;
                case Key.Add:
                    handled = Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(Convert.ToInt32('+'));
					e.Handled = handled;
					break;
				case Key.Subtract:
                    handled = Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(Convert.ToInt32('-'));
					e.Handled = handled;
					break;
                // An Alt press arrives as Key.System with the real key in SystemKey; marking it
                // handled stops it from going further.
                case Key.System:
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                    {
                        e.Handled = true;
                    }
                    break;
			}
        }

		/// <summary>
		/// Mirrors KeyDown for releases: Escape and Return go to KeyUp, while + and - go to
		/// KeyUpOverlay and stay unhandled unless it returns true.
		/// </summary>
		private void Window2DView_KeyUp(object sender, KeyEventArgs e)
		{
			bool handled = false;
			switch (e.Key)
			{
				case Key.Escape:
					Renderer.Engine.Instance.WCamera2D.KeyUp(27);
					e.Handled = true;
					break;
                case Key.Return:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(13);
                    e.Handled = true;
                    break;
				case Key.Add:
					handled = Renderer.Engine.Instance.WCamera2D.KeyUpOverlay(Convert.ToInt32('+'));
					e.Handled = handled;
					break;
				case Key.Subtract:
					handled = Renderer.Engine.Instance.WCamera2D.KeyUpOverlay(Convert.ToInt32('-'));
					e.Handled = handled;
					break;
                case Key.System:
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Subscribes to the engine's context-menu request. The menu is filled and opened only when
        /// its ItemsSource is null, which Image2D_MouseDown restores on every click, so a menu that
        /// is already open is not rebuilt.
        /// </summary>
        protected void Window2DView_Loaded(object sender, RoutedEventArgs e)
        {
            Renderer.Engine.Instance.WContextualMenuMgr.OnShowContextMenu += (List<Renderer.ContextMenuItem> data) =>
                {
                    if (Image2D.ContextMenu != null && Image2D.ContextMenu.ItemsSource == null)
                    {
                        Image2D.ContextMenu.ItemsSource = AlhenaUINet.ViewModel.Items.ContextMenuItem.Create(data);
                        Image2D.ContextMenu.IsOpen = true;
                    }
                };
        }
        
		#region Events Image2D
		/// <summary>
		/// Passes the wheel delta and pointer position to the camera, and consumes the event so it
		/// goes no further.
		/// </summary>
		private void Image2D_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            Renderer.Engine.Instance.WCamera2D.MouseWheel(e.Delta, e.GetPosition(Image2D));
            e.Handled = true;
        }

        /// <summary>
        /// The tooltip follows the pointer 8 pixels right and below. The move is reported for one
        /// button only, chosen in the order left, right, middle, else None; for example, with both
        /// left and right flagged, Left is reported.
        /// </summary>
        private void Image2D_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
			Point point = e.GetPosition(Image2D);
			//Position du FlotingTooltip
			if (FlotingTooltip != null)
			{
				FlotingTooltip.VerticalOffset = point.Y + 8;
				FlotingTooltip.HorizontalOffset = point.X + 8;
			}

			if (_MouseLeftDown)
			{
                Renderer.Engine.Instance.WCamera2D.MouseMove(Renderer.EventWatcher.MouseButton.Left, point);
			}
			else if (_MouseRightDown)
			{
                Renderer.Engine.Instance.WCamera2D.MouseMove(Renderer.EventWatcher.MouseButton.Right, point);
			}
			else if (_MouseMiddleDown)
			{
                Renderer.Engine.Instance.WCamera2D.MouseMove(Renderer.EventWatcher.MouseButton.Middle, e.GetPosition(Image2D));
			}
			else
			{
                Renderer.Engine.Instance.WCamera2D.MouseMove(Renderer.EventWatcher.MouseButton.None, point);
			}
			e.Handled = true;
        }
 
		private void Image2D_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Renderer.Engine.Instance.WCamera2D.MouseEnter(e.GetPosition(Image2D));

        }

		private void Image2D_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Renderer.Engine.Instance.WCamera2D.MouseLeave(e.GetPosition(Image2D));
        }

		/// <summary>
		/// Reports a press only when exactly one button is down. A single left click, or a right
		/// press that is not a double click, captures the mouse on Image2D so moves and releases
		/// outside it still arrive. A double click (ClickCount 2) sets the flag and reports without
		/// capturing, and a left triple click matches no branch.
		/// </summary>
		private void Image2D_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point _Point = e.GetPosition(Image2D);
            Keyboard.Focus(Image2D);

            // Fermeture du ContextMenu si il est ouvert
            if (Image2D.ContextMenu != null)
            {
                Image2D.ContextMenu.ItemsSource = null;
            }

            if (e.MiddleButton == MouseButtonState.Pressed && e.LeftButton != MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed)
            {
                
				System.Windows.Input.Mouse.Capture(Image2D, CaptureMode.SubTree);
                _MouseMiddleDown = true;
                Renderer.Engine.Instance.WCamera2D.MouseDown(Renderer.EventWatcher.MouseButton.Middle, _Point, e.ClickCount);
            }
            if (e.MiddleButton != MouseButtonState.Pressed && e.LeftButton != MouseButtonState.Pressed && e.RightButton == MouseButtonState.Pressed && e.ClickCount != 2)
            {
                
				System.Windows.Input.Mouse.Capture(Image2D, CaptureMode.SubTree);
				_MouseRightDown = true;
                Renderer.Engine.Instance.WCamera2D.MouseDown(Renderer.EventWatcher.MouseButton.Right, _Point, e.ClickCount);
            }
            if (e.MiddleButton != MouseButtonState.Pressed && e.LeftButton == MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed && e.ClickCount == 1)
            {
                
				System.Windows.Input.Mouse.Capture(Image2D, CaptureMode.SubTree);
                _MouseLeftDown = true;
                Renderer.Engine.Instance.WCamera2D.MouseDown(Renderer.EventWatcher.MouseButton.Left, _Point, e.ClickCount);
            }

			// check double click
			if (e.MiddleButton != MouseButtonState.Pressed && e.LeftButton != MouseButtonState.Pressed && e.RightButton == MouseButtonState.Pressed && e.ClickCount == 2)
            {
                _MouseRightDown = true;
                Renderer.Engine.Instance.WCamera2D.MouseDown(Renderer.EventWatcher.MouseButton.Right, _Point, e.ClickCount);
            }
            if (e.MiddleButton != MouseButtonState.Pressed && e.LeftButton == MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed && e.ClickCount == 2)
            {
                _MouseLeftDown = true;
                Renderer.Engine.Instance.WCamera2D.MouseDown(Renderer.EventWatcher.MouseButton.Left, _Point, e.ClickCount);
            }

            e.Handled = true;
        }

		/// <summary>
		/// inside is false when the release point lies outside Image2D's actual bounds, for example
		/// X = -3 after dragging off the left edge, which capture makes possible. A button is
		/// reported only if it was flagged down and is now up, and reporting it releases capture
		/// and clears the flag.
		/// </summary>
		private void Image2D_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
			Point _Point = e.GetPosition(Image2D);
			bool inside = true;
			if (_Point.X < 0 || _Point.X > Image2D.ActualWidth || _Point.Y < 0 || _Point.Y > Image2D.ActualHeight)
			{
				inside = false;
			}

			if (e.MiddleButton != MouseButtonState.Pressed && _MouseMiddleDown)
			{
				Image2D.ReleaseMouseCapture();
				_MouseMiddleDown = false;
				Renderer.Engine.Instance.WCamera2D.MouseUp(Renderer.EventWatcher.MouseButton.Middle, _Point, inside);
			}
			if (e.RightButton != MouseButtonState.Pressed && _MouseRightDown)
			{
				Image2D.ReleaseMouseCapture();
				_MouseRightDown = false;
				Renderer.Engine.Instance.WCamera2D.MouseUp(Renderer.EventWatcher.MouseButton.Right, _Point, inside);
			}
			if (e.LeftButton != MouseButtonState.Pressed && _MouseLeftDown)
			{
				Image2D.ReleaseMouseCapture();
				_MouseLeftDown = false;
				Renderer.Engine.Instance.WCamera2D.MouseUp(Renderer.EventWatcher.MouseButton.Left, _Point, inside);
			}

			e.Handled = true;
        }
		#endregion

		#region Events Image2D Drag & drop
		/// <summary>
		/// A file list takes precedence: each dropped path is sent at the same drop point, and the
		/// other formats are ignored. Otherwise a plain string is sent as a file name, or a
		/// postcard item sends its path and point.
		/// </summary>
		private void Image2D_Drop(object sender, DragEventArgs e)
		{
			IDataObject da = e.Data;
			if (da.GetDataPresent(DataFormats.FileDrop))
			{
				String[] fname = (String[])da.GetData(DataFormats.FileDrop);
				foreach (string name in fname)
				{
					Renderer.Engine.Instance.WCamera2D.FileDrop(name, e.GetPosition(Image2D));
				}
				return;
			}
			if (da.GetDataPresent(typeof(string)))
			{
				string name = da.GetData(typeof(string)) as String;
				Renderer.Engine.Instance.WCamera2D.FileDrop(name, e.GetPosition(Image2D));
			}
			else if (da.GetDataPresent(typeof(Common.ViewModel.Items.PostcardDnDData)))
			{
				Common.ViewModel.Items.PostcardDnDData data = da.GetData(typeof(Common.ViewModel.Items.PostcardDnDData)) as Common.ViewModel.Items.PostcardDnDData;
				Renderer.Engine.Instance.WCamera2D.DropFromPostcard(data.PostcardPath, data.PostcardPoint, e.GetPosition(Image2D));
			}
		}

		/// <summary>
		/// Accepts the same three formats that Image2D_Drop reads; anything else shows the no-drop
		/// effect and the camera is not told.
		/// </summary>
		private void Image2D_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(string)) ||
				e.Data.GetDataPresent(typeof(Common.ViewModel.Items.PostcardDnDData)) ||
				e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				_Dragging = true;
				Renderer.Engine.Instance.WCamera2D.SendDraggingEnter();
				e.Handled = true;
				return;
			}

			e.Effects = DragDropEffects.None;
		}

		private void Image2D_DragLeave(object sender, DragEventArgs e)
		{
			if (_Dragging)
			{
				Renderer.Engine.Instance.WCamera2D.SendDraggingExit();
				_Dragging = false;
				e.Handled = true;
			}
		}

		private void Image2D_DragOver(object sender, DragEventArgs e)
		{
			if (_Dragging)
			{
				Renderer.Engine.Instance.WCamera2D.SendDraggingUpdated(e.GetPosition(Image2D), true);
				e.Handled = true;
			}
		}
		#endregion

		/// <summary>
		/// Marks the view changed, restarts the 0.2 s timer and queues Resize on the dispatcher, so
		/// during a drag the placeholder stays up until resizing pauses.
		/// </summary>
		private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
			_HasChanged = true;
			_Timer.Stop();
			_Timer.Start();
            DispatcherHelper.LaunchDispatcherAction(Resize,
                                                    true);
		}

		private void Window2DView_LocationChanged(object sender, EventArgs e)
		{
			_HasChanged = true;
		}

		/// <summary>
		/// Tells the application manager the 2D view is closing and hides the window. Unless
		/// _ForceClose is set, the close is cancelled so the same instance can be shown again.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			AppManager.Instance.CloseWindow(AppManager.WEWindowType.View2D);

            this.Hide();
            if (!_ForceClose)
            {
                e.Cancel = true;
            }
        }

        protected void Window2DView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool visible = (bool)e.NewValue;
            if (visible)
            {
                Init();
            }
            else
            {
                Renderer.Engine.Instance.WCamera2D.Hide();
            }

        }
        /// <summary>
        /// Ends a resize: the 2D view returns, the placeholder hides, and the timer stops so it
        /// fires once per burst of resizing.
        /// </summary>
        protected void Timer_Tick(object sender, EventArgs e)
        {
            this.Border2DView.Visibility = Visibility.Visible;
            this.BorderResize.Visibility = Visibility.Hidden;
            this._Timer.Stop();
        }

        /// <summary>
        /// Simulates a key press for a tool. The zoom, fit, pan and zoom-mode commands go to
        /// KeyDown as character codes with true, and the overlay rotations and attachment point go
        /// to KeyDownOverlay. SendUpKey must follow to release the key.
        /// </summary>
        public void SendKey(PreviewKey PKey)
        {
            switch (PKey)
            {
                case PreviewKey.View2DIncrease:
                    Renderer.Engine.Instance.WCamera2D.KeyDown(Convert.ToInt32('+'), true);
                    break;
                case PreviewKey.View2DDecrease:
                    Renderer.Engine.Instance.WCamera2D.KeyDown(Convert.ToInt32('-'), true);
                    break;
                case PreviewKey.View2DFit:
                    Renderer.Engine.Instance.WCamera2D.KeyDown(Convert.ToInt32('='), true);
                    break;
                case PreviewKey.View2DPan:
                    Renderer.Engine.Instance.WCamera2D.KeyDown(Convert.ToInt32('/'), true);
                    break;
                case PreviewKey.View2DZoom:
                    Renderer.Engine.Instance.WCamera2D.KeyDown(Convert.ToInt32('*'), true);
                    break;
                case PreviewKey.View2DOverlayRotateRight:
                    Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(63235);
                    break;
                case PreviewKey.View2DOverlayRotateLeft:
                    Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(63234);
                    break;
                case PreviewKey.View2DAttachmentPoint:
                    Renderer.Engine.Instance.WCamera2D.KeyDownOverlay(Convert.ToInt32('D'));
                    break;

            }
        }

        /// <summary>
        /// Releases what SendKey pressed, sending every command, the overlay ones included, through
        /// KeyUp with the same code.
        /// </summary>
        public void SendUpKey(PreviewKey PKey)
        {
            switch (PKey)
            {
                case PreviewKey.View2DIncrease:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(Convert.ToInt32('+'));
                    break;
                case PreviewKey.View2DDecrease:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(Convert.ToInt32('-'));
                    break;
                case PreviewKey.View2DFit:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(Convert.ToInt32('='));
                    break;
                case PreviewKey.View2DPan:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(Convert.ToInt32('/'));
                    break;
                case PreviewKey.View2DZoom:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(Convert.ToInt32('*'));
                    break;
                case PreviewKey.View2DOverlayRotateRight:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(63235);
                    break;
                case PreviewKey.View2DOverlayRotateLeft:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(63234);
                    break;
                case PreviewKey.View2DAttachmentPoint:
                    Renderer.Engine.Instance.WCamera2D.KeyUp(Convert.ToInt32('D'));
                    break;

            }
        }

        /// <summary>
        /// _ForceClose must be set before Close, because OnClosing reads it to decide whether to
        /// cancel.
        /// </summary>
        /// <summary>
        /// A side button turns the 2D view to the side named in its Tag.
        /// </summary>
        private void ViewSide_Click(object sender, RoutedEventArgs e)
        {
            // The Tag must hold a Renderer.Camera2D.WEViewType, or the cast throws.
            AppManager.Instance.Set2DViewType((Renderer.Camera2D.WEViewType)((FrameworkElement)sender).Tag);
        }

        /// <summary>
        /// A tool button acts as the shortcut key named in its Tag, pressed then released.
        /// </summary>
        private void Tool_Click(object sender, RoutedEventArgs e)
        {
            // The Tag must hold a PreviewKey; the press and release are sent back to back as one
            // click.
            PreviewKey PKey = (PreviewKey)((FrameworkElement)sender).Tag;
            SendKey(PKey);
            SendUpKey(PKey);
        }

        /// <summary>
        /// Use this for a real close; a plain Close only hides the window.
        /// </summary>
        public void ForceClose()
        {
            _ForceClose = true;
            this.Close();
        }

        #region Private functions
        /// <summary>
        /// Runs each time the window becomes visible. The window handle is passed to the camera
        /// only on the first call, guarded by _Init, while Show is sent every time.
        /// </summary>
        private void Init()
        {
			_Timer.Tick += new EventHandler(Timer_Tick);
			_Timer.Interval = TimeSpan.FromSeconds(0.2);

            if (!_Init)
            {
                _Init = true;
                
                IntPtr hWnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
                Renderer.Engine.Instance.WCamera2D.InitializeHandle(hWnd);
            }
			
			Renderer.Engine.Instance.WCamera2D.Show();
        }

		/// <summary>
		/// Rounds each side up to the next multiple of 4 before sizing Image2D and the camera: 101
		/// becomes 101 - 1 + 4 = 104, while 100 stays 100. A zero width or height skips the update.
		/// </summary>
		void BorderResize_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (this.BorderResize.ActualWidth > 0 && this.BorderResize.ActualHeight > 0)
            {
                if (this.BorderResize.ActualWidth % 4 != 0)
                {
                    this.Image2D.Width = this.BorderResize.ActualWidth - (this.BorderResize.ActualWidth % 4) + 4;
                }
                else
                {
                    this.Image2D.Width = this.BorderResize.ActualWidth;
                }
                if (this.BorderResize.ActualHeight % 4 != 0)
                {
                    this.Image2D.Height = this.BorderResize.ActualHeight - (this.BorderResize.ActualHeight % 4) + 4;
                }
                else
                {
                    this.Image2D.Height = this.BorderResize.ActualHeight;
                }

				// Both values are multiples of 4 at this point, so the int cast loses nothing.
				Renderer.Engine.Instance.WCamera2D.Resize((int)this.Image2D.Width, (int)this.Image2D.Height);
			}
		}

        /// <summary>
        /// Registers the View2D group first, then every other group, and starts listening. Each
        /// shortcut release goes to the shortcuts manager's Send2DShortcutUp.
        /// </summary>
        private void InitShortcut()
        {
            this.ShortcutMgr = new ShortcutMgr(this, AppManager.Instance.ShortcutsManager);
            this.ShortcutMgr.KeyUp += new EventHandler<ShortcutMgrEventArgs>(AppManager.Instance.ShortcutsManager.Send2DShortcutUp);

            foreach (ArtlantisShortcut AS in ArtlantisShortcutMgr.ArtlantisShortcut)
            {
                if (AS.Group == ArtlantisShortcutType.View2D)
                {
                    this.ShortcutMgr.AddShortcut(AS);
                }
            }

            foreach (ArtlantisShortcut AS in ArtlantisShortcutMgr.ArtlantisShortcut)
            {
                if (AS.Group != ArtlantisShortcutType.View2D)
                {
                    this.ShortcutMgr.AddShortcut(AS);
                }
            }

            this.ShortcutMgr.Listen();
        }

        /// <summary>
        /// The old manager stops listening before a new one is built from the current shortcut
        /// list, so only the new one reacts.
        /// </summary>
        public void ResetShortcut()
        {
            this.ShortcutMgr.UnListen();
            this.InitShortcut();
        }

        /// <summary>
        /// Called through the dispatcher on each size change; it shows the placeholder and hides
        /// the 2D view until Timer_Tick reverses it.
        /// </summary>
        private void Resize()
        {
            this.BorderResize.Visibility = Visibility.Visible;
            this.Border2DView.Visibility = Visibility.Hidden;

        }
        #endregion

    }
}
