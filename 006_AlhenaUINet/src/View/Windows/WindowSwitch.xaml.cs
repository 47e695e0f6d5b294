/*
 * Tool window that marks itself as changed whenever it is moved or resized, and that wires the
 * application's shortcuts once it has loaded. Closing is routed to AppManager for the Switch
 * window type and is announced with a CloseCatalog message carrying false. Shortcuts come from
 * every entry in ArtlantisShortcutMgr.ArtlantisShortcut and are loaded into a ShortcutMgr, which
 * forwards key releases to the shared shortcuts manager.
 */
using System;
using System.Windows.Controls;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools;
using WindowsStyle.EventCommunication;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowSwitch.xaml
    /// </summary>
    public partial class WindowSwitch : WindowsStyle.Controls.CustomWindow
    {
        /// <summary>
        /// Set to true by the move and resize handlers; nothing in this class clears it.
        /// </summary>
        bool _HasChanged;
        public bool HasChanged
        {
            get { return _HasChanged; }
            set { _HasChanged = value; }
        }

        ShortcutMgr ShortcutMgr;

        public WindowSwitch()
        {
            InitializeComponent();

            SizeChanged += new System.Windows.SizeChangedEventHandler(WindowTimeline_SizeChanged);
            LocationChanged += new EventHandler(WindowTimeline_LocationChanged);
            // Shortcuts are wired on Loaded, not in the constructor, so ShortcutMgr stays null
            // until the window has loaded.
            Loaded += new System.Windows.RoutedEventHandler(WindowTimeline_Loaded);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            AppManager.Instance.CloseWindow(AppManager.WEWindowType.Switch);
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.CloseCatalog, false));
        }

        private void WindowTimeline_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            InitShortcut();
        }

        private void WindowTimeline_LocationChanged(object sender, EventArgs e)
        {
            HasChanged = true;
        }

        private void WindowTimeline_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            HasChanged = true;
        }

        private void InitShortcut()
        {
            ShortcutMgr = new ShortcutMgr(this, AppManager.Instance.ShortcutsManager);
            ShortcutMgr.KeyUp += AppManager.Instance.ShortcutsManager.SendShortcutUp;

            foreach (ArtlantisShortcut shortcut in ArtlantisShortcutMgr.ArtlantisShortcut)
            {
                ShortcutMgr.AddShortcut(shortcut);
            }
            ShortcutMgr.Listen();
        }

        /// <summary>
        /// Stops the current manager from listening before building a fresh one. It needs Loaded to
        /// have run first, because ShortcutMgr is null until then.
        /// </summary>
        public void ResetShortcut()
        {
            ShortcutMgr.UnListen();
            InitShortcut();
        }
    }
}
