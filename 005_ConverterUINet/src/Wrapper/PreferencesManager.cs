/*
 * Stores the main window's position, size and maximized state, and the UI language, as values in
 * the registry. The constructor opens the two subkeys once, and every method after that only reads
 * or writes values in them. The public window accessors pass the fixed name "ConverterMain" to
 * private helpers, which build the value names by adding a suffix and store each number as an int.
 * Reads start from default values and replace each part only when its value exists. Any exception
 * inside a helper is swallowed, so a failed read returns the default and a failed write returns
 * false.
 */
using System;
using System.Windows;

namespace ConverterUINet.Wrapper
{
    /// <summary>
    /// Reads and writes the converter's settings under HKEY_CURRENT_USER, in the product's key
    /// (WCTools.Version): window geometry in Dockings, the rest in Preferences. The engine reads
    /// the preferences through WIConfig. When the keys can't be opened, every accessor does
    /// nothing or returns a default.
    /// </summary>
    public class PreferencesManager : WCTools.WIConfig
    {
        /// <summary>
        /// If either OpenKey throws, the catch clears both fields, so a half-opened pair is never
        /// kept.
        /// </summary>
        WindowsStyle.Tools.RegEditTools _Preferences = null;
        WindowsStyle.Tools.RegEditTools _Dockings = null;

        public PreferencesManager()
        {
            try
            {
                // Both subkeys are opened from the product root; the root object itself is not
                // kept after the constructor.
                WindowsStyle.Tools.RegEditTools Product = new WindowsStyle.Tools.RegEditTools(Microsoft.Win32.RegistryHive.CurrentUser, WCTools.Version.PreferencesRegister());
                _Preferences = Product.OpenKey(WCTools.Version.PreferencesKey());
                _Dockings = Product.OpenKey(WCTools.Version.DockingsKey());
            }
            catch (Exception)
            {
                _Preferences = null;
                _Dockings = null;
            }
        }

        #region Prefs

        /// <summary>
        /// When no language is stored, the UI culture's two-letter code is saved but this call
        /// still returns "en", as in the other programs; the saved code takes effect on the next
        /// read.
        /// </summary>
        public string GetLang()
        {
            if (_Preferences != null)
            {
                bool Exist = false;
                // Exist tells a stored value apart from a missing one, and Obj is used only when
                // it is true; ToString turns any stored type into the code.
                object Obj = _Preferences.GetValue("Language", out Exist);
                if (Exist == true) { return Obj.ToString(); }
                else
                {
                    // TwoLetterISOLanguageName gives codes such as "fr" or "de". When _Preferences
                    // is null, nothing is saved and every call returns "en".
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
                // This uses the same "Language" value name that GetLang reads; the code's form is
                // not checked.
                _Preferences.SetValue("Language", Lang);
            }
        }

        #endregion

        #region WindowMain

        public Point GetWindowMainPosition()
        {
            // Every main-window accessor passes "ConverterMain", so the Dockings values are
            // ConverterMainX, ConverterMainY, ConverterMainWidth, ConverterMainHeight and
            // ConverterMainIsMaxi.
            return GetPosition("ConverterMain");
        }
        public bool SetWindowMainPosition(Point Position)
        {
            return SetPosition(Position, "ConverterMain");
        }

        public Size GetWindowMainSize()
        {
            return GetSize("ConverterMain");
        }
        public bool SetWindowMainSize(Size Size)
        {
            return SetSize(Size, "ConverterMain");
        }

        public bool GetWindowMainMaximized()
        {
            return GetMaximized("ConverterMain");
        }
        public bool SetWindowMainMaximized(bool IsMaximized)
        {
            return SetMaximized(IsMaximized, "ConverterMain");
        }

        #endregion

        #region WindowPosition

        /// <summary>
        /// Returns (-1, -1) when nothing is stored; each coordinate falls back separately.
        /// </summary>
        private Point GetPosition(string Name)
        {
            // A value of -1 marks a coordinate that has no stored value, so a caller can tell
            // whether X, Y or both were saved.
            Point Position = new Point(-1, -1);
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    object Obj = _Dockings.GetValue(Name + "X", out Exist);
                    // SetPosition stores ints, so Obj is unboxed to int before it is widened. A
                    // value of another type throws, and the catch returns what was read so far,
                    // e.g. a valid X with Y still at -1.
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
        private bool SetPosition(Point Position, string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    // The (int) cast truncates toward zero: 120.7 is saved as 120 and -3.9 as -3,
                    // so a window partly off-screen keeps its negative coordinate.
                    _Dockings.SetValue(Name + "X", (int)Position.X);
                    _Dockings.SetValue(Name + "Y", (int)Position.Y);
                    return true;
                }
            }
            catch { };
            // The result is false when the name is empty, the key wasn't opened, or a write threw;
            // if the Y write throws, X may already be saved.
            return false;
        }

        #endregion

        #region WindowSize

        /// <summary>
        /// A missing width or height stays 0.0, which callers read as no saved dimension.
        /// </summary>
        private Size GetSize(string Name)
        {
            Size Dimension = new Size(0.0, 0.0);
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    // This uses the same int unboxing as GetPosition: a saved width of 800 reads
                    // back as 800.0.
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
        private bool SetSize(Size Size, string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    // Sizes are truncated the same way as positions: 1024.6 × 768.4 is stored as
                    // 1024 × 768.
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

        private bool GetMaximized(string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    bool Exist = false;
                    // Convert.ToBoolean maps 0 to false and any other int to true, so a stored 1
                    // reads as maximized.
                    object Obj = _Dockings.GetValue(Name + "IsMaxi", out Exist);
                    if (Exist == true)
                    { return Convert.ToBoolean((int)Obj); }
                }
            }
            catch { };
            // A missing value, an empty name, an unopened key and a non-int value all read as not
            // maximized.
            return false;
        }
        private bool SetMaximized(bool IsMaximized, string Name)
        {
            try
            {
                if (!String.IsNullOrEmpty(Name) && _Dockings != null)
                {
                    // Convert.ToInt32 stores true as 1 and false as 0, the int form that
                    // GetMaximized reads back.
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
