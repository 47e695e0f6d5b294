using System.ComponentModel;
using ProtectionUINet.Wrapper;
using WindowsStyle.Tools;

namespace ProtectionUINet.View
{
    /// <summary>
    /// The licence manager's window: the menu of VMWindowMain and the licence of VMProtection.
    /// </summary>
    public partial class WindowMain
    {
        private ShortcutMgr _ShortcutMgr;
        /// <summary>
        /// Stays null until InitShortcut is called.
        /// </summary>
        public ShortcutMgr ShortcutMgr
        {
            get { return _ShortcutMgr; }
        }

        public WindowMain()
        {
            InitializeComponent();
            Closing += WindowMain_Closing;
        }

        void WindowMain_Closing(object sender, CancelEventArgs e)
        {
            // Quit saves the placement; it refuses while the engine cannot quit, and the window
            // then stays open.
            e.Cancel = !AppManager.Instance.Quit();
        }

        public void InitShortcut()
        {
            _ShortcutMgr = new ShortcutMgr(this, AppManager.Instance);
            foreach (ProtectionShortcut Shortcut in ProtectionShortcutMgr.ProtectionShortcut)
            {
                ShortcutMgr.AddShortcut(Shortcut);
            }
            ShortcutMgr.Listen();
        }
    }
}
