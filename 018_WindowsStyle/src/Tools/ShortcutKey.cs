using System;
using System.Windows.Input;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// A key and its modifiers. Two shortcuts with the same key and modifiers are equal. Saved as
    /// "key|modifiers" with the enums' integer values, which the string constructor reads back.
    /// </summary>
    public class ShortcutKey
    {
        public static readonly ShortcutKey Empty = new ShortcutKey(Key.None, ModifierKeys.None);

        public Key Key { get; private set; }
        public ModifierKeys Modifiers { get; private set; }

        public ShortcutKey(Key Key) : this(Key, ModifierKeys.None) { }

        public ShortcutKey(Key Key, ModifierKeys Modifiers)
        {
            this.Key = Key;
            this.Modifiers = Modifiers;
        }

        /// <summary>
        /// Reads the "key|modifiers" form; anything else gives the empty shortcut.
        /// </summary>
        public ShortcutKey(string Saved) : this(Key.None, ModifierKeys.None)
        {
            string[] Parts = (Saved ?? string.Empty).Split('|');
            int SavedKey, SavedModifiers;
            if (Parts.Length == 2 && int.TryParse(Parts[0], out SavedKey) && int.TryParse(Parts[1], out SavedModifiers))
            {
                Key = (Key)SavedKey;
                Modifiers = (ModifierKeys)SavedModifiers;
            }
        }

        public override bool Equals(object obj)
        {
            ShortcutKey Other = obj as ShortcutKey;
            return !ReferenceEquals(Other, null) && Other.Key == Key && Other.Modifiers == Modifiers;
        }

        public override int GetHashCode()
        {
            return ((int)Key << 4) ^ (int)Modifiers;
        }

        public static bool operator ==(ShortcutKey A, ShortcutKey B)
        {
            return ReferenceEquals(A, null) ? ReferenceEquals(B, null) : A.Equals(B);
        }

        public static bool operator !=(ShortcutKey A, ShortcutKey B)
        {
            return !(A == B);
        }

        /// <summary>
        /// The shortcut as shown in menus, e.g. "Ctrl+Shift+S"; empty for the empty shortcut.
        /// </summary>
        public override string ToString()
        {
            if (Key == Key.None)
                return string.Empty;
            string Text = string.Empty;
            if ((Modifiers & ModifierKeys.Control) != 0) Text += "Ctrl+";
            if ((Modifiers & ModifierKeys.Alt) != 0) Text += "Alt+";
            if ((Modifiers & ModifierKeys.Shift) != 0) Text += "Shift+";
            if ((Modifiers & ModifierKeys.Windows) != 0) Text += "Win+";
            return Text + Key.ToString();
        }
    }
}
