/*
 * Keeps the user-editable keyboard shortcuts of the protection front end. ProtectionShortcut is
 * one named action with a primary and a secondary key, and either slot can be locked against
 * change; ProtectionShortcutMgr holds the shared static list of them. The list is filled with nine
 * defaults and then overridden from a per-user text file on the first read of ProtectionShortcut.
 * SetNewShortcut reassigns a key while keeping each key unique within a group, and Save writes the
 * list back. Shortcuts are identified only by their method name, which is how GetShortCut finds
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using WindowsStyle.Tools;

namespace ProtectionUINet.Wrapper
{
    public class ProtectionShortcut : AppShortcut<bool>, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing delegate for PropertyChanged, changed only through the add and remove accessors
        /// below.
        /// </summary>
        private PropertyChangedEventHandler PropertyChanged2;

        private bool _PrimaryEnabled;
        private bool _SecondaryEnabled;

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscription: a snapshot of the handler list is combined with the new
            // handler and stored through CompareExchange only if no other thread changed the field
            // in the meantime; otherwise the loop retries with the value it found.
            add
            {
                PropertyChangedEventHandler Delegate2;
                PropertyChangedEventHandler Currentup2 = this.PropertyChanged2;
                do
                {
                    Delegate2 = Currentup2;
                    PropertyChangedEventHandler Value = (PropertyChangedEventHandler)Delegate.Combine(Delegate2, value);
                    Currentup2 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChanged2, Value, Delegate2);
                }
                while (!object.ReferenceEquals(Currentup2, Delegate2));
            }
            remove
            {
                PropertyChangedEventHandler Delegate2;
                PropertyChangedEventHandler Currentup2 = this.PropertyChanged2;
                do
                {
                    Delegate2 = Currentup2;
                    PropertyChangedEventHandler Value = (PropertyChangedEventHandler)Delegate.Remove(Delegate2, value);
                    Currentup2 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChanged2, Value, Delegate2);
                }
                while (!object.ReferenceEquals(Currentup2, Delegate2));
            }
        }

        /// <summary>
        /// When an Enabled flag is false, SetNewShortcut will not assign to that slot or take its
        /// key away, and Load keeps its default; setting either flag raises no change notification.
        /// </summary>
        public bool SecondaryEnabled
        {
            get { return _SecondaryEnabled; }
            set { _SecondaryEnabled = value; }
        }

        public bool PrimaryEnabled
        {
            get { return _PrimaryEnabled; }
            set { _PrimaryEnabled = value; }
        }

        /// <summary>
        /// Every other constructor chains to this one, which passes true to the base together with
        /// the keys and the method name.
        /// </summary>
        public ProtectionShortcut(ShortcutKey Primary, ShortcutKey Secondary, string Method, bool PrimaryEnabled, bool SecondaryEnabled)
            : base(true, Primary, Secondary, Method)
        {
            this.PrimaryEnabled = PrimaryEnabled;
            this.SecondaryEnabled = SecondaryEnabled;
        }

        public ProtectionShortcut(ShortcutKey Primary, ShortcutKey Secondary, string Method)
            : this(Primary, Secondary, Method, true, true)
        {
        }

        /// <summary>
        /// The secondary key starts empty but stays enabled.
        /// </summary>
        public ProtectionShortcut(ShortcutKey Primary, string Method, bool PrimaryEnabled)
            : this(Primary, ShortcutKey.Empty, Method, PrimaryEnabled, true)
        {
        }

        public ProtectionShortcut(ShortcutKey Primary, string Method)
            : this(Primary, ShortcutKey.Empty, Method, true, true)
        {
        }

        /// <summary>
        /// Builds a keyless shortcut; GetShortCut uses one as a search probe.
        /// </summary>
        public ProtectionShortcut(string Method)
            : this(ShortcutKey.Empty, Method)
        {
        }

        /// <summary>
        /// Equality compares Method only, so List.IndexOf finds an entry by name whatever its keys;
        /// GetHashCode uses the same field.
        /// </summary>
        public override bool Equals(object obj)
        {
            ProtectionShortcut Check = obj as ProtectionShortcut;
            if (Check != null)
            {
                return Check.Method.Equals(Method);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Method.GetHashCode();
        }

        /// <summary>
        /// An empty property name tells WPF bindings that every property of the object may have
        /// changed.
        /// </summary>
        public void OnPropertyChanged()
        {
            if (PropertyChanged2 != null)
                PropertyChanged2(this, new PropertyChangedEventArgs(""));
        }
    }

    public class ProtectionShortcutMgr
    {
        private const string _ArlantisFolder = "Melravan_Artlantis5";
        private const string _ShortcutFilePath = "ShortcutsProtection.txt";
        /// <summary>
        /// Stays empty until something reads ProtectionShortcut or calls Load; GetShortCut and
        /// SetNewShortcut use the field directly, so they find nothing before that.
        /// </summary>
        private static List<ProtectionShortcut> _ProtectionShortcut;
        private static string _UserShortcutFile;

        /// <summary>
        /// Resolved once, for example to %APPDATA%\Melravan_Artlantis5\ShortcutsProtection.txt.
        /// </summary>
        private static string UserShortcutFile
        {
            get
            {
                if (_UserShortcutFile == null)
                {
                    string App = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    _UserShortcutFile = Path.Combine(App, string.Format("{0}\\{1}", _ArlantisFolder, _ShortcutFilePath));
                }
                return _UserShortcutFile;
            }
        }

        /// <summary>
        /// Loads lazily; UseDefault always adds nine entries, so Load runs again only if the list
        /// has been emptied.
        /// </summary>
        public static List<ProtectionShortcut> ProtectionShortcut
        {
            get
            {
                if (_ProtectionShortcut.Count == 0)
                    Load();
                return _ProtectionShortcut;
            }
        }

        static ProtectionShortcutMgr()
        {
            _UserShortcutFile = null;
            _ProtectionShortcut = new List<ProtectionShortcut>();
        }

        /// <summary>
        /// Returns false when Method is unknown, the requested slot is disabled, or another
        /// shortcut in the same group holds the key in a disabled slot; otherwise it assigns the
        /// key and returns true. Changes stay in memory until Save is called.
        /// </summary>
        public static bool SetNewShortcut(string Method, ShortcutKey NewShortcut, bool IsPrimary)
        {
            ProtectionShortcut Shortcut = GetShortCut(Method);
            if (Shortcut == null)
                return false;

            if (IsPrimary)
            {
                if (!Shortcut.PrimaryEnabled)
                {
                    return false;
                }
            }
            else
            {
                if (!Shortcut.SecondaryEnabled)
                {
                    return false;
                }
            }

            // An empty key cannot clash, so clearing a slot skips both passes below.
            if (NewShortcut != ShortcutKey.Empty)
            {
                // The check pass runs first, so a refusal leaves every shortcut unchanged.
                foreach (ProtectionShortcut Sc2 in _ProtectionShortcut)
                {
                    if (Sc2 != Shortcut && Sc2.Group == Shortcut.Group)
                    {
                        if (Sc2.Primary.Equals(NewShortcut))
                            if (!Sc2.PrimaryEnabled)
                                return false;

                        if (Sc2.Secondary.Equals(NewShortcut))
                            if (!Sc2.SecondaryEnabled)
                                return false;
                    }
                }

                // This pass includes the target itself, so setting its primary to the key its
                // secondary holds clears the secondary. For example, giving Refresh the primary F1
                // clears Help's default F1 when both share a group.
                foreach (ProtectionShortcut Sc2 in _ProtectionShortcut)
                {
                    if (Sc2.Group == Shortcut.Group)
                    {
                        if (Sc2.Primary.Equals(NewShortcut))
                        {
                            Sc2.Primary = ShortcutKey.Empty;
                            Sc2.OnPropertyChanged();
                        }

                        if (Sc2.Secondary.Equals(NewShortcut))
                        {
                            Sc2.Secondary = ShortcutKey.Empty;
                            Sc2.OnPropertyChanged();
                        }
                    }
                }
            }

            if (IsPrimary)
                Shortcut.Primary = NewShortcut;
            else
                Shortcut.Secondary = NewShortcut;

            Shortcut.OnPropertyChanged();

            return true;
        }

        /// <summary>
        /// Replaces the whole list with nine defaults, each with an empty secondary and both slots
        /// enabled.
        /// </summary>
        public static void UseDefault()
        {
            _ProtectionShortcut.Clear();

            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.F4, System.Windows.Input.ModifierKeys.Alt), "Quit"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.F1), "Help"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.F2), "Rename"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.F3), "WindowImages"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.F4), "Properties"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.Space), "PlayPause"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.S), "Stop"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.R), "Refresh"));
            _ProtectionShortcut.Add(new ProtectionShortcut(new ShortcutKey(System.Windows.Input.Key.Delete), "Delete"));
        }

        /// <summary>
        /// Starts from the defaults, so methods missing from the file or unknown names keep their
        /// default keys. Splitting on both '\r' and '\n' leaves empty pieces between CRLF pairs;
        /// these have one field and are skipped, like any line without exactly three ';'-separated
        /// fields.
        /// </summary>
        public static void Load()
        {
            UseDefault();

            if (!string.IsNullOrEmpty(UserShortcutFile) && File.Exists(UserShortcutFile))
            {
                string Text = File.ReadAllText(UserShortcutFile);
                string[] Lines = Text.Split('\r', '\n');
                foreach (string Line in Lines)
                {
                    string[] OneShortcut = Line.Split(';');
                    if (OneShortcut.Length == 3)
                    {
                        string Method = OneShortcut[0].Trim();
                        string Primary = OneShortcut[1].Trim();
                        string Secondary = OneShortcut[2].Trim();

                        ProtectionShortcut Found = GetShortCut(Method);

                        if (Found != null)
                        {
                            if (Found.PrimaryEnabled)
                                Found.Primary = new ShortcutKey(Primary);

                            if (Found.SecondaryEnabled)
                                Found.Secondary = new ShortcutKey(Secondary);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each line is method;primary;secondary, with each key written as its Key and ModifierKeys
        /// integers joined by '|'. Every line is prefixed with "\r\n", and Substring(2) drops the
        /// leading pair.
        /// </summary>
        public static void Save()
        {
            if (!string.IsNullOrEmpty(UserShortcutFile))
            {
                string Text = string.Empty;
                foreach (ProtectionShortcut Shortcut in _ProtectionShortcut)
                {
                    string Line = string.Empty;

                    string S1 = string.Format("{0}|{1}", (int)Shortcut.Primary.Key, (int)Shortcut.Primary.Modifiers);
                    string S2 = string.Format("{0}|{1}", (int)Shortcut.Secondary.Key, (int)Shortcut.Secondary.Modifiers);

                    Line = string.Format("{0};{1};{2}", Shortcut.Method, S1, S2);

                    Text = string.Format("{0}\r\n{1}", Text, Line);
                }
                Text = Text.Substring(2);

                // The Melravan_Artlantis5 folder must already exist, because WriteAllText does not
                // create it.
                File.WriteAllText(UserShortcutFile, Text);
            }
        }

        /// <summary>
        /// Searches with a keyless probe; since Equals compares only Method, using case-sensitive
        /// string comparison, the result is the stored entry with that name or null.
        /// </summary>
        public static ProtectionShortcut GetShortCut(string Method)
        {
            int Index = _ProtectionShortcut.IndexOf(new ProtectionShortcut(Method));
            if (Index < 0)
                return null;
            return _ProtectionShortcut[Index];
        }
    }
}
