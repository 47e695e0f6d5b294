/*
 * Reads and writes per-user settings in the HKEY_CURRENT_USER registry. Init locates the current
 * product key, with its Preferences and Dockings subkeys, plus an older-version key used for
 * migration and its recent-file list. Every accessor checks that its key was opened, so before
 * Init or after a failed lookup they return fixed defaults instead of throwing. Window geometry
 * and panel layout live in Dockings as values named by a window or grid name plus a suffix (X, Y,
 * Width, Height, IsMaxi, Size, Index). Numbers are stored as integers, and Booleans as 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace ProtectionUINet.Wrapper
{
    public class PreferencesManager
    {
        #region Registry Access Keys

        /// <summary>
        /// Path segments below HKEY_CURRENT_USER. The current product key sits under
        /// _Artlantis7Key, while the numbered sibling keys are only searched for a previous
        /// installation.
        /// </summary>
        private const string _MelravanKey = (@"Software\Melravan");
        private const string _MelravanStudioKey = (@"ArtlantisStudio");
        private const string _MelravanRenderKey = (@"ArtlantisR");
        private const string _Artlantis7Key = (@"Artlantis7");
        private const string _Artlantis6Key = (@"Artlantis6");
        private const string _Artlantis5Key = (@"Artlantis5");
        private const string _Artlantis41Key = (@"Artlantis41");
        private const string _Artlantis4Key = (@"Artlantis4");
        private const string _Artlantis3Key = (@"Artlantis3");

        private const string _PreferencesKey = (@"Preferences");
        private const string _DockingsKey = (@"Dockings");
        private const string _RecentFileListKey = @"Recent File List";

        #endregion

        /// <summary>
        /// _Artlantis is the current product key and _LastArtlantis is the previous installation's
        /// key. Either stays null when its registry key is not found.
        /// </summary>
        WindowsStyle.Tools.RegEditTools _Artlantis = null;
        WindowsStyle.Tools.RegEditTools _LastArtlantis = null;
        WindowsStyle.Tools.RegEditTools _RecentFiles = null;
        WindowsStyle.Tools.RegEditTools _Preferences = null;
        WindowsStyle.Tools.RegEditTools _Dockings = null;

        private bool? _IsStudio = null;
        public bool? IsStudio
        {
            get { return _IsStudio; }
            set 
            {                
                _IsStudio = value;
            }
        }

        /// <summary>
        /// IsStudio chooses which product subkey to open first. Returns false when the vendor key,
        /// the _Artlantis7Key subkey or both product subkeys are missing. Preferences, Dockings and
        /// the recent-file list are optional and may remain null.
        /// </summary>
        public bool Init(bool? IsStudio)
        {
            WindowsStyle.Tools.RegEditTools HKCUMelravan = null;
            WindowsStyle.Tools.RegEditTools HKCUMelravanArtlantis7 = null;
            try
            {
                this.IsStudio = IsStudio;

                // HKEY_CURRENT_USER
                HKCUMelravan = new WindowsStyle.Tools.RegEditTools(Microsoft.Win32.RegistryHive.CurrentUser, _MelravanKey);
                if (HKCUMelravan == null) { return false; }
                HKCUMelravanArtlantis7 = HKCUMelravan.OpenKey(_Artlantis7Key);
                if (HKCUMelravanArtlantis7 == null) { return false; }

                // A null IsStudio is treated like true. For example, passing false opens
                // _MelravanRenderKey first and falls back to _MelravanStudioKey only if that key
                // is missing.
                bool bStudio = (IsStudio == true) || (IsStudio == null);
                _Artlantis = HKCUMelravanArtlantis7.OpenKey(bStudio ? _MelravanStudioKey : _MelravanRenderKey);
                if (_Artlantis == null)
                    _Artlantis = HKCUMelravanArtlantis7.OpenKey(bStudio ? _MelravanRenderKey : _MelravanStudioKey);

                if (_Artlantis == null) { return false; }

                _Preferences = _Artlantis.OpenKey(_PreferencesKey);
                _Dockings = _Artlantis.OpenKey(_DockingsKey);

                // Older versions are probed newest first (6, 5, 41, 4, 3), and the first existing
                // key is used. These keys sit beside _Artlantis7Key, not beneath it.
                WindowsStyle.Tools.RegEditTools SoftRegStam = null;
                if (HKCUMelravan.KeyExist(_Artlantis6Key))
                { SoftRegStam = HKCUMelravan.OpenKey(_Artlantis6Key); }
                else if (HKCUMelravan.KeyExist(_Artlantis5Key))
                { SoftRegStam = HKCUMelravan.OpenKey(_Artlantis5Key); }
                else if (HKCUMelravan.KeyExist(_Artlantis41Key))
                { SoftRegStam = HKCUMelravan.OpenKey(_Artlantis41Key); }
                else if (HKCUMelravan.KeyExist(_Artlantis4Key))
                { SoftRegStam = HKCUMelravan.OpenKey(_Artlantis4Key); }
                else if (HKCUMelravan.KeyExist(_Artlantis3Key))
                { SoftRegStam = HKCUMelravan.OpenKey(_Artlantis3Key); }

                // Within the previous version the studio subkey takes precedence over the render
                // subkey. The recent-file list is read only from that previous installation.
                if (SoftRegStam != null)
                {
                    if (SoftRegStam.KeyExist(_MelravanStudioKey))
                    { _LastArtlantis = SoftRegStam.OpenKey(_MelravanStudioKey); }
                    else if (SoftRegStam.KeyExist(_MelravanRenderKey))
                    { _LastArtlantis = SoftRegStam.OpenKey(_MelravanRenderKey); }

                    if (_LastArtlantis != null)
                    {
                        if (_LastArtlantis.KeyExist(_RecentFileListKey))
                        { _RecentFiles = _LastArtlantis.OpenKey(_RecentFileListKey); }
                    }
                }

            }
            catch (Exception E)
            {
                // Collects Source and Message from the exception and each inner exception,
                // followed by the outer stack trace.
                string ErrString = "Error :\n";
                Exception InnerExcep = E;
                while (InnerExcep != null)
                {
                    ErrString += String.Format("{0}:{1}\n\n", InnerExcep.Source, InnerExcep.Message);
                    InnerExcep = InnerExcep.InnerException;
                }
                ErrString += String.Format("\n\nStackTrace :\n{0}", E.StackTrace);
            }

            return true;
        }

        /// <summary>
        /// Does nothing when Init found no previous installation. Otherwise it copies the old
        /// Preferences values into the current Preferences key.
        /// </summary>
        public void CopyPreviousPreferences()
        {
            if (_LastArtlantis != null)
            {
                WindowsStyle.Tools.RegEditTools LastPreferences = _LastArtlantis.OpenKey(_PreferencesKey);
                LastPreferences.CopyTo(_Preferences);
                // These per-version marker values are removed after the copy so they are not
                // carried over into the new key.
                _Preferences.RemoveValue("Artlantis3PrefsPresent");
                _Preferences.RemoveValue("Artlantis4PrefsPresent");
                _Preferences.RemoveValue("Artlantis5PrefsPresent");
                // Docking layout is copied only when the previous installation's key path contains
                // the _Artlantis5Key segment.
                if (_LastArtlantis.Location.Contains(_Artlantis5Key))
                {
                    WindowsStyle.Tools.RegEditTools LastDockings = _LastArtlantis.OpenKey(_DockingsKey);
                    LastDockings.CopyTo(_Dockings);
                }
            }
        }


        #region Prefs

        /// <summary>
        /// When a stored Language value exists it is returned as text. When it is missing, the
        /// current UI culture's two-letter code (e.g. "fr") is saved, but this call still returns
        /// "en"; the next call returns "fr". Without a Preferences key the result is "en".
        /// </summary>
        public string GetLang()
        {
            if (_Preferences != null)
            {
                bool Exist = false;
                object Obj = _Preferences.GetValue("Language", out Exist);
                if (Exist == true) { return Obj.ToString(); }
                else 
                {
                    String SLang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                    SetLang(SLang);
                }
            }
            return "en";
        }

        public void SetLang(string Lang)
        {            
            if (_Preferences != null)
            {
               _Preferences.SetValue("Language", Lang);
            }
        }

        /// <summary>
        /// Exist is written only when Preferences is open; otherwise it keeps the caller's value
        /// and the result is null. The cast throws if the stored value is not a byte array.
        /// </summary>
        public Byte[] GetValueKey(string Key, ref bool Exist)
        {
            if (_Preferences != null)
            {
                return (Byte[])_Preferences.GetValue(Key, out Exist);
            }
            return null;
        }

        public void SetValueKey(string Key, Byte[] Value)
        {
            if (_Preferences != null)
            {
                _Preferences.SetValue(Key, Value);
            }
        }

        /// <summary>
        /// Returns every value of the previous installation's recent-file list, or null when that
        /// list was not found.
        /// </summary>
        public Dictionary<string, object> GetRecentFiles()
        {
            if (_RecentFiles != null)
            {
                return (Dictionary<string, object>)_RecentFiles.GetAllValues();
            }
            return null;
        }

        #endregion

        #region WindowMain

        /// <summary>
        /// The three window groups differ only in the name prefix passed to the shared private
        /// helpers below.
        /// </summary>
        public Point GetWindowMainPosition()
        {
            return GetPosition("ProtectionMain");
        }
        public bool SetWindowMainPosition(Point Position)
        {
            return SetPosition(Position, "ProtectionMain");
        }
        
        public Size GetWindowMainSize()
        {
            return GetSize("ProtectionMain");
        }
        public bool SetWindowMainSize(Size Size)
        {
            return SetSize(Size, "ProtectionMain");
        }

        public bool GetWindowMainMaximized()
        {
            return GetMaximized("ProtectionMain");
        }
        public bool SetWindowMainMaximized(bool IsMaximized)
        {
            return SetMaximized(IsMaximized, "ProtectionMain");
        }
        
        /// <summary>
        /// Returns 0.0 when the value is missing, Dockings is absent or the conversion throws.
        /// </summary>
        public double GetProtectionBottomSize()
        {
            try
            {
                if (_Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue("BottomProtectionSize", out Exist);
                    if (Exist == true)
                    { return Convert.ToDouble(Obj); }
                }
            }
            catch { };
            return 0.0;
        }
        public bool SetProtectionBottomSize(double Size)
        {
            try
            {
                if (_Dockings != null)
                {
                    _Dockings.SetValue("BottomProtectionSize", Size);
                    return true;
                }
            }
            catch { };
            return false;
        }

        /// <summary>
        /// Missing or unreadable values default to expanded (true). A stored 0 gives false and any
        /// other integer gives true.
        /// </summary>
        public bool GetProtectionBottomExpand()
        {
            try
            {
                if (_Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue("BottomProtectionExpand", out Exist);
                    if (Exist == true)
                    { return Convert.ToBoolean((int)Obj); }
                }
            }
            catch { };           
            return true;
        }
        /// <summary>
        /// Stored as 1 or 0 to match the integer read in GetProtectionBottomExpand.
        /// </summary>
        public bool SetProtectionBottomExpand(bool IsExpand)
        {
            try
            {
                if (_Dockings != null)
                {
                    _Dockings.SetValue("BottomProtectionExpand", Convert.ToInt32(IsExpand));
                    return true;
                }
            }
            catch { };
            return false;
        }

        #endregion

        #region WindowHelp

        public Point GetWindowHelpPosition()
        {
            return GetPosition("ProtectionHelp");
        }
        public bool SetWindowHelpPosition(Point Position)
        {
            return SetPosition(Position, "ProtectionHelp");
        }

        public Size GetWindowHelpSize()
        {
            return GetSize("ProtectionHelp");
        }
        public bool SetWindowHelpSize(Size Size)
        {
            return SetSize(Size, "ProtectionHelp");
        }

        public bool GetWindowHelpMaximized()
        {
            return GetMaximized("ProtectionHelp");
        }
        public bool SetWindowHelpMaximized(bool IsMaximized)
        {
            return SetMaximized(IsMaximized, "ProtectionHelp");
        }

        #endregion

        #region WindowImages

        public Point GetWindowImagesPosition()
        {
            return GetPosition("ProtectionImages");
        }
        public bool SetWindowImagesPosition(Point Position)
        {
            return SetPosition(Position, "ProtectionImages");
        }

        public Size GetWindowImagesSize()
        {
            return GetSize("ProtectionImages");
        }
        public bool SetWindowImagesSize(Size Size)
        {
            return SetSize(Size, "ProtectionImages");
        }

        public bool GetWindowImagesMaximized()
        {
            return GetMaximized("ProtectionImages");
        }
        public bool SetWindowImagesMaximized(bool IsMaximized)
        {
            return SetMaximized(IsMaximized, "ProtectionImages");
        }

        #endregion

        #region WindowGeneric

        /// <summary>
        /// The value name is Name plus "Size", e.g. "LeftPanelSize" for Name "LeftPanel". A null or
        /// empty Name, or no Dockings key, returns false without writing.
        /// </summary>
        public bool SetProtectionGridSize(string Name, double Size)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    _Dockings.SetValue(Name + "Size", Size);
                    return true;
                }
            }
            catch { };
            return false;
        }

        public bool SetProtectionGridIndex(string Name, int Index)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    _Dockings.SetValue(Name + "Index", Index);
                    return true;
                }
            }
            catch { };
            return false;
        }

        /// <summary>
        /// The stored value is parsed through its text form. A failed parse leaves 0.0, since
        /// TryParse writes 0 on failure, and 0.0 is also returned when the value is missing.
        /// </summary>
        public double GetProtectionGridSize(string Name)
        {
            double Size = 0.0;
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue(Name + "Size", out Exist);
                    if (Exist == true)
                    { Exist = Double.TryParse(Obj.ToString(), out Size); }
                }
            }
            catch { };
            return Size;
        }
        
        /// <summary>
        /// Returns -1 when there is no stored index, or when the stored value is not a boxed int
        /// and the cast throws.
        /// </summary>
        public int GetProtectionGridIndex(string Name)
        {
            int Index = -1;
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue(Name + "Index", out Exist);
                    if (Exist == true)
                    { Index = (int)Obj; }
                }
            }
            catch { };
            return Index;
        }

        #endregion
        
        #region WindowPosition

        /// <summary>
        /// Each coordinate defaults to -1 independently. If only X is stored, e.g. 200, the result
        /// is (200, -1). A value that is not a boxed int throws inside the try, and the coordinates
        /// read so far are returned.
        /// </summary>
        private Point GetPosition(string Name)
        {
            Point Position = new Point(-1, -1);
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue(Name + "X", out Exist);
                    if (Exist == true)
                    { Position.X = (double)(int)Obj; }

                    Obj = _Dockings.GetValue(Name + "Y", out Exist);
                    if (Exist == true)
                    { Position.Y = (double)(int)Obj; }
                }
            }
            catch { };
            return Position;
        }
        /// <summary>
        /// Coordinates are truncated toward zero before storage, so 120.7 is saved as 120. The read
        /// in GetPosition returns whole numbers.
        /// </summary>
        private bool SetPosition(Point Position, string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    _Dockings.SetValue(Name + "X", (int)Position.X);
                    _Dockings.SetValue(Name + "Y", (int)Position.Y);
                    return true;
                }
            }
            catch { };
            return false;
        }

        #endregion

        #region WindowSize

        /// <summary>
        /// Width and height default to 0.0 each when missing and are read back as whole numbers.
        /// </summary>
        private Size GetSize(string Name)
        {
            Size Dimension = new Size(0.0, 0.0);
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue(Name + "Width", out Exist);
                    if (Exist == true)
                    { Dimension.Width = (double)(int)Obj; }

                    Obj = _Dockings.GetValue(Name + "Height", out Exist);
                    if (Exist == true)
                    { Dimension.Height = (double)(int)Obj; }
                }
            }
            catch { };
            return Dimension;
        }
        /// <summary>
        /// Width and height are truncated to integers, e.g. 800.5 becomes 800.
        /// </summary>
        private bool SetSize(Size Size, string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    _Dockings.SetValue(Name + "Width", (int)Size.Width);
                    _Dockings.SetValue(Name + "Height", (int)Size.Height);
                    return true;
                }
            }
            catch { };
            return false;
        }

        #endregion

        #region WindowMax

        /// <summary>
        /// Reads Name + "IsMaxi". Zero or a missing value gives false, and any other integer gives
        /// true.
        /// </summary>
        private bool GetMaximized(string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue(Name + "IsMaxi", out Exist);
                    if (Exist == true)
                    { return Convert.ToBoolean((int)Obj); }
                }
            }
            catch { };
            return false;
        }
        /// <summary>
        /// The flag is stored as 1 or 0 so that GetMaximized can read it back as an integer.
        /// </summary>
        private bool SetMaximized(bool IsMaximized, string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    _Dockings.SetValue(Name + "IsMaxi", Convert.ToInt32(IsMaximized));
                    return true;
                }
            }
            catch { };

            return false;
        }

        #endregion
    }
}
