using ProtectionUINet.Wrapper;
using WindowsStyle.Tools;

namespace ProtectionUINet.View
{
    /// <summary>
    /// The licence manager's window: the menu of VMWindowMain and the licence of VMProtection.
    /// Closing it (the menu's Quit, the close box) goes through AppManager.Quit, which saves the
    /// placement; it stays open while the engine cannot quit.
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
            Closing += (sender, e) => e.Cancel = !AppManager.Instance.Quit();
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
