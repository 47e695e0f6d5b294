using System;
using System.Windows.Input;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// A registered shortcut that was released, with its handler and the key event.
    /// </summary>
    public class ShortcutMgrEventArgs : EventArgs
    {
        public ShortcutKey Shortcut { get; private set; }
        public MethodContext MContext { get; private set; }
        public KeyEventArgs KeyEventArgs { get; private set; }

        public ShortcutMgrEventArgs(ShortcutKey Shortcut, MethodContext MContext, KeyEventArgs KeyEventArgs)
        {
            this.Shortcut = Shortcut;
            this.MContext = MContext;
            this.KeyEventArgs = KeyEventArgs;
        }
    }
}
