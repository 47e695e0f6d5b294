/*
 * Reads and writes the application's settings under the current user's registry hive. Init must
 * run first: it opens the version 7 key under the vendor key, picks its studio or render subkey,
 * and keeps that subkey's Preferences and Dockings subkeys. It also finds the newest older version
 * key, which serves for copying settings forward and for reading the recent file list. The getters
 * and setters then work through those RegEditTools handles and check them for null. Most of them
 * swallow exceptions, and a getter returns a fixed default when the handle, the value or the cast
 * fails. Window settings live under value names built from a per-window prefix.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

using Microsoft.Win32;

using WindowsStyle.Tools;
using WCTools;
using Convert = System.Convert;

namespace AlhenaUINet.Wrapper {
    public partial class PreferencesManager : WIConfig {
        #region Var

        #region Private
        #region Const
        private const string _MelravanKey = @"Software\Melravan";
        private const string _MelravanStudioKey = @"ArtlantisStudio";
        private const string _MelravanRenderKey = @"ArtlantisR";
        private const string _Artlantis7Key = @"Artlantis7";
        private const string _Artlantis6Key = @"Artlantis6";
        private const string _Artlantis5Key = @"Artlantis5";
        private const string _Artlantis41Key = @"Artlantis41";
        private const string _Artlantis4Key = @"Artlantis4";
        private const string _Artlantis3Key = @"Artlantis3";
        private const string _PreferencesKey = @"Preferences";
        private const string _DockingsKey = @"Dockings";
        private const string _RecentFileListKey = @"Recent File List";
        #endregion

        #region RegEditTools
        /// <summary>
        /// Version 7 studio or render subkey chosen by Init; it stays null when Init stopped before
        /// choosing it or was never run.
        /// </summary>
        private RegEditTools _Artlantis;
        /// <summary>
        /// Studio or render subkey of the newest older version found by Init; it stays null when no
        /// older version key exists, and then CopyPreviousPreferences does nothing.
        /// </summary>
        private RegEditTools _LastArtlantis;
        /// <summary>
        /// Recent File List subkey of the older version, not of the current one; GetRecentFiles
        /// returns null while this is unset.
        /// </summary>
        private RegEditTools _RecentFiles;
        /// <summary>
        /// Preferences subkey of _Artlantis, holding language, colors, paths and feature flags.
        /// </summary>
        private RegEditTools _Preferences;
        /// <summary>
        /// Dockings subkey of _Artlantis, holding window geometry and panel state.
        /// </summary>
        private RegEditTools _Dockings;
        #endregion
        #endregion

        #region Public
        #region Property
        /// <summary>
        /// Keeps the argument given to Init; null there is treated like true when the subkey is
        /// chosen.
        /// </summary>
        private bool? _IsStudio = null;
        public bool? IsStudio {
            get { return _IsStudio; }
            set { _IsStudio = value; }
        }
        #endregion
        #endregion

        #endregion
        #region Public methods

        #region Init
        /// <summary>
        /// Returns false when the version 7 key, or both its studio and render subkeys, cannot be
        /// opened. The Preferences and Dockings handles are stored without a null check, and each
        /// accessor checks them itself.
        /// </summary>
        public bool Init(bool? IsStudio) {
            try {
                this.IsStudio = IsStudio;

                RegEditTools Melravan = new RegEditTools(RegistryHive.CurrentUser, _MelravanKey);
                if (Melravan == null) return false;

                RegEditTools Artlantis7 = Melravan.OpenKey(_Artlantis7Key);
                if (Artlantis7 == null) return false;

                // The preferred subkey is tried first and the other one is the fallback: true or
                // null tries _MelravanStudioKey then _MelravanRenderKey, and false tries them in
                // the reverse order.
                if (IsStudio == true || IsStudio == null) {
                    _Artlantis = Artlantis7.OpenKey(_MelravanStudioKey);
                    if (_Artlantis == null)
                        _Artlantis = Artlantis7.OpenKey(_MelravanRenderKey);
                } else {
                    _Artlantis = Artlantis7.OpenKey(_MelravanRenderKey);
                    if (_Artlantis == null)
                        _Artlantis = Artlantis7.OpenKey(_MelravanStudioKey);
                }
                if (_Artlantis == null) return false;

                // OpenKey results are kept as they come; if a subkey gives null, every accessor
                // using that handle falls back to its default or returns false.
                _Preferences = _Artlantis.OpenKey(_PreferencesKey);
                _Dockings = _Artlantis.OpenKey(_DockingsKey);

                // Older versions are tested newest first (6, 5, 41, 4, then 3), and only the first
                // key present is used, even when it has neither subkey below.
                RegEditTools LastArtlantis = null;
                if (Melravan.KeyExist(_Artlantis6Key))
                    LastArtlantis = Melravan.OpenKey(_Artlantis6Key);
                else if (Melravan.KeyExist(_Artlantis5Key))
                    LastArtlantis = Melravan.OpenKey(_Artlantis5Key);
                else if (Melravan.KeyExist(_Artlantis41Key))
                    LastArtlantis = Melravan.OpenKey(_Artlantis41Key);
                else if (Melravan.KeyExist(_Artlantis4Key))
                    LastArtlantis = Melravan.OpenKey(_Artlantis4Key);
                else if (Melravan.KeyExist(_Artlantis3Key))
                    LastArtlantis = Melravan.OpenKey(_Artlantis3Key);
                if (LastArtlantis != null) {
                    // At this step the studio subkey is preferred over the render one whatever
                    // IsStudio holds.
                    if (LastArtlantis.KeyExist(_MelravanStudioKey))
                        _LastArtlantis = LastArtlantis.OpenKey(_MelravanStudioKey);
                    else if (LastArtlantis.KeyExist(_MelravanRenderKey))
                        _LastArtlantis = LastArtlantis.OpenKey(_MelravanRenderKey);

                    // The recent file list is opened only when that subkey exists, so _RecentFiles
                    // can stay null even when an older version was found.
                    if (_LastArtlantis != null)
                        if (_LastArtlantis.KeyExist(_RecentFileListKey))
                            _RecentFiles = _LastArtlantis.OpenKey(_RecentFileListKey);
                }
            } catch (Exception ex) {
                // An exception ends setup at the step that threw; handles set before that step
                // keep their values and later ones stay null.
                string sExceptions = "Error :\n";
                Exception exception = ex;
                for (; exception != null; exception = exception.InnerException)
                    sExceptions = string.Format("{0}{1}:{2}\n\n", sExceptions, exception.Source, exception.Message);
                sExceptions = string.Format("{0}\n\nStackTrace :\n{1}", sExceptions, ex.StackTrace);
            }

            return true;
        }

        /// <summary>
        /// Copies the older version's Preferences values into the current Preferences key, then
        /// converts values that older versions stored as bytes into strings. It needs Init to have
        /// set both _LastArtlantis and _Preferences.
        /// </summary>
        public void CopyPreviousPreferences() {
            if (_LastArtlantis == null) return;
            RegEditTools Preferences = _LastArtlantis.OpenKey(_PreferencesKey);
            Preferences.CopyTo(_Preferences);

            // Each RemoveValue deletes a marker value written by an older version. Evaluation
            // stops at the first call that reports true, and then the five named values are
            // rewritten as strings.
            if (_Preferences.RemoveValue("Artlantis3PrefsPresent") ||
                _Preferences.RemoveValue("Artlantis4PrefsPresent") ||
                _Preferences.RemoveValue("Artlantis41PrefsPresent") ||
                _Preferences.RemoveValue("Artlantis5PrefsPresent")) {
                    ConvertOldStringToNewString("LocationTown");
                    ConvertOldStringToNewString("RenderToPath");
                    ConvertOldStringToNewString("FileType");
                    ConvertOldStringToNewString("LastFolderPath");
                    ConvertOldStringToNewString("MediaFolderPath");
            }

            // Dockings are copied only when the older key's location contains _Artlantis5Key, so
            // window layouts from the other older versions are not carried over.
            if (_LastArtlantis.Location.Contains(_Artlantis5Key)) {
                RegEditTools Dockings = _LastArtlantis.OpenKey(_DockingsKey);
                Dockings.CopyTo(_Dockings);
            }
        }

        /// <summary>
        /// Reads a Preferences value stored as raw bytes, decodes it as UTF-16 and cuts it at the
        /// first NUL, then writes it back under the same name as a string. For example, bytes 43 00
        /// 3A 00 00 00 decode to "C:" plus a NUL and are stored as "C:". Values that are missing or
        /// are not byte arrays are left untouched.
        /// </summary>
        void ConvertOldStringToNewString(string key) {
            bool findValue = false;
            var v = GetValueKey(key, ref findValue);
            if (findValue && v != null) {
                string s = Encoding.Unicode.GetString(v);
                int end = s.IndexOf('\0');
                if (end >= 0)
                    s = s.Remove(end);
                SetStringValueKey(key, s);
            }
        }
        #endregion

        #region Langue
        /// <summary>
        /// Returns the stored Language value. When none is stored it saves the current UI culture's
        /// two-letter code, such as "fr", yet this call still returns "en" and only later calls
        /// return the saved code. Without a Preferences key it returns "en" and saves nothing.
        /// </summary>
        public string GetLang() {
            if (_Preferences != null) {
                bool findValue = false;
                object value = _Preferences.GetValue("Language", out findValue);
                if (findValue)
                    return value.ToString();
                SetLang(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            }
            return "en";
        }
        /// <summary>
        /// Writes only when Preferences is open, and reports nothing back to the caller.
        /// </summary>
        public void SetLang(string Lang) {
            if (_Preferences != null)
                _Preferences.SetValue("Language", Lang);
        }
        #endregion

        #region CustomColors
        /// <summary>
        /// Unpacks the CustomColors byte array into ints at four bytes per entry in machine byte
        /// order, so 64 stored bytes give 16 colors.
        /// </summary>
        public int[] GetCustomColors() {
            if (_Preferences != null) {
                bool findValue = false;
                byte[] aColor = GetValueKey("CustomColors", ref findValue);

                if (findValue) {
                    int[] iColor = new int[aColor.Length/4];
                    Buffer.BlockCopy(aColor, 0, iColor, 0, aColor.Length);

                    return iColor;
                }
            }

            // When nothing is stored, 16 entries of 0x00FFFFFF are returned; if Preferences is
            // open they are also saved, so the next call reads them from the registry.
            int[] ResetColor = new int[16];
            for (int index = 0; index < 16; index++)
                ResetColor[index] = 0x00FFFFFF;
            if (_Preferences != null)
                SetCustomColors(ResetColor);

            return ResetColor;
        }
        /// <summary>
        /// Packs each int into four bytes in machine byte order; on a little-endian machine
        /// 0x00FFFFFF becomes FF FF FF 00, the layout GetCustomColors unpacks.
        /// </summary>
        public void SetCustomColors(int[] CustomColors) {
            if (_Preferences != null) {
                byte[] bCustomColors = new byte[CustomColors.Length * 4];
                Buffer.BlockCopy(CustomColors, 0, bCustomColors, 0, bCustomColors.Length);
                SetValueKey("CustomColors", bCustomColors);
            }
        }
        #endregion

        #region Preferences Wrapper
        /// <summary>
        /// Returns the value only when it is a byte array and null otherwise, while Exist still
        /// reports whether the name was found. Because Exist is ref, it keeps the caller's value
        /// when Preferences is not open.
        /// </summary>
        public byte[] GetValueKey(string Key, ref bool Exist) {
            if (_Preferences != null) {
                object value = _Preferences.GetValue(Key, out Exist);
                if (value is byte[])
                    return (byte[])value;
            }
            return null;
        }

        /// <summary>
        /// Passes on the result of RegEditTools.SetValue, or returns false when Preferences is not
        /// open.
        /// </summary>
        public bool SetValueKey(string Key, byte[] Value) {
            if (_Preferences != null)
                return _Preferences.SetValue(Key, Value);
            return false;
        }

        /// <summary>
        /// Any stored type is turned into text with ToString; returns null when the value is
        /// missing or Preferences is not open.
        /// </summary>
        public string GetStringValueKey(string Key, ref bool Exist) {
            if (_Preferences != null) {
                object value = _Preferences.GetValue(Key, out Exist);
                if (Exist)
                    return value.ToString();
            }
            return null;
        }

        public bool SetStringValueKey(string Key, string Value) {
            if (_Preferences != null)
                return _Preferences.SetValue(Key, Value);
            return false;
        }
        #endregion

        #region RecentFiles Wrapper
        /// <summary>
        /// Returns every name and value of the older version's recent file list, or null when Init
        /// found no such list.
        /// </summary>
        public Dictionary<string, object> GetRecentFiles() {
            if (_RecentFiles != null)
                return _RecentFiles.GetAllValues();
            return null;
        }
        #endregion

        #region Dockings Wrapper
        #region WindowPosition
        /// <summary>
        /// Reads prefix + "X" and prefix + "Y" from Dockings, for example "MainX" and "MainY" for
        /// the main window. A coordinate that is not found stays -1. A stored value that is not an
        /// int throws inside the try, and the point is returned with whatever was read before that.
        /// </summary>
        public Point GetWindowPosition(AppManager.WEWindowType WindowType) {
            Point windowPosition = new Point(-1, -1);
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue(string.Format("{0}X", pref), out findValue);
                    if (findValue)
                        windowPosition.X = (int)value;
                    value = _Dockings.GetValue(string.Format("{0}Y", pref), out findValue);
                    if (findValue)
                        windowPosition.Y = (int)value;
                }
            } catch {
            }
            return windowPosition;
        }

        /// <summary>
        /// Coordinates are cast to int, so 120.7 is stored as 120; returns false for a window type
        /// without a prefix or when Dockings is not open.
        /// </summary>
        public bool SetWindowPosition(AppManager.WEWindowType WindowType, Point Position) {
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    _Dockings.SetValue(string.Format("{0}X", pref), (int)Position.X);
                    _Dockings.SetValue(string.Format("{0}Y", pref), (int)Position.Y);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region WindowSize
        /// <summary>
        /// Same scheme as the position, with Width and Height suffixes; a dimension that is not
        /// found stays 0.
        /// </summary>
        public Size GetWindowSize(AppManager.WEWindowType WindowType) {
            Size windowSize = new Size(0, 0);
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue(string.Format("{0}Width", pref), out findValue);
                    if (findValue)
                        windowSize.Width = (int)value;
                    value = _Dockings.GetValue(string.Format("{0}Height", pref), out findValue);
                    if (findValue)
                        windowSize.Height = (int)value;
                }
            } catch {
            }
            return windowSize;
        }

        public bool SetWindowSize(AppManager.WEWindowType WindowType, Size Size) {
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    _Dockings.SetValue(string.Format("{0}Width", pref), (int)Size.Width);
                    _Dockings.SetValue(string.Format("{0}Height", pref), (int)Size.Height);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region WindowMaximized
        /// <summary>
        /// IsMaxi is stored as an int and any non-zero value reads as true; a missing value, an
        /// unknown window type or a failed cast reads as false.
        /// </summary>
        public bool GetWindowMaximized(AppManager.WEWindowType WindowType) {
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue(string.Format("{0}IsMaxi", pref), out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Stores true as 1 and false as 0, the form GetWindowMaximized reads back.
        /// </summary>
        public bool SetWindowMaximized(AppManager.WEWindowType WindowType, bool IsMaximized) {
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    _Dockings.SetValue(string.Format("{0}IsMaxi", pref), Convert.ToInt32(IsMaximized));
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region WindowOpen
        /// <summary>
        /// Uses the same int encoding as the maximized flag, under the IsOpen suffix.
        /// </summary>
        public bool SetWindowOpen(AppManager.WEWindowType WindowType, bool IsOpen) {
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    _Dockings.SetValue(string.Format("{0}IsOpen", pref), Convert.ToInt32(IsOpen));
                    return true;
                }
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Reads IsOpen under the same rules as GetWindowMaximized, so a window with no stored
        /// state reads as closed.
        /// </summary>
        public bool GetWindowOpen(AppManager.WEWindowType WindowType) {
            try {
                string pref = GetWindowPrefix(WindowType);
                if (!String.IsNullOrEmpty(pref) && _Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue(string.Format("{0}IsOpen", pref), out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region WindowPrefix
        /// <summary>
        /// Maps a window type to the name prefix of its Dockings values: Store, View2D, PostCard,
        /// Switch and Main have prefixes. Any other type gets an empty string, which makes each
        /// window getter return its default and each setter return false.
        /// </summary>
        private string GetWindowPrefix(AppManager.WEWindowType WindowType) {
            switch (WindowType) {
                case AppManager.WEWindowType.Store: return "Store";
                case AppManager.WEWindowType.View2D: return "2D";
                case AppManager.WEWindowType.PostCard: return "PCard";
                case AppManager.WEWindowType.Switch: return "Cata";
                case AppManager.WEWindowType.Main: return "Main";
                default: return string.Empty;
            }
        }
        #endregion

        #region PreviewCenter
        /// <summary>
        /// Reads PreviewCenter and clamps it to 0..100, so a stored 130 reads as 100 and -5 as 0.
        /// Returns 50 when the value is missing, cannot be converted, or Dockings is not open.
        /// </summary>
        public double GetPreviewCenter() {
            try {
                if (_Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue("PreviewCenter", out findValue);
                    if (findValue) {
                        double C = Convert.ToDouble(value);
                        if (C > 100) C = 100;
                        if (C < 0) C = 0;

                        return C;
                    }
                }
            } catch {
            }
            return 50;
        }

        /// <summary>
        /// Clamps to the same 0..100 range before storing, so values written here already lie in
        /// the range GetPreviewCenter accepts.
        /// </summary>
        public bool SetPreviewCenter(double PreviewCenter) {
            try {
                if (_Dockings != null) {
                    if (PreviewCenter > 100) PreviewCenter = 100;
                    if (PreviewCenter < 0) PreviewCenter = 0;

                    _Dockings.SetValue("PreviewCenter", PreviewCenter);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region Catalog
        /// <summary>
        /// A missing value reads as expanded: both left panel flags default to true, while the
        /// bottom flag defaults to false.
        /// </summary>
        public bool GetLeftCatalogExpand() {
            try {
                if (_Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue("LeftCatalogExpand", out findValue);
                    if (findValue) {
                        return Convert.ToBoolean((int)value);
                    }
                }
            } catch {
            }
            return true;
        }

        public bool SetLeftCatalogExpand(bool IsExpand) {
            try {
                if (_Dockings != null) {
                    _Dockings.SetValue("LeftCatalogExpand", Convert.ToInt32(IsExpand));
                    return true;
                }
            } catch {
            }
            return false;
        }

        public bool GetLeftExpand() {
            try {
                if (_Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue("LeftExpand", out findValue);
                    if (findValue) {
                        return Convert.ToBoolean((int)value);
                    }
                }
            } catch {
            }
            return true;
        }

        public bool SetLeftExpand(bool IsExpand) {
            try {
                if (_Dockings != null) {
                    _Dockings.SetValue("LeftExpand", Convert.ToInt32(IsExpand));
                    return true;
                }
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Defaults to false, so with nothing stored the bottom panel reads as not expanded.
        /// </summary>
        public bool GetBottomExpand() {
            try {
                if (_Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue("BottomExpand", out findValue);
                    if (findValue) {
                        return Convert.ToBoolean((int)value);
                    }
                }
            } catch {
            }
            return false;
        }

        public bool SetBottomExpand(bool IsExpand) {
            try {
                if (_Dockings != null) {
                    _Dockings.SetValue("BottomExpand", Convert.ToInt32(IsExpand));
                    return true;
                }
            } catch {
            }
            return false;
        }

        /// <summary>
        /// 0 is returned both for a stored zero and for a missing or unreadable value.
        /// </summary>
        public double GetLeftSize() {
            try {
                if (_Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue("LeftSize", out findValue);
                    if (findValue) {
                        return Convert.ToDouble(value);
                    }
                }
            } catch {
            }
            return 0;
        }

        /// <summary>
        /// Stored as given, with no range check, unlike the preview center.
        /// </summary>
        public bool SetLeftSize(double ExpandSize) {
            try {
                if (_Dockings != null) {
                    _Dockings.SetValue("LeftSize", ExpandSize);
                    return true;
                }
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Follows the same rules as GetLeftSize, under the BottomSize name.
        /// </summary>
        public double GetBottomSize() {
            try {
                if (_Dockings != null) {
                    bool findValue = false;
                    object value = _Dockings.GetValue("BottomSize", out findValue);
                    if (findValue) {
                        return Convert.ToDouble(value);
                    }
                }
            } catch {
            }
            return 0;
        }

        public bool SetBottomSize(double ExpandSize) {
            try {
                if (_Dockings != null) {
                    _Dockings.SetValue("BottomSize", ExpandSize);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion
        #endregion

        #region Preferences Wrapper

        #region PostCards
        /// <summary>
        /// Returns an empty string, not null, when no path is stored.
        /// </summary>
        public string GetPostcardsPath() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("PostcardsPath", out findValue);
                    if (findValue) {
                        return value.ToString();
                    }
                }
            } catch {
            }
            return string.Empty;
        }

        public bool SetPostcardsPath(string Path) {
            try {
                if (_Preferences != null) {
                    _Preferences.SetValue("PostcardsPath", Path);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region RSS
        /// <summary>
        /// Returns -1 when no index is stored or the stored value is not an int.
        /// </summary>
        public int GetLastReadRSSIndex() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("LastReadRSSIndex", out findValue);
                    if (findValue)
                        return (int)value;
                }
            } catch {
            }
            return -1;
        }

        public bool SetLastReadRSSIndex(int RssIndex) {
            try {
                if (_Preferences != null) {
                    _Preferences.SetValue("LastReadRSSIndex", RssIndex);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region IEEmulation
        /// <summary>
        /// Returns -1 when no version is stored; the value must have been stored as an int for the
        /// cast to succeed.
        /// </summary>
        public int GetIEVersion() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("IEVersion", out findValue);
                    if (findValue)
                        return (int)value;
                }
            } catch {
            }
            return -1;
        }

        public bool SetIEVersion(int IEVersion) {
            try {
                if (_Preferences != null) {
                    _Preferences.SetValue("IEVersion", IEVersion);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region Presentation
        /// <summary>
        /// Returns 0 when no duration is stored.
        /// </summary>
        public int GetDocumentDuration() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("DocumentDuration", out findValue);
                    if (findValue)
                        return (int)value;
                }
            } catch {
            }
            return 0;
        }

        public bool SetDocumentDuration(int Duration) {
            try {
                if (_Preferences != null) {
                    _Preferences.SetValue("DocumentDuration", Duration);
                    return true;
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region Store Metrics
        /// <summary>
        /// Reads Collector.UUID from the vendor root key, which is opened anew on each call. It
        /// therefore depends on none of the handles set by Init, and it returns null when the value
        /// is missing.
        /// </summary>
        public string GetInstallationUUID() {
            RegEditTools Melravan = new RegEditTools(RegistryHive.CurrentUser, _MelravanKey);
            if (Melravan == null) return null;

            bool findValue = false;
            object value = Melravan.GetValue("Collector.UUID", out findValue);
            if (findValue)
                return value.ToString();
            return null;
        }
        #endregion

        #region Debug
        /// <summary>
        /// This flag and the internal flags below are stored as ints, with non-zero meaning true;
        /// each returns its own default when the value is missing or cannot be cast.
        /// </summary>
        internal bool GetUseDebug() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("UseDebug", out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region BaseURL
        /// <summary>
        /// Reads the StoreURL value; an empty string stands for a value that is not stored.
        /// </summary>
        internal string GetBaseURL() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("StoreURL", out findValue);
                    if (findValue)
                        return value.ToString();
                }
            } catch {
            }
            return string.Empty;
        }
        #endregion

        #region IEEmulation
        internal bool GetForceIEVersion() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("ForceIEVersion", out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region Communication
        internal bool GetUseJSError() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("UseJSError", out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region JSMethod
        /// <summary>
        /// Returns an empty string when JSMethod is not stored.
        /// </summary>
        internal string GetJSMethod() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("JSMethod", out findValue);
                    if (findValue)
                        return value.ToString();
                }
            } catch {
            }
            return string.Empty;
        }
        #endregion

        #region IFrame
        internal bool GetUseIFrame() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("UseIFrame", out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return false;
        }
        #endregion

        #region Protocol
        /// <summary>
        /// Unlike the other internal flags, a missing UseProtocol value reads as true.
        /// </summary>
        internal bool GetUseProtocol() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("UseProtocol", out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return true;
        }
        #endregion
        #region SendData
        /// <summary>
        /// A missing PostSendData value also reads as true.
        /// </summary>
        internal bool GetPostSendData() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("PostSendData", out findValue);
                    if (findValue)
                        return Convert.ToBoolean((int)value);
                }
            } catch {
            }
            return true;
        }
        #endregion
        #endregion

        #endregion
    }
}
