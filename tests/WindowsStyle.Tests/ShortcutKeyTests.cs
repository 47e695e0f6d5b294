using System.Windows.Input;
using WindowsStyle.Tools;
using Xunit;

namespace WindowsStyle.Tests
{
    public class ShortcutKeyTests
    {
        [Fact]
        public void AShortcutSavedAsTextReadsBackEqual()
        {
            ShortcutKey Shortcut = new ShortcutKey(Key.S, ModifierKeys.Control | ModifierKeys.Shift);
            // The programs save a shortcut as "key|modifiers" with the enums' integer values.
            string Saved = string.Format("{0}|{1}", (int)Shortcut.Key, (int)Shortcut.Modifiers);

            ShortcutKey Loaded = new ShortcutKey(Saved);

            Assert.True(Loaded == Shortcut);
            Assert.Equal(Shortcut.GetHashCode(), Loaded.GetHashCode());
            Assert.Equal("Ctrl+Shift+S", Loaded.ToString());
            Assert.True(new ShortcutKey("not a shortcut") == ShortcutKey.Empty);
            Assert.True(new ShortcutKey(Key.S) != Shortcut);
        }
    }
}
