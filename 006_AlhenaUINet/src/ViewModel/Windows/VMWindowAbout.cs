/*
 * Fills the About window's texts. Initialise reads the product name, version, description, process
 * bitness and a license line from the engine, writing the fields directly, and then raises one
 * parameterless notification. The license line depends on whether a serial number exists, whether
 * it is an education serial, and whether a key server is connected. OkCmd closes the About window,
 * and each read of it builds a new RelayCommand.
 */
using System;
using System.Windows.Input;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using System.Windows;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools.Platform;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowAbout : VMBase
    {
        #region Variables ...

        private string _Description;
        private string _Artlantis;
        private string _Version;
        private string _Bits;
        private string _License;

        #endregion

        #region Properties ...

        public string License
        {
            get { return _License; }
            set { _License = value; OnPropertyChanged("License"); }
        }

        public string Bits
        {
            get { return _Bits; }
            set { _Bits = value; OnPropertyChanged("Bits"); }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; OnPropertyChanged("Version"); }
        }

        public string Artlantis
        {
            get { return _Artlantis; }
            set
            {
                _Artlantis = value;
                OnPropertyChanged("Artlantis");
            }
        }

        #endregion

        #region Commands ...

        public ICommand OkCmd
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        AppManager.Instance.CloseWindow(AppManager.WEWindowType.About);
                    }
                );
            }
        }

        #endregion

        public override void Initialise()
        {
            base.Initialise();

            _Artlantis = AppManager.Instance.GetArtlantisName();
            _Version = Renderer.Engine.Instance.GetVersionNumber();
            _Description = Renderer.Engine.Instance.GetPlatformString("str_Label_About_Description");
            // Reflects the running process, not the OS: a 32-bit process on 64-bit Windows shows
            // x86.
            _Bits = System.Environment.Is64BitProcess ? "x64" : "x86";

            // Get the current license
            _License = string.Empty;
            string lSerial = Engine.Instance.GetSerialNumber();
            // Serial Number
            if (!string.IsNullOrEmpty(lSerial))
            {
                // Education serials show a platform string formatted with the days left instead of
                // the serial itself.
                if (Engine.Instance.IsEducation())
                {
                    _License = String.Format(Renderer.Engine.Instance.GetPlatformString("str_Label_VersionEducation"), Renderer.Engine.Instance.GetDayLeft());
                }
                else
                {
                    _License = lSerial;
                }
            }
            else
            {
                // Without a serial, a connected key server gives the key server line; otherwise
                // the demo text with the days left is used.
                if (Engine.Instance.IsConnectedToKeyServer())
			    {
				    string KeyServerString = string.Empty;
                    string KeyServerLicenseString = string.Empty;
                    string KeyServerLicenses = string.Empty;
                    // If the key server info cannot be read, the license line stays empty.
                    if (Engine.Instance.GetKeyServerInfo(out KeyServerString, out KeyServerLicenseString, out KeyServerLicenses))
					{
                        string temp = Renderer.Engine.Instance.GetPlatformString("str_Label_ConnectedToKeyServer");
                        // The platform template uses printf-style placeholders, which are
                        // rewritten for String.Format. For example, "X %s Y %d" becomes "X {0} Y
                        // {1}", filled with the server string and the license string. Every %s
                        // maps to {0}.
                        _License = string.Format(temp.Replace("%s", "{0}").Replace("%d", "{1}"), KeyServerString, KeyServerLicenseString);
					}
			    }
			    else
			    {
                    _License = String.Format(Renderer.Engine.Instance.GetPlatformString("str_Label_VersionDemo"), Renderer.Engine.Instance.GetDayLeft());
			    }
            }
            // The setters were bypassed above, so no per-property notifications have been raised;
            // this one call is the only notification.
            OnPropertyChanged();
        }
    }
}
