/*
 * Supplies the About window's text: the batch name and version from AppManager and the bitness of
 * the running process. They are read once, when GetInstance first builds the singleton and calls
 * Init. Ok closes the window through AppManager.
 */
using System;
using System.Windows.Input;
using WindowsStyle.Commands;
using BatchUINet.Wrapper;

namespace BatchUINet.ViewModel
{
    public class VMWindowAbout : VMBase<VMWindowAbout>
    {
        private String _Batch;
        private String _Version;
        private String _Bits;

        public String Batch
        {
            get { return _Batch; }
            set { _Batch = value; OnPropertyChanged("Batch"); }
        }

        public String Version
        {
            get { return _Version; }
            set { _Version = value; OnPropertyChanged("Version"); }
        }

        public String Bits
        {
            get { return _Bits; }
            set { _Bits = value; OnPropertyChanged("Bits"); }
        }

        public ICommand OkCmd { get { return new RelayCommand(x => { AppManager.Instance.CloseWindowAbout(); }); } }

        protected override void Init()
        {
            base.Init();
            _Batch = AppManager.Instance.GetBatchName();
            _Version = AppManager.Instance.GetVersionNumber();
            // Is64BitProcess describes the process, not the system, so a 32-bit process on 64-bit
            // Windows shows x86.
            _Bits = Environment.Is64BitProcess ? "x64" : "x86";
            // The fields are set directly, so their setters raise nothing; this parameterless call
            // is the only notification Init sends.
            OnPropertyChanged();
        }
    }
}
