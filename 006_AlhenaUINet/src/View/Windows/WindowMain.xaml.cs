/*
 * Code-behind for the application's main WPF window, wiring its start-up, keyboard shortcuts,
 * document-opening effects and taskbar progress. The constructor only hooks Loaded and the
 * per-frame Rendering event; Loaded then starts the child views, attaches the size and
 * content-rendered handlers and subscribes to Messager actions. Once content has rendered, a short
 * frame animation leads into the menu-button animation, the splash-screen exit, an optional
 * command-line open and the recent-files list. Opening a document goes through the
 * OpenStartAnimation message into LaunchOpenAnimation, and the EndOpenDocument message later hides
 * the loading overlay.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shell;
using System.Windows.Controls;

using AlhenaUINet.Controls;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;

using Common.ViewModel.Items;
using Common.Wrapper;

using WindowsStyle.Tools;
using WindowsStyle.Animations;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using System.ComponentModel;
using AlhenaUINet.UserControls;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowMain.xaml
    /// </summary>
    public partial class WindowMain : CustomWindow
    {
        #region Variables
        /// <summary>
        /// Built by InitShortcut and replaced by a new instance each time ResetShortcut runs.
        /// </summary>
        private ShortcutMgr ShortcutMgr;
        #endregion

        #region Constructors
        /// <summary>
        /// Main Constructor
        /// </summary>
        public WindowMain()
            : base()
        {
            this.InitializeComponent();
			
			// Demarrage Artlantis
            Loaded += new RoutedEventHandler(WindowMain_Loaded);
            // Rendering fires once per rendered frame, so the focus check in
            // CompositionTarget_Rendering runs for the window's whole lifetime.
            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
        }
        /// <summary>
        /// Detaches the window and CompositionTarget handlers and drops this window's Messager
        /// subscriptions for the five actions subscribed in WindowMain_Loaded.
        /// </summary>
        ~WindowMain()
        {
            Loaded -= new RoutedEventHandler(WindowMain_Loaded);
            CompositionTarget.Rendering -= new EventHandler(CompositionTarget_Rendering);

			// Window
			SizeChanged -= new SizeChangedEventHandler(WindowMain_SizeChanged);
            ContentRendered -= new EventHandler(WindowMain_ContentRendered);

			// Messager
			Messager<EActionType>.Unsubscribe(EActionType.OpenFinal, this);
			Messager<EActionType>.Unsubscribe(EActionType.OpenStartAnimation, this);
			Messager<EActionType>.Unsubscribe(EActionType.EndOpenDocument, this);
			Messager<EActionType>.Unsubscribe(EActionType.TaskbarItemProgressState, this);
			Messager<EActionType>.Unsubscribe(EActionType.TaskbarItemProgressValue, this);
		}

        /// <summary>
        /// Runs once the window is loaded; views are initialised before the Messager subscriptions,
        /// so messages published during their initialisation are not handled here.
        /// </summary>
        private void WindowMain_Loaded(object sender, RoutedEventArgs e)
        {
            #region Shortcut
            InitShortcut();
            #endregion

            #region View models
            // The window's views start their view models once it is shown, after the engine has
            // started: the workspace (inspector bar, lists, inspectors, dialogs), its preview,
            // footer and bottom panel (catalogue and timeline), the home page's gallery and the
            // office menu.
            UCMain.Initialise();
            UCMain.UCMainContent.UCPreview.Initialise();
            UCMain.UCMainContent.TBarFooter.Initialise();
            UCMain.UCSwitch.Initialise();
            UCHome.UCGallery.Initialise();
            VMBase.GetInstance<ViewModel.InspectorsBox.VMBoxEnvironment>().Initialise();
            BtnMenu.Initialise();
            #endregion

            #region Window
            // Hooked only after loading, so resizes and the first content render before this point
            // are not seen.
            SizeChanged += new SizeChangedEventHandler(WindowMain_SizeChanged);
            ContentRendered += new EventHandler(WindowMain_ContentRendered);
            #endregion

            #region Messager
			// A true argument disables the workspace, the menu button and the 2D view window if
			// one exists, and false enables them again; an argument that is not a bool is ignored.
			Messager<EActionType>.Subscribe(EActionType.OpenFinal, this, (arg) =>
			{
			    bool? IsOpen = arg.Arg as bool?;
			    if (IsOpen.HasValue)
			    {
			        UCMain.IsEnabled = !(bool)IsOpen;
			        BtnMenu.IsEnabled = !(bool)IsOpen;
			        if (AppManager.Instance.WindowView2D != null)
			        {
			            AppManager.Instance.WindowView2D.IsEnabled = !(bool)IsOpen;
			        }
			    }
			});

			// The last argument defers the actual open until the slide ends when no document is
			// open yet; otherwise the document is opened first.
			Messager<EActionType>.Subscribe(EActionType.OpenStartAnimation, this, (arg) =>
			{
			    if (arg.Arg is HistoryItem)
			    {
			        HistoryItem Img = arg.Arg as HistoryItem;
			        if (Img != null)
			        {
			            var rel = Img.TranslatePoint(new Point(0, 0), this);
			            // For example, an item found 200 px from the left starts its slide at 180
			            // px.
			            rel.X = rel.X * 0.9; // Padding effect + centering
                        LaunchOpenAnimation(Img.File, Img.ActualWidth, Img.ActualHeight, rel, !AppManager.Instance.HasDocumentOpen);
			        }
			    }
			    else if (arg.Arg is RecentFile)
			    {
			        RecentFile Img = arg.Arg as RecentFile;
			        if (Img != null)
			        {
			            // A recent file starts as a quarter-size box at the origin, e.g. 300 x 200
			            // in a 1200 x 800 window, so LaunchOpenAnimation does not move it.
			            LaunchOpenAnimation(Img, ActualWidth / 4, ActualHeight / 4, new Point(0, 0), !AppManager.Instance.HasDocumentOpen);
			        }
			    }
			});

			// Hides the progress controls at once, then fades the loading image from opacity 1 to
			// 0 over 0.1 s and collapses it when the fade completes.
			Messager<EActionType>.Subscribe(EActionType.EndOpenDocument, this, (arg) =>
			{
			    ProgressBar.Visibility = Visibility.Collapsed;
			    ProgressText.Visibility = Visibility.Collapsed;

			    DoubleRenderAnimation animation = new DoubleRenderAnimation();
			    animation.Initialize(ImgLoading, "Opacity");
			    animation.AnimationCompleted += delegate(object ns, EventArgs ne)
			    {
			        ImgLoading.Visibility = Visibility.Collapsed;
			    };
			    animation.StartAnimation(TimeSpan.FromSeconds(0.1), 1.0d, 0.0d);
			});

			Messager<EActionType>.Subscribe(EActionType.TaskbarItemProgressState, this, (arg) =>
			{
			    // The argument must be a boxed TaskbarItemProgressState; any other type makes the
			    // unboxing cast throw.
			    TaskbarItemProgressState value = (TaskbarItemProgressState)arg.Arg;
			    TaskbarItemInfoMain.ProgressState = value;
			});

			Messager<EActionType>.Subscribe(EActionType.TaskbarItemProgressValue, this, (arg) =>
			{
			    // The argument must be a boxed float percentage; it is scaled to the 0 to 1 range
			    // the taskbar expects, e.g. 42 gives 0.42.
			    float Progression = (float)arg.Arg;
			    TaskbarItemInfoMain.ProgressValue = Progression / 100d;
			});
			#endregion
		}
        #endregion
        #region Life cycle
        #region Resize
        void WindowMain_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Every resize asks the preview to re-centre itself, passing true as the message
            // argument.
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.PreviewCenter, null, true));
        }
        void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // The store window counts only when it exists and is visible.
            bool window_catalog = (AppManager.Instance.WindowStore != null && AppManager.Instance.WindowStore.IsVisible == true) ? true : false;
            bool window_help = false;

            // Focus is put back on this window only when nothing has keyboard focus and neither
            // the store nor a modal window is open, so keyboard input keeps reaching the main
            // window.
            if (Keyboard.FocusedElement == null && !window_catalog && !window_help && !AppManager.Instance.HasModalWindowOpen())
            {
                Keyboard.Focus(this);
            }
        }
        void WindowMain_ContentRendered(object sender, EventArgs e)
        {
            #region Frame Anims
            // A single 0.2 s frame holds LayoutRoot at Visible; its completion drives the rest of
            // the start-up sequence.
            RenderFrameAnimation<Visibility> startup = new RenderFrameAnimation<Visibility>(); // Name
            startup.Initialize(LayoutRoot, "Visibility"); // Object + Property
            startup.AddFrame(new VisibilityRenderFrame(TimeSpan.FromSeconds(0.2), Visibility.Visible, Visibility.Visible)); // To Visible
            startup.AnimationCompleted += delegate(object ns, EventArgs ne)
            {
                LanchStartAnim();
                // Demarrage Artlantis END

                // Demarrage artlantis Anim END
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.SplahScreenExit));

                // Get Args
                string[] Args = Environment.GetCommandLineArgs();
                // The first element is the program path, so a length of 2 means exactly one
                // argument was given.
                if (Args.Length == 2)
                {
                    string File = Args[1];
                    Uri URL;
                    // The argument must parse as a relative or absolute URI and name an existing
                    // file.
                    if (Uri.TryCreate(File, UriKind.RelativeOrAbsolute, out URL) && System.IO.File.Exists(File) == true)
                    {
                        // The file is opened only when PluginManager returns a RecentFile;
                        // publishing it reaches the RecentFile branch of the OpenStartAnimation
                        // handler.
                        RecentFile Fi = PluginManager.GetValidRecentFile(File);
                        if (Fi != null)
                            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenStartAnimation, Fi));
                    }
                }
                
                RecentFilesCollection RFC = ConfigFileTools.GetRecentFiles();
                // With no recent files, the menu's open-document command runs straight away;
                // otherwise the list is sent to whatever shows it.
                if (RFC.Count == 0)
                {
                    VMMenu.GetInstance<VMMenu>().OpenDocArtlantis.Execute(null);
                }
                else
                {
                    Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecentFilesList, RFC));
                }
            };
            startup.Start();
            #endregion
        }
        #endregion
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            AppManager.Instance.Quit();
            // Closing is always cancelled here, and shutting down is left to AppManager.Quit.
            e.Cancel = true;
        }
        #endregion
        #region Methods
        #region Shortcut

        /// <summary>
        /// Registers every shortcut with a new manager tied to this window and forwards its key-up
        /// events to the application's shortcuts manager before it starts listening.
        /// </summary>
        private void InitShortcut()
        {
            // Initialize Shortcut manager
            ShortcutMgr = new ShortcutMgr(this, AppManager.Instance.ShortcutsManager);

            ShortcutMgr.KeyUp += AppManager.Instance.ShortcutsManager.SendShortcutUp;

            foreach (ArtlantisShortcut Shortcut in ArtlantisShortcutMgr.ArtlantisShortcut)
            {
                ShortcutMgr.AddShortcut(Shortcut);
            }
            ShortcutMgr.Listen();
        }
        /// <summary>
        /// Refresh Shortcuts
        /// </summary>
        public void ResetShortcut()
        {
            // The old manager stops listening before InitShortcut builds a new one from the
            // current shortcut list.
            ShortcutMgr.UnListen();

            InitShortcut();
        }

        #endregion
        #region Effects
        /// <summary>
        /// When OpenAtTheEnd is false the document is opened first and the effect runs only if the
        /// open succeeds; when true the effect always runs and the open happens once the margin
        /// animation completes.
        /// </summary>
        private void LaunchOpenAnimation(RecentFile File, double Width, double Height, Point AnimPoint, bool OpenAtTheEnd)
        {
            bool OpenOk = true;
            if (OpenAtTheEnd == false)
                OpenOk = AppManager.Instance.Open(File);

            if (OpenOk)
            {
                ImgLoading.File = File;
                
                // Margin where the loading image comes to rest, 15 px from the left and 100 px
                // from the top.
                var Mar = new Thickness(15, 100, 0, 0);
                ImgLoading.Width = Width;
                ImgLoading.Height = Height;
                ImgLoading.Visibility = Visibility.Visible;
                ProgressBar.Visibility = Visibility.Visible;
                ProgressText.Visibility = Visibility.Visible;

                ProgressText.Width = Width;
                // The progress controls sit below the image; for a 200 px high image their top
                // margin is 100 + 200 + 150 = 450.
                ProgressText.Margin = new Thickness(10, Mar.Top + Height + 150, 0, 0);
                ProgressBar.Width = Width;
                ProgressBar.Margin = new Thickness(10, Mar.Top + Height + 150, 0, 0);

                TranslatePoint(AnimPoint, ImgLoading);

                DoubleRenderAnimation OpacityAnim = new DoubleRenderAnimation();
                OpacityAnim.Initialize(ImgLoading, "Opacity");
                // A zero duration sets the image straight to full opacity.
                OpacityAnim.StartAnimation(TimeSpan.Zero, ImgLoading.Opacity, 1d);

                var Rend = Mar;
                // A point at the origin leaves the start equal to the end margin, so the image
                // does not move.
                if (AnimPoint.X != 0 || AnimPoint.Y != 0)
                {
                    // Centres the start on the item relative to the window; e.g. point (180, 300),
                    // a 120 x 90 image and a 1200 x 800 window give a start margin of (-360, -55).
                    Rend = new Thickness(AnimPoint.X + Width / 2 - ActualWidth / 2, AnimPoint.Y + Height / 2 - ActualHeight / 2, 0, 0);
                }

                ThicknessRenderAnimation MarginAnim = new ThicknessRenderAnimation();
                MarginAnim.Initialize(ImgLoading, "Margin");
                MarginAnim.AnimationCompleted += delegate(object s, EventArgs e)
                {
                    if (OpenAtTheEnd)
                    {
                        AppManager.Instance.Open(File);
                    }
                };
                // Slides the image over 0.3 s from the item's position to its resting margin.
                MarginAnim.StartAnimation(TimeSpan.FromSeconds(0.3), Rend, Mar);
            }
        }
        /// <summary>
        /// Shows the menu button and sweeps its background gradient by animating the offsets of its
        /// first three stops; the background must be a LinearGradientBrush with at least three
        /// stops, or the cast or index fails.
        /// </summary>
        private void LanchStartAnim()
        {
            BtnMenu.Visibility = Visibility.Visible;

            ((LinearGradientBrush)BtnMenu.Background).GradientStops[1].Color = Color.FromArgb(68, 255, 255, 255);

            // #2 starting anim
            // grey to white
            DoubleRenderAnimation Anim2 = new DoubleRenderAnimation();
            // Stop 1 is first set to white at alpha 68, then its offset moves from 0.05 to 2.0.
            Anim2.Initialize(((LinearGradientBrush)BtnMenu.Background).GradientStops[1], "Offset");
            Anim2.StartAnimation(TimeSpan.FromSeconds(0.3), TimeSpan.FromSeconds(0.6), 0.05d, 2.0d);

            // #1 starting anim
            // white to transparent
            DoubleRenderAnimation Anim1 = new DoubleRenderAnimation();
            Anim1.Initialize(((LinearGradientBrush)BtnMenu.Background).GradientStops[0], "Offset");
            Anim1.StartAnimation(TimeSpan.FromSeconds(0.6), TimeSpan.FromSeconds(0.3), 0.0d, 0.9d);

            // #3 starting anim
            DoubleRenderAnimation Anim3 = new DoubleRenderAnimation();
            Anim3.Initialize(((LinearGradientBrush)BtnMenu.Background).GradientStops[2], "Offset");
            // When stop 2 finishes moving from 1.05 to 2.05, stop 1 is made fully transparent.
            Anim3.AnimationCompleted += delegate(object ns, EventArgs ne)
            {
                ((LinearGradientBrush)BtnMenu.Background).GradientStops[1].Color = Color.FromArgb(0, 255, 255, 255);
            };
            Anim3.StartAnimation(TimeSpan.FromSeconds(0.6), TimeSpan.FromSeconds(0.3), 1.05d, 2.05d);
        }
        #endregion
        #endregion
    }
}
