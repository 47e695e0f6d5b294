/*
 * Defines keyboard shortcuts, each tied to a method name and a group with a primary and a
 * secondary key, and a static manager that holds one shared list of them. UseDefault fills that
 * list, and Load then overlays per-user lines from a semicolon-separated text file under the
 * roaming application data folder. Save writes the whole list back to that file. Lookups go
 * through GetShortCut, which relies on equality by method name alone. SetNewShortcut reassigns a
 * key, clears that key from other entries in the same group, and refuses slots that are locked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using WindowsStyle.Tools;
using System.IO;
using System.Windows;
using AlhenaUINet.Wrapper;
using Microsoft.Win32;
using System.Windows.Controls;
using Renderer;

namespace AlhenaUINet.Wrapper
{
    #region ArtlantisShortcut
    /// <summary>
    /// Adds to the base shortcut two flags that say whether the primary and secondary keys may be
    /// changed; the manager reads them in SetNewShortcut and Load, and equality and hashing use
    /// only Method.
    /// </summary>
    public class ArtlantisShortcut : AppShortcut<ArtlantisShortcutType>, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _PrimaryEnabled;
        private bool _SecondaryEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool SecondaryEnabled
        {
            get { return _SecondaryEnabled; }
            set { this._SecondaryEnabled = value; }
        }

        /// <summary>
        /// When false, SetNewShortcut refuses to change the primary key, Load keeps the default
        /// primary key, and no other entry in the same group may take that key.
        /// </summary>
        public bool PrimaryEnabled
        {
            get { return _PrimaryEnabled; }
            set { this._PrimaryEnabled = value; }
        }

        #region constructors

        public ArtlantisShortcut(ArtlantisShortcutType Group, ShortcutKey Primary, ShortcutKey Secondary, string Method, bool PrimaryEnabled, bool SecondaryEnabled)
            : base(Group, Primary, Secondary, Method)
        {
            this.PrimaryEnabled = PrimaryEnabled;
            this.SecondaryEnabled = SecondaryEnabled;
        }

        /// <summary>
        /// Both slots are editable.
        /// </summary>
        public ArtlantisShortcut(ArtlantisShortcutType Group, ShortcutKey Primary, ShortcutKey Secondary, string Method)
            : this(Group, Primary, Secondary, Method, true, true)
        { }

        /// <summary>
        /// Has no secondary key; the secondary slot stays editable while the primary slot follows
        /// the flag.
        /// </summary>
        public ArtlantisShortcut(ArtlantisShortcutType Group, ShortcutKey Primary, string Method, bool PrimaryEnabled)
            : this(Group, Primary, ShortcutKey.Empty, Method, PrimaryEnabled, true)
        { }

        public ArtlantisShortcut(ArtlantisShortcutType Group, ShortcutKey Primary, string Method)
            : this(Group, Primary, ShortcutKey.Empty, Method, true, true)
        { }

        /// <summary>
        /// Used by GetShortCut as a lookup probe; only Method matters to Equals, so the General
        /// group and empty keys given here do not affect the match.
        /// </summary>
        public ArtlantisShortcut(string Method)
            : this(ArtlantisShortcutType.General, ShortcutKey.Empty, Method)
        { }

        #endregion constructors

        #region public methodes

        /// <summary>
        /// Two shortcuts are equal when their Method strings match exactly (ordinal,
        /// case-sensitive), whatever their group or keys; List.IndexOf in GetShortCut depends on
        /// this.
        /// </summary>
        public override bool Equals(object obj)
        {
            ArtlantisShortcut s = obj as ArtlantisShortcut;
            return s != null && s.Method.Equals(this.Method);
        }

        /// <summary>
        /// Hashes the same field Equals compares, so equal shortcuts always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Method.GetHashCode();
        }

        #endregion public methodes

        #region INotifyPropertyChanged Members

        /// <summary>
        /// An empty property name tells WPF bindings that every property changed, so one call
        /// refreshes both keys and both flags after the manager edits Primary or Secondary.
        /// </summary>
        public void OnPropertyChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(""));
            }
        }

        #endregion
    }
    #endregion ArtlantisShortcut

    #region ArtlantisShortcutMgr
    /// <summary>
    /// All state is static, so every caller shares one list of shortcuts and one cached file path.
    /// </summary>
    public class ArtlantisShortcutMgr
    {
        private const string _ArlantisFolder = "Melravan_Artlantis7";
        private const string _ShortcutFilePath = "Shortcuts.txt";
        /// <summary>
        /// The shared list; UseDefault refills it, and Load and SetNewShortcut edit its entries in
        /// place.
        /// </summary>
        private static List<ArtlantisShortcut> _ArtlantisShortcut;
        /// <summary>
        /// Stays null until the UserShortcutFile getter first builds the path.
        /// </summary>
        private static string _UserShortcutFile = null;

        #region getter/setter

        /// <summary>
        /// Resolved once and cached, e.g.
        /// "&lt;ApplicationData&gt;\Melravan_Artlantis7\Shortcuts.txt".
        /// </summary>
        private static string UserShortcutFile
        {
            get
            {
                if (_UserShortcutFile == null)
                {
                    string appDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    _UserShortcutFile = Path.Combine(appDataFolderPath, string.Format("{0}\\{1}", _ArlantisFolder, _ShortcutFilePath));
                }
                return _UserShortcutFile;
            }
        }

        /// <summary>
        /// The first read finds the list empty and calls Load. UseDefault always adds entries, so
        /// later reads return the same list without reloading. GetShortCut and SetNewShortcut read
        /// the field directly, so before this getter or Load runs they see an empty list and return
        /// null or false.
        /// </summary>
        public static List<ArtlantisShortcut> ArtlantisShortcut
        {
            get
            {
                if (_ArtlantisShortcut.Count == 0)
                    Load();
                return _ArtlantisShortcut;
            }
        }

        #endregion getter/setter

        #region constructors

        static ArtlantisShortcutMgr()
        {
            _UserShortcutFile = null;
            _ArtlantisShortcut = new List<ArtlantisShortcut>();
        }

        #endregion constructors

        #region methods

        //	change a shortcut
        public static bool SetNewShortcut(string Method, ShortcutKey NewShortcut, bool IsPrimary)
        {
            //	get the shortcut affected
            ArtlantisShortcut sc = GetShortCut(Method);
            if (sc == null)
                return false;
            //  check if shortcut is enable
            if (IsPrimary && !sc.PrimaryEnabled)
                return false;
            //  check if shortcut is enable
            if (!IsPrimary && !sc.SecondaryEnabled)
                return false;
            // An empty key is stored without either pass, so clearing a slot never touches other
            // entries.
            if (NewShortcut != ShortcutKey.Empty)
            {
                // Check that the new shortcut doesn't already exist with its field disable
                foreach (ArtlantisShortcut asc in _ArtlantisShortcut)
                {
                    // Reference comparison skips the target itself, whose own slots are handled by
                    // the second pass.
                    if (asc == sc)
                        continue;
                    if (asc.Group == sc.Group)
                    {
                        // A locked slot in the same group that already holds the key blocks the
                        // change, because that slot cannot be emptied to make room. Entries in
                        // other groups are never compared, so General D1 and View2D D1 can
                        // coexist.
                        if (asc.Primary.Equals(NewShortcut) && !asc.PrimaryEnabled)
                            return false;
                        if (asc.Secondary.Equals(NewShortcut) && !asc.SecondaryEnabled)
                            return false;
                    }
                }

                //	apply the new shortcut
                foreach (ArtlantisShortcut asc in _ArtlantisShortcut)
                {
                    // This pass skips nothing, so the target's other slot is emptied too if it
                    // holds the key. For example, giving Transparent's secondary the key T clears
                    // its primary T, and then T is stored as the secondary. Giving Pan's primary
                    // Space clears Navigate's primary.
                    if (asc.Group == sc.Group)
                    {
                        if (asc.Primary.Equals(NewShortcut))
                        {
                            asc.Primary = ShortcutKey.Empty;
                            asc.OnPropertyChanged();
                        }
                        if (asc.Secondary.Equals(NewShortcut))
                        {
                            asc.Secondary = ShortcutKey.Empty;
                            asc.OnPropertyChanged();
                        }
                    }
                }
            }
            // Assigned only after the clearing pass; done earlier, the pass would wipe the new key
            // from the target itself.
            if (IsPrimary)
                sc.Primary = NewShortcut;
            else
                sc.Secondary = NewShortcut;
            sc.OnPropertyChanged();
            return true;
        }

        //	Set a complete default set of shortcuts
        public static void UseDefault()
        {
            // Clearing first lets Load call this again without duplicates; if two entries shared a
            // method name, GetShortCut would only ever find the first one.
            _ArtlantisShortcut.Clear();

            // Entries built with false lock the primary key: Undo, Redo, Quit, Cut, Copy and Paste
            // keep their standard keys, while Cut, Copy and Paste still allow an editable
            // secondary.
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.Z, ModifierKeys.Control), "Undo", false));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.Y, ModifierKeys.Control), "Redo", false));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.X, ModifierKeys.Control), new ShortcutKey(Key.Delete, ModifierKeys.Shift), "Cut", false, true));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.C, ModifierKeys.Control), new ShortcutKey(Key.Insert, ModifierKeys.Control), "Copy", false, true));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.V, ModifierKeys.Control), new ShortcutKey(Key.Insert, ModifierKeys.Shift), "Paste", false, true));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.Delete), "Delete"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F2), "Rename"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.N, ModifierKeys.Control), "New"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.S, ModifierKeys.Control), "Save"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.Q, ModifierKeys.Control), "Close"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F4, ModifierKeys.Alt), "Quit", false));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.O, ModifierKeys.Control), "Open"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D1), "Shaders"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D2), "Objects"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D3), "Lights"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D4), "Heliodons"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D5), "Perspectives"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D6), "Parallele"));
            // These three entries exist only when the engine reports a studio version; otherwise
            // GetShortCut returns null for their names and Load skips their lines.
            if (Engine.Instance.IsStudioVersion())
            {
                _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D7), "Panorama"));
                _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D8), "VRObjects"));
                _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.D9), "Animation"));
            }
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F1), "Help"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F3), "View2D"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F4), "Properties"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F5), "Store"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F6), "Catalogue"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F7), "Postcard"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.F8), "Timeline"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.I, ModifierKeys.Control), "SceneInfo"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.R, ModifierKeys.Control), "Final"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.R, ModifierKeys.Control | ModifierKeys.Shift), "Crop"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.OemComma), "BottomPanel"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.General, new ShortcutKey(Key.Oem1), "LeftPanel"));

            // Preview and View2D reuse keys such as OemPlus, Oem2 and NumPad4; this is allowed
            // because SetNewShortcut only checks for clashes within the same group.
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.X), new ShortcutKey(Key.X, ModifierKeys.Shift), "GoToPan"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.OemPlus, ModifierKeys.Shift), new ShortcutKey(Key.Add), "IncreaseSize"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.OemMinus), new ShortcutKey(Key.Subtract), "DecreaseSize"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.OemPlus), "Fit"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.Oem2), new ShortcutKey(Key.Divide), "Pan"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.D8, ModifierKeys.Shift), new ShortcutKey(Key.Multiply), "Zoom"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.Space), "Navigate"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.T), new ShortcutKey(Key.T, ModifierKeys.Shift), "Transparent"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.R), new ShortcutKey(Key.R, ModifierKeys.Shift), "Reflection"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.NumPad4), "OverlayRotateLeft"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.Preview, new ShortcutKey(Key.NumPad6), "OverlayRotateRight"));

            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.OemPlus, ModifierKeys.Shift), new ShortcutKey(Key.Add), "View2DIncrease"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.OemMinus), new ShortcutKey(Key.Subtract), "View2DDecrease"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.OemPlus), "View2DFit"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.Oem2), new ShortcutKey(Key.Divide), "View2DPan"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.Multiply), new ShortcutKey(Key.D8, ModifierKeys.Shift), "View2DZoom"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.D1), "View2DTop"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.D2), "View2DFront"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.D3), "View2DRight"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.D4), "View2DLeft"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.D5), "View2DBack"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.NumPad4), "View2DOverlayRotateLeft"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.NumPad6), "View2DOverlayRotateRight"));
            _ArtlantisShortcut.Add(new ArtlantisShortcut(ArtlantisShortcutType.View2D, new ShortcutKey(Key.D), "View2DAttachmentPoint"));
        }

        //	Load All Artlantis Shortcut from text file
        public static void Load()
        {
            //  Set Default Artlantis's shortcut
            UseDefault();

            //  Check if User Override Artlantis's Default Shortcut
            if (!string.IsNullOrEmpty(UserShortcutFile) && File.Exists(UserShortcutFile))
            {
                // Each line reads "Method;primary;secondary", the same layout Save writes.
                string data = File.ReadAllText(UserShortcutFile);
                // Splitting on both characters leaves an empty string between each \r and \n;
                // these split into one field and fail the three-field check.
                string[] allData = data.Split(new char[] { '\r', '\n' });
                foreach (string newShortcutData in allData)
                {
                    string[] values = newShortcutData.Split(new char[] { ';' });
                    // Lines with more or fewer than three fields are ignored, e.g. "Undo;62|2".
                    if (values.Length == 3)
                    {
                        string method = values[0].Trim();
                        string primary = values[1].Trim();
                        string secondary = values[2].Trim();

                        // Looks the name up in the list just rebuilt by UseDefault; names not
                        // found there are ignored.
                        var SC = GetShortCut(method);
                        if (SC != null)
                        {
                            // Locked slots keep their default key even when the file lists another
                            // one, so editing the file cannot change them.
                            if (SC.PrimaryEnabled)
                            {
                                SC.Primary = new ShortcutKey(primary);
                            }
                            if (SC.SecondaryEnabled)
                            {
                                SC.Secondary = new ShortcutKey(secondary);
                            }
                        }
                    }
                }
            }
        }

        //	Save All Artlantis Shortcut to text file
        public static void Save()
        {
            // Every entry is written, locked and default ones included, and the whole file is
            // replaced.
            if (!string.IsNullOrEmpty(UserShortcutFile))
            {
                string data = string.Empty;
                foreach (ArtlantisShortcut newShortcut in _ArtlantisShortcut)
                {
                    string line = string.Empty;
                    // Each key is written as the numeric values of its Key and ModifierKeys joined
                    // by '|'; Ctrl+S gives "62|2" because Key.S is 62 and ModifierKeys.Control is
                    // 2.
                    string primary = string.Format("{0}|{1}", (int)newShortcut.Primary.Key, (int)newShortcut.Primary.Modifiers);
                    string secondary = string.Format("{0}|{1}", (int)newShortcut.Secondary.Key, (int)newShortcut.Secondary.Modifiers);

                    line = string.Format("{0};{1};{2}", newShortcut.Method, primary, secondary);
                    // Each line is prefixed with \r\n, so the finished text starts with one extra
                    // separator.
                    data = string.Format("{0}\r\n{1}", data, line);
                }
                // Removes that leading \r\n. The list must not be empty here, since Substring(2)
                // on an empty string throws ArgumentOutOfRangeException.
                data = data.Substring(2);
                // Creates the application data subfolder if it is missing; does nothing if it
                // already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(UserShortcutFile));
                // Replaces any existing file completely rather than merging with it.
                File.WriteAllText(UserShortcutFile, data);
            }
        }

        //	get a shortcut by its method
        public static ArtlantisShortcut GetShortCut(string Method)
        {
            // IndexOf compares through the Equals override, so a throwaway shortcut carrying only
            // the method name finds the first entry with that name, scanning the list linearly.
            int idx = _ArtlantisShortcut.IndexOf(new ArtlantisShortcut(Method));
            return idx < 0 ? null : _ArtlantisShortcut[idx];
        }

        #endregion methods
    }
    #endregion ArtlantisShortcutMgr
}
