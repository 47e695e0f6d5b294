/*
 * Holds the batch program's keyboard shortcuts in one static list, which is filled with the
 * defaults the first time it is read. Each entry names an AppManager method by string, and
 * GetShortCut finds an entry by that name.
 */
using System.Collections.Generic;
using WindowsStyle.Tools;

namespace BatchUINet.Wrapper
{
    /// <summary>
    /// A shortcut of the batch program, identified by the name of the AppManager method it calls.
    /// </summary>
    public class BatchShortcut : AppShortcut<bool>
    {
        /// <summary>
        /// Every batch shortcut gives the base the bool value true, along with both keys and the
        /// method name.
        /// </summary>
        public BatchShortcut(ShortcutKey Primary, ShortcutKey Secondary, string Method)
            : base(true, Primary, Secondary, Method)
        {
        }

        /// <summary>
        /// A shortcut with a single key; the secondary key is ShortcutKey.Empty.
        /// </summary>
        public BatchShortcut(ShortcutKey Primary, string Method)
            : this(Primary, ShortcutKey.Empty, Method)
        {
        }
    }

    public class BatchShortcutMgr
    {
        private static List<BatchShortcut> _BatchShortcut;

        static BatchShortcutMgr()
        {
            _BatchShortcut = new List<BatchShortcut>();
        }

        /// <summary>
        /// The first read fills the list with the default shortcuts.
        /// </summary>
        public static IEnumerable<BatchShortcut> BatchShortcut
        {
            get
            {
                // An empty list is refilled here, so a list emptied elsewhere comes back with the
                // defaults on the next read.
                if (_BatchShortcut.Count == 0)
                    UseDefault();
                return _BatchShortcut;
            }
        }

        public static void UseDefault()
        {
            // Clearing first means repeated calls leave six entries rather than duplicates.
            _BatchShortcut.Clear();

            // These strings are the names GetShortCut compares against, and they match
            // AppManager's shortcut method names.
            _BatchShortcut.Add(new BatchShortcut(new ShortcutKey(System.Windows.Input.Key.F4, System.Windows.Input.ModifierKeys.Alt), "Quit"));
            _BatchShortcut.Add(new BatchShortcut(new ShortcutKey(System.Windows.Input.Key.F1), "Help"));
            // Space, S, R and Delete have no modifier key.
            _BatchShortcut.Add(new BatchShortcut(new ShortcutKey(System.Windows.Input.Key.Space), "PlayPause"));
            _BatchShortcut.Add(new BatchShortcut(new ShortcutKey(System.Windows.Input.Key.S), "Stop"));
            _BatchShortcut.Add(new BatchShortcut(new ShortcutKey(System.Windows.Input.Key.R), "Refresh"));
            _BatchShortcut.Add(new BatchShortcut(new ShortcutKey(System.Windows.Input.Key.Delete), "Delete"));
        }

        /// <summary>
        /// Null when no shortcut calls Method.
        /// </summary>
        public static BatchShortcut GetShortCut(string Method)
        {
            // Reading the property here fills in the defaults if the list is empty; the first
            // entry whose name matches exactly, with case, wins.
            foreach (BatchShortcut Shortcut in BatchShortcut)
            {
                if (Shortcut.Method == Method)
                    return Shortcut;
            }
            return null;
        }
    }
}
