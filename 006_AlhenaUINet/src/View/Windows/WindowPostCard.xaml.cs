/*
 * Browses postcards in a list with a zoom overlay that animates between the selected thumbnail and
 * the full window area. Dragging inside the zoomed image turns the release point into a position
 * in a 420 by 320 space. A drag-and-drop is then started carrying the postcard path and that
 * point, and the shader list's drop handler consumes it. The mouse wheel and a folder context menu
 * built on the fly call commands on the window's view model. Moving or resizing sets HasChanged,
 * shortcuts are installed once the window has loaded, and closing is reported to the application
 * manager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Common.ViewModel.Items;
using Objects;
using Renderer;
using AlhenaUINet.Wrapper;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.Windows;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Interaction logic for WindowPostCard.xaml
    /// </summary>
    public partial class WindowPostCard : CustomWindow
    {

        /// <summary>
        /// Created in the Loaded handler, it listens to ZoomArea mouse events and raises
        /// DragCompleted with the release point.
        /// </summary>
        DragTools _DragZoomArea;

        #region HasChanged
        /// <summary>
        /// The size and location handlers set this flag, and this class never resets it.
        /// </summary>
        private bool _HasChanged = false;

        /// <summary>
        /// Flag indicating that the Windows ha to store its state
        /// </summary>
        public bool HasChanged
        {
            get { return _HasChanged; }
            set { _HasChanged = value; }
        }
        #endregion


        #region DisplayedPostcard
        /// <summary>
        /// The Scroll Viewer currently use by this windows
        /// </summary>
        public ScrollViewer CurrentScroll
        {
            get
            {
                // Returns the first ScrollViewer under the ListBox, or null when the list is empty
                // or the visual tree search throws.
                try
                {
                    if (ListBox.Items.Count == 0)
                        return null;
                    return XAMLTools.FindInVisualTreeDown<ScrollViewer>(ListBox); // Searching for an item in the visual tree
                }
                catch
                {
                }
                return null; // Well, no current scroll, it happens when there is no items in the list.
            }
        }
        #endregion

        public WindowPostCard()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(WindowPostCard_Loaded);
            this.SizeChanged += new SizeChangedEventHandler(WindowPostCard_SizeChanged);
            this.LocationChanged += new EventHandler(WindowPostCard_LocationChanged);

        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing is handed to the application manager under the PostCard window type.
            AppManager.Instance.CloseWindow(AppManager.WEWindowType.PostCard);
        }

        private void WindowPostCard_LocationChanged(object sender, EventArgs e)
        {
            HasChanged = true;
        }

        private void WindowPostCard_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            HasChanged = true;
        }

        private void WindowPostCard_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitShortcut();

            // Drag handling is attached to ZoomArea here, once the window is loaded.
            _DragZoomArea = new DragTools();
            this.ZoomArea.MouseMove += _DragZoomArea.ListenMouseMove();
            this.ZoomArea.PreviewMouseLeftButtonDown += _DragZoomArea.ListenPreviewMouseDown();
            _DragZoomArea.DragCompleted += DragCompleted;
        }

        private void DragCompleted(object sender, DragPointEventArgs e)
        {
            try
            {
                // The window-relative drag point is mapped into ZoomArea and scaled by its size
                // minus 2 to 420 by 320. For example, with ZoomArea at 842 by 642, a point at
                // (420, 320) gives (420/840*420, 320/640*320) = (210, 160).
                Point resultPosPx = this.TranslatePoint(e.DragPoint, ZoomArea);
                Point DroppingPosInPx = new Point();
                DroppingPosInPx.X = (resultPosPx.X / (ZoomArea.ActualWidth - 2.0)) * 420.0;
                DroppingPosInPx.Y = (resultPosPx.Y / (ZoomArea.ActualHeight - 2.0)) * 320.0;
                // A point within 10 units of any edge of the 420 by 320 space starts no drag, for
                // example X = 5 or Y = 315.
                if (DroppingPosInPx.X > 10.0 && DroppingPosInPx.X <= 410.0 && DroppingPosInPx.Y > 10.0 && DroppingPosInPx.Y <= 310.0)
                {
                    // The empty catch also swallows the failure when nothing is selected or the
                    // selection is not a PostCardItem, so no drag starts.
                    PostcardDnDData dnd_data = new PostcardDnDData(((PostCardItem)ListBox.SelectedValue).Path, DroppingPosInPx);
                    DataObject d = new DataObject(typeof(PostcardDnDData), dnd_data);
                    // WPF's DoDragDrop returns only after the drop has finished or been cancelled.
                    DragDrop.DoDragDrop(this, d, DragDropEffects.Move);
                }
            }
            catch
            {
            }
        }

        private void ZoomArea_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A wheel delta of 0 counts as backward.
            if (e.Delta > 0)
                VMBase.GetInstance<VMWindowPostCard>().Next.Execute(null);
            else
                VMBase.GetInstance<VMWindowPostCard>().Back.Execute(null);
        }


        private void ZoomElement_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the zoomed view zooms out, double-clicking a list entry zooms in,
            // and the toggle button passes its new checked state.
            this.LaunchZoom(false);
        }
        private void ContentListElement_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.LaunchZoom(true);
        }
        private void TBZoom_Click(object sender, RoutedEventArgs e)
        {
            this.LaunchZoom(TBZoom.IsChecked.Value);
        }
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the newly selected postcard visible when the selection changes from code or
            // from the wheel commands.
            this.ListBox.ScrollIntoView(this.ListBox.SelectedItem);
        }

        private void Grid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The menu is rebuilt on every right-button release. Check or Uncheck plus a separator
            // appear only for a folder; Reveal and Remove are always added. Entries are Labels
            // reacting to MouseDown.
            if (e.ChangedButton == MouseButton.Right)
            {
                ContextMenu cmd = this.FindResource("CMMenu") as ContextMenu;
                if (cmd != null)
                {
                    cmd.Items.Clear();
                    Grid g = sender as Grid;
                    if (g != null)
                    {
                        PostCardFolder PCFolder = g.DataContext as PostCardFolder;
                        if (PCFolder != null)
                        {
                            Label Check = new Label();
                            if (PCFolder.IsChecked)
                            {
                                Check.Content = Engine.Instance.GetPlatformString("str_Label_Uncheck");
                            }
                            else
                            {
                                Check.Content = Engine.Instance.GetPlatformString("str_Label_Check");
                            }
                            Check.Foreground = Brushes.Black;
                            Check.Background = Brushes.Transparent;
                            Check.Height = 20.0;
                            Check.VerticalContentAlignment = VerticalAlignment.Center;
                            Check.MouseDown += (NewS, NewE) =>
                            {
                                // The flag is toggled before the command runs, so the view model
                                // sees the new state.
                                PCFolder.IsChecked = !PCFolder.IsChecked;
                                VMBase.GetInstance<VMWindowPostCard>().FolderCheckedChange.Execute(null);
                            };
                            cmd.Items.Add(Check);
                            Separator S = new Separator();
                            cmd.Items.Add(S);
                        }

                        Label Reveal = new Label();
                        Reveal.Content = Engine.Instance.GetPlatformString("str_Label_RevealInFolder");
                        Reveal.Foreground = Brushes.Black;
                        Reveal.Background = Brushes.Transparent;
                        Reveal.Height = 20.0;
                        Reveal.VerticalContentAlignment = VerticalAlignment.Center;
                        Reveal.MouseDown += (NewS, NewE) =>
                            {
                                VMBase.GetInstance<VMWindowPostCard>().RevealFolder.Execute(null);
                            };
                        cmd.Items.Add(Reveal);

                        Label RemoveFolder = new Label();
                        RemoveFolder.Content = Engine.Instance.GetPlatformString("str_Label_RemoveFromList");
                        RemoveFolder.Foreground = Brushes.Black;
                        RemoveFolder.Background = Brushes.Transparent;
                        RemoveFolder.Height = 20.0;
                        RemoveFolder.VerticalContentAlignment = VerticalAlignment.Center;
                        RemoveFolder.MouseDown += (NewS, NewE) =>
                            {
                                VMBase.GetInstance<VMWindowPostCard>().DelFolder.Execute(null);
                            };
                        cmd.Items.Add(RemoveFolder);
                    }
                }
            }
        }

        #region Shortcuts
        void InitShortcut()
        {
            // Each call creates a new manager and loads every shortcut into it. ResetShortcut
            // stops the old one listening first, so two managers never listen at once.
            ShortcutMgr = new ShortcutMgr(this, AppManager.Instance.ShortcutsManager);
            ShortcutMgr.KeyUp += AppManager.Instance.ShortcutsManager.SendShortcutUp;
            foreach (ArtlantisShortcut artlantisShortcut in ArtlantisShortcutMgr.ArtlantisShortcut)
                this.ShortcutMgr.AddShortcut(artlantisShortcut);
            this.ShortcutMgr.Listen();
        }
        private ShortcutMgr ShortcutMgr;
        /// <summary>
        /// Reset the key shortcuts taking into account the new value 
        /// of each shortcuts.
        /// </summary>
        public void ResetShortcut()
        {
            this.ShortcutMgr.UnListen();
            this.InitShortcut();
        }
        #endregion
        #region animation
        private void LaunchZoom(bool ZoomIn)
        {
            // Without a selection there is no thumbnail to animate from, so nothing happens.
            if (ListBox.SelectedIndex > -1)
            {
                FrameworkElement element = this.ListBox.ItemContainerGenerator.ContainerFromItem(this.ListBox.SelectedValue) as FrameworkElement;
                Image image = XAMLTools.FindInVisualTreeDown<Image>(element);
                if (image != null)
                {
                    // The toggle stays disabled for the 200 ms animation and is re-enabled in
                    // Completed, so a second zoom cannot start midway.
                    TBZoom.IsEnabled = false;
                    Point P = image.TranslatePoint(new Point(0, 0), this);
                    // The thumbnail's window position becomes a margin framing it inside the
                    // ListBox. An image at (50, 30) sized 100 by 80 in a 600 by 400 ListBox gives
                    // Thickness(50, 30, 450, 290).
                    Thickness src = new Thickness(P.X, P.Y, ListBox.ActualWidth - (P.X + image.ActualWidth), ListBox.ActualHeight - (P.Y + image.ActualHeight));
                    if (ZoomIn)
                    {
                        // The overlay is made visible first, then its margin shrinks from the
                        // thumbnail rectangle to zero, so the image grows to fill the area.
                        this.ZoomElement.Visibility = Visibility.Visible;
                        ThicknessAnimationUsingKeyFrames anim = new ThicknessAnimationUsingKeyFrames();
                        anim.KeyFrames.Add(new LinearThicknessKeyFrame(src, KeyTime.FromTimeSpan(TimeSpan.Zero)));
                        anim.KeyFrames.Add(new LinearThicknessKeyFrame(new Thickness(0.0, 0.0, 0.0, 0.0), KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200.0))));
                        anim.Completed += delegate
                        {
                            TBZoom.IsChecked = true;
                            TBZoom.IsEnabled = true;
                        };
                        ZoomArea.BeginAnimation(Image.MarginProperty, anim);
                    }
                    else
                    {
                        // With no start value, the margin animates from its current value back to
                        // the thumbnail rectangle, and the overlay is collapsed only when the
                        // animation completes.
                        ThicknessAnimation anim = new ThicknessAnimation(src, TimeSpan.FromMilliseconds(200.0));
                        anim.Completed += delegate
                        {
                            this.ZoomElement.Visibility = Visibility.Collapsed;
                            TBZoom.IsChecked = false;
                            TBZoom.IsEnabled = true;
                        };
                        ZoomArea.BeginAnimation(Image.MarginProperty, anim);
                    }
                }
            }
        }
        #endregion
    }
}
