/*
 * Holds the licence choice and the key-server address the user edits in it. The address properties
 * read and write the container the engine sends through UIUpdateKeyServerParam, which Init
 * subscribes to. Every closing command ends in Close, which shuts the key-server dialog if it is
 * open, records Result, and closes the window through AppManager.
 */
using System;
using System.Windows.Input;
using BATCH_BatchWrapper;
using BatchUINet.Wrapper;
using WindowsStyle.Commands;

namespace BatchUINet.ViewModel
{
    /// <summary>
    /// View model of the licence choice shown at start without a licence; Result is the choice
    /// that closed it. The key server's address is edited in the container that the engine sends
    /// when the key-server dialog opens.
    /// </summary>
    public class VMWindowLicenseChoice : VMBase<VMWindowLicenseChoice>
    {
        /// <summary>
        /// Null until the engine raises UIUpdateKeyServerParam; until then the address properties
        /// read 0 and drop writes.
        /// </summary>
        private WCKeyServerContainer _KSContainer;
        private WCEngine.WELicenseAnswer _Result;
        private bool _DemoAvailable;
        private bool _IsInKeyserver;
        private string _Message;

        /// <summary>
        /// The IP parts and port raise no change notification of their own and write straight into
        /// the container's data; ConnectCmd passes them on by calling ValidateChange(0) before it
        /// connects.
        /// </summary>
        public uint IPPart1
        {
            get { return _KSContainer != null ? _KSContainer.Data.mIPPart1 : 0; }
            set { if (_KSContainer != null) _KSContainer.Data.mIPPart1 = value; }
        }
        public uint IPPart2
        {
            get { return _KSContainer != null ? _KSContainer.Data.mIPPart2 : 0; }
            set { if (_KSContainer != null) _KSContainer.Data.mIPPart2 = value; }
        }
        public uint IPPart3
        {
            get { return _KSContainer != null ? _KSContainer.Data.mIPPart3 : 0; }
            set { if (_KSContainer != null) _KSContainer.Data.mIPPart3 = value; }
        }
        public uint IPPart4
        {
            get { return _KSContainer != null ? _KSContainer.Data.mIPPart4 : 0; }
            set { if (_KSContainer != null) _KSContainer.Data.mIPPart4 = value; }
        }
        public uint Port
        {
            get { return _KSContainer != null ? _KSContainer.Data.mPort : 0; }
            set { if (_KSContainer != null) _KSContainer.Data.mPort = value; }
        }

        public WCEngine.WELicenseAnswer Result
        {
            get { return _Result; }
            set { _Result = value; OnPropertyChanged("Result"); }
        }
        public bool DemoAvailable
        {
            get { return _DemoAvailable; }
            set { _DemoAvailable = value; OnPropertyChanged("DemoAvailable"); }
        }
        public bool IsInKeyserver
        {
            get { return _IsInKeyserver; }
            set { _IsInKeyserver = value; OnPropertyChanged("IsInKeyserver"); }
        }
        public string Message
        {
            get { return _Message; }
            set { _Message = value; OnPropertyChanged("Message"); }
        }

        public ICommand DemoCmd
        {
            get { return new RelayCommand(x => Close(WCEngine.WELicenseAnswer.eDemo)); }
        }
        public ICommand ActivateCmd
        {
            get { return new RelayCommand(x => Close(WCEngine.WELicenseAnswer.eActivated)); }
        }
        public ICommand QuitCmd
        {
            get { return new RelayCommand(x => Close(WCEngine.WELicenseAnswer.eQuit)); }
        }
        /// <summary>
        /// Opens the key-server dialog, which sends its address and port back.
        /// </summary>
        public ICommand KeyServerCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Set before the dialog opens so that Close knows it must call CloseKeyServer.
                    IsInKeyserver = true;
                    WCEngine.Instance.ShowKeyServer();
                });
            }
        }
        /// <summary>
        /// Validates the address and connects, by automatic then by manual search; the window
        /// closes only if the key server gives a licence.
        /// </summary>
        public ICommand ConnectCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (_KSContainer == null)
                        return;
                    _KSContainer.ValidateChange(0);
                    // The || short-circuits: the second search runs only when the first returns
                    // false, and the window stays open with Message set when both fail.
                    if (_KSContainer.ConnectToKeyServer(true) || _KSContainer.ConnectToKeyServer(false))
                        Close(WCEngine.WELicenseAnswer.eKeyServer);
                    else
                        Message = "The key server refused the connection.";
                });
            }
        }

        protected override void Init()
        {
            base.Init();
            // Init runs only once, from the first GetInstance, so this handler is added once; each
            // new container replaces the last and the parameterless notification refreshes the
            // bound address fields.
            WCEngine.Instance.UIUpdateKeyServerParam += (WCKeyServerContainer Container) =>
            {
                _KSContainer = Container;
                OnPropertyChanged();
            };
        }

        private void Close(WCEngine.WELicenseAnswer Answer)
        {
            // The key-server dialog is closed first, so no dialog outlives the licence window.
            if (IsInKeyserver)
            {
                WCEngine.Instance.CloseKeyServer();
                IsInKeyserver = false;
            }
            // Result is set before the window closes, so it already holds the answer when
            // CloseWindowLicenseChoice returns.
            Result = Answer;
            AppManager.Instance.CloseWindowLicenseChoice();
        }
    }
}
