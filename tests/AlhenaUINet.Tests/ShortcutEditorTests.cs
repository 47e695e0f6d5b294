using System;
using System.IO;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Tools;
using Xunit;

namespace AlhenaUINet.Tests
{
    public class ShortcutEditorTests
    {
        /// <summary>
        /// The shortcut editor (WindowShortcut) through the main program's shortcut manager: a key
        /// recorded in a slot (SetNewShortcut), Apply (Save) on a new profile, whose folder under
        /// the user's application data does not exist yet, and the next start (Load).
        /// </summary>
        [Fact]
        public void AKeyAppliedInTheEditorIsSavedIntoANewFolderAndLoadedBack()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "Shortcuts_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            try
            {
                // The defaults depend on the licence, which the engine's start reads (and refuses).
                Engine.Instance.Init();
                ArtlantisShortcutMgr.Load();
                ShortcutKey SaveKey = ArtlantisShortcutMgr.GetShortCut("Save").Primary;

                // The key leaves the shortcut of the same group that held it; a locked slot keeps its key.
                Assert.True(ArtlantisShortcutMgr.SetNewShortcut("Open", SaveKey, true));
                Assert.False(ArtlantisShortcutMgr.SetNewShortcut("Undo", SaveKey, true));
                ArtlantisShortcutMgr.Save();
                ArtlantisShortcutMgr.Load();

                Assert.Equal(SaveKey, ArtlantisShortcutMgr.GetShortCut("Open").Primary);
                Assert.Equal(ShortcutKey.Empty, ArtlantisShortcutMgr.GetShortCut("Save").Primary);
                Assert.Equal(new ShortcutKey(Key.Z, ModifierKeys.Control), ArtlantisShortcutMgr.GetShortCut("Undo").Primary);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                if (Directory.Exists(Folder)) { Directory.Delete(Folder, true); }
            }
        }
    }
}
