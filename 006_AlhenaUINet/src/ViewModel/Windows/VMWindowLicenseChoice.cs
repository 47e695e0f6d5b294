/*
 * Backs the license choice window. It exposes four IP parts and a port read from a key server
 * container sent by the renderer, runs the key server connection on a background worker, and
 * records the user's choice in Result before closing the window through AppManager. Initialise
 * subscribes to the sub-inspector's key server update event and Dispose unsubscribes; each update
 * stores the container and immediately starts a connection attempt. The demo, activate and quit
 * commands close the window directly, while the key server command only opens the KeyServer
 * sub-inspector.
 */
using System;
using AlhenaUINet.Wrapper;
using Renderer;
using static Renderer.Engine;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowLicenseChoice : VMBase
    {
        /// <summary>
        /// Null until the first UIUpdateKeyServerParam event arrives. The getters below return 0
        /// without it, but the setters write to it unchecked, so a container must have arrived
        /// before any setter runs.
        /// </summary>
        WCKeyServerContainer _KSContainer;
        public uint IPPart1
        {
            get
            {
                if (_KSContainer != null)
                    return _KSContainer.Data.mIPPart1;
                else
                    return 0;
            }

            set
            {
                // Writes made while a new container is being applied, such as bindings pushing
                // back refreshed values, are dropped and start no validation. Otherwise the value
                // is stored and ValidateChange is called with the license and serial number flags
                // OR-ed into one mask.
                if (!_UpdateInProgress)
                {
                    _KSContainer.Data.mIPPart1 = value;
                    _KSContainer.ValidateChange((int)WCKeyServerContainer.ActionType.kLicense | (int)WCKeyServerContainer.ActionType.kSerialNumber);
                }
            }
        }

        public uint IPPart2
        {
            get
            {
                if (_KSContainer != null)
                    return _KSContainer.Data.mIPPart2;
                else
                    return 0;
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    _KSContainer.Data.mIPPart2 = value;
                    _KSContainer.ValidateChange((int)WCKeyServerContainer.ActionType.kLicense | (int)WCKeyServerContainer.ActionType.kSerialNumber);
                }
            }
        }

        public uint IPPart3
        {
            get
            {
                if (_KSContainer != null)
                    return _KSContainer.Data.mIPPart3;
                else
                    return 0;
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    _KSContainer.Data.mIPPart3 = value;
                    _KSContainer.ValidateChange((int)WCKeyServerContainer.ActionType.kLicense | (int)WCKeyServerContainer.ActionType.kSerialNumber);
                }
            }
        }

        public uint IPPart4
        {
            get
            {
                if (_KSContainer != null)
                    return _KSContainer.Data.mIPPart4;
                else
                    return 0;
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    _KSContainer.Data.mIPPart4 = value;
                    _KSContainer.ValidateChange((int)WCKeyServerContainer.ActionType.kLicense | (int)WCKeyServerContainer.ActionType.kSerialNumber);
                }
            }
        }

        public uint Port
        {
            get
            {
                if (_KSContainer != null)
                    return _KSContainer.Data.mPort;
                else
                    return 0;
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    _KSContainer.Data.mPort = value;
                    _KSContainer.ValidateChange((int)WCKeyServerContainer.ActionType.kLicense | (int)WCKeyServerContainer.ActionType.kSerialNumber);
                }
            }
        }

        bool _Loading;
        public bool Loading
        {
            get { return _Loading; }
            set
            {
                _Loading = value;
                OnPropertyChanged("Loading");
            }
        } 

        WELicenseAnswer _Result;
        public WELicenseAnswer Result
        {
            get { return _Result; }
            set
            {
                _Result = value;
                OnPropertyChanged("Result");                
            }
        }

        bool _DemoAvailable;
        public bool DemoAvailable
        {
            get { return _DemoAvailable; }
            set 
            { 
                _DemoAvailable = value;
                OnPropertyChanged("DemoAvailable");
            }
        }

        string _Message;
        public string Message
        {
            // Turns each literal backslash-n pair in the stored text into a real line break;
            // _Message must have been set before it is read.
            get { return _Message.Replace(@"\n", Environment.NewLine); }
            set 
            {
                _Message = value;
                OnPropertyChanged("Message");
            }
        }

        bool _IsInKeyserver;
        public bool IsInKeyserver
        {
            get { return _IsInKeyserver; }
            set 
            { 
                _IsInKeyserver = value;
                OnPropertyChanged("IsInKeyserver");
            }
        }

        /// <summary>
        /// Every read of a command property builds a new RelayCommand; retry simply reruns the
        /// connection attempt.
        /// </summary>
        public System.Windows.Input.ICommand RetryCmd
        {
            get { return new RelayCommand(x => Launch()); }
        }

        public System.Windows.Input.ICommand DemoCmd
        {
            get { return new RelayCommand(x =>
            {
                Result = WELicenseAnswer.eDemo;
                AppManager.Instance.CloseWindow(AppManager.WEWindowType.LicenseChoice);
            }); }
        }

        public System.Windows.Input.ICommand ActivateCmd
        {
            get { return new RelayCommand(x =>
            {
                Result = WELicenseAnswer.eActivated;
                AppManager.Instance.CloseWindow(AppManager.WEWindowType.LicenseChoice);
            }); }
        }

        /// <summary>
        /// Does not close the window: it opens the KeyServer sub-inspector and marks the result,
        /// and closing is left to a successful connection in Launch.
        /// </summary>
        public System.Windows.Input.ICommand KeyServerCmd
        {
            get { return new RelayCommand(x =>
            {
                Loading = true;
                IsInKeyserver = true;
                Engine.Instance.WSubInspector.ShowSubInspector(Renderer.SubInspector.SubInspectorType.KeyServer);
                Result = WELicenseAnswer.eKeyServer;
            }); }
        }

        public System.Windows.Input.ICommand QuitCmd
        {
            get { return new RelayCommand(x =>
                {
                    // The KeyServer sub-inspector is cancelled only if the key server command
                    // opened it.
                    if (IsInKeyserver)
                    {
                        Engine.Instance.WSubInspector.Close(Renderer.SubInspector.SubInspectorType.KeyServer, Renderer.SubInspector.WEDialogClosingAction.eCancel);
                    }
                    Result = WELicenseAnswer.eQuit;
                    AppManager.Instance.CloseWindow(AppManager.WEWindowType.LicenseChoice);
                }); }
        }

        public override void Initialise()
        {
            base.Initialise();

            // The fields are reset directly, so no change notifications are raised.
            _IsInKeyserver = false;
            _Loading = false;
            Engine.Instance.WSubInspector.UIUpdateKeyServerParam += new Renderer.SubInspector.UpdateKeyServerParamHandler(WSubInspector_UIUpdateKeyServerParam);
        }

        public override void Dispose()
        {
            base.Dispose();

            // Removing a newly built delegate works because delegates compare equal by target and
            // method.
            Engine.Instance.WSubInspector.UIUpdateKeyServerParam -= new Renderer.SubInspector.UpdateKeyServerParamHandler(WSubInspector_UIUpdateKeyServerParam);
        }

        void WSubInspector_UIUpdateKeyServerParam(WCKeyServerContainer Container)
        {
            // The flag covers storing the container, starting Launch and refreshing bindings. It
            // is then cleared even though the connection is still running in the background.
            _UpdateInProgress = true;

            _KSContainer = Container;
            Launch();

            OnPropertyChanged();

            _UpdateInProgress = false;
        }

        /// <summary>
        /// Tries the key server first with true and, if that fails, again with false. For example,
        /// a failed first attempt followed by a successful second yields true and closes the
        /// window. Two failures yield false and leave the window open with Loading cleared, so
        /// RetryCmd can run again.
        /// </summary>
        public void Launch()
        {
            Loading = true;

            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(delegate(object s, System.ComponentModel.DoWorkEventArgs args)
            {
                // With no container the worker's Result stays null, so the completion handler
                // skips the success branch and only clears Loading.
                if (_KSContainer != null)
                {
                    bool success = _KSContainer.ConnectToKeyServer(true);
                    if (success)
                    {
                        args.Result = success;
                        return;
                    }

                    args.Result = _KSContainer.ConnectToKeyServer(false);
                }
            });

            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(delegate(object s, System.ComponentModel.RunWorkerCompletedEventArgs args)
            {
                // If DoWork threw, Error is set and the check stops before reading Result, which
                // would rethrow. RunWorkerCompleted runs on the thread that called RunWorkerAsync
                // when that thread has a synchronization context, such as the WPF dispatcher.
                if (args.Error == null && args.Result is bool && (bool)args.Result)
                {
                    Engine.Instance.WSubInspector.Close(Renderer.SubInspector.SubInspectorType.KeyServer, Renderer.SubInspector.WEDialogClosingAction.eOK);
                    Result = WELicenseAnswer.eKeyServer;
                    AppManager.Instance.CloseWindow(AppManager.WEWindowType.LicenseChoice);
                }

                Loading = false;
            });

            worker.RunWorkerAsync();
        }
    }
}
