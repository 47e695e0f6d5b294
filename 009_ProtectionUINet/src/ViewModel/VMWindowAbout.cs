/*
 * Singleton view model for the about window. On the first GetInstance call, Init fills the product
 * name, the version number, a localized description and the process bitness from the app manager,
 * the engine and the runtime. It writes the backing fields directly and then raises a single
 * change notice. The OK command asks the app manager to close the window.
 */
using System;
using WindowsStyle;
using WindowsStyle.Commands;
using ProtectionUINet.Wrapper;
using PROTECTION_ProtectionWrapper;


namespace ProtectionUINet.ViewModel
{
    public class VMWindowAbout : VMBase<VMWindowAbout>
    {
        private string _Description;
        private string _Artlantis;
        private string _Version;
        private string _Bits;

        #region Properties

        public string Bits
        {
            get { return this._Bits; }
            set
            {
                this._Bits = value;
                OnPropertyChanged("Bits");
            }
        }

        public string Description
        {
            get { return this._Description; }
            set
            {
                this._Description = value;
                OnPropertyChanged("Description");
            }
        }

        public string Version
        {
            get { return this._Version; }
            set
            {
                this._Version = value;
                OnPropertyChanged("Version");
            }
        }

        public string Artlantis
        {
            get { return this._Artlantis; }
            set
            {
                this._Artlantis = value;
                OnPropertyChanged("Artlantis");
            }
        }

        public System.Windows.Input.ICommand OkCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.CloseWindowAbout();
                });
            }
        }
        #endregion

        protected override void Init()
        {
            base.Init();

            _Artlantis = AppManager.Instance.GetProtectionName();
            _Version = AppManager.Instance.GetVersionNumber();
            _Description = WCEngine.Instance.GetPlatformString("str_APLabel_About_Description");
            // Reports the bitness of this process, not of the OS: a 32-bit process on 64-bit
            // Windows shows x86.
            _Bits = Environment.Is64BitProcess ? "x64" : "x86";

            // The fields were set directly, so their setters raised no notices; this call is the
            // only notice Init raises.
            OnPropertyChanged();
        }
    }
}
