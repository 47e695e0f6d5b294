using ProtectionUINet.Wrapper;
using WindowsStyle.Tools;

namespace ProtectionUINet.View
{
    /// <summary>
    /// The licence manager's window: the menu of VMWindowMain and the licence of VMProtection.
    /// Quitting goes through AppManager's Quit shortcut, which saves the placement and shuts the
    /// application down; closing the window does not quit a second time.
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
