/*
 * Singleton view model for the activation window, mirroring a container of activation data that
 * the protection manager pushes. Init subscribes UIUpdateProtectionActivation, which swaps in the
 * new container, sets IsOpen and OkSerialEnabled from it, and raises one notice while
 * _UpdateInProgress is set. While that flag is set, setters called back by bindings change
 * nothing. Getters that read the container fall back to false or an empty string until one
 * arrives. The commands validate a serial or a code returned from the web, register, and close the
 * window through the app manager when registration succeeds.
 */
using System;
using System.Windows.Input;
using WindowsStyle;
using WindowsStyle.Commands;
using ProtectionUINet.Wrapper;
using PROTECTION_ProtectionWrapper;
using System.Text.RegularExpressions;


namespace ProtectionUINet.ViewModel
{
    public class VMWindowActivation : VMBase<VMWindowActivation>
    {
        /// <summary>
        /// Null until the first update event; the getters check for this, but the setters and
        /// commands use it directly, so they depend on an update having arrived first.
        /// </summary>
        WCProtectionActivationContainer _WCPAContainer;

        private bool _OkSerialEnabled;
        private bool _IsOpen;

        #region Properties

        public bool OkSerialEnabled
        {
            get { return _OkSerialEnabled; }
            set
            {
                _OkSerialEnabled = value; 
                OnPropertyChanged("OkSerialEnabled");
            }
        }

        public bool IsOpen
        {
            get { return _IsOpen; }
            set
            {
                _IsOpen = value; 
                OnPropertyChanged("IsOpen");
            }
        }

        public bool ActivationFlag
        {
            get
            {
                if ( _WCPAContainer != null)
                    return _WCPAContainer.Data.mActivationFlag;

                return false;
            }
        }

        public bool ManualFlag
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mManualFlag;

                return false;
            }
        }

        public string SerialNumber
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mSerialNumber;

                return "";
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    // Accepts 6 to 9 digits, a hyphen, then exactly 6 digits: 123456-654321 and
                    // 123456789-000001 match, while 12345-123456 and 123456-12345 do not.
                    Regex regex = new Regex(@"^\d{6,9}-\d{6}$");

                    // An entry that does not match is never stored; it only disables the serial OK
                    // button, so the data keeps the last valid serial.
                    if ( regex.IsMatch(value) )
                    {
                        // Only a changed serial is written and validated with the engine;
                        // repeating a valid value only refreshes the dependent bindings.
                        if (_WCPAContainer.Data.mSerialNumber != value)
                        {
                            _WCPAContainer.Data.mSerialNumber = value;
                            _WCPAContainer.ValidateChange(ProtectionActivationData.WEProtectionActivationAction.kChangeSerialNumber);
                        }

                        // Raised for every valid entry, changed or not, so the encoded request
                        // string and OkEnabled bindings re-read the container.
                        OnPropertyChanged( "SerialEncodedForWebRequest" );
                        OnPropertyChanged( "OkEnabled" );

                        this.OkSerialEnabled = true;
                    }
                    else
                    {
                        this.OkSerialEnabled = false;
                    }
                }
            }
        }

        public bool DisplaySerialNumber
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mDisplaySerialNumber;
                return false;
            }
        }

        public bool OkEnabled
        {
            get
            {
                if (_WCPAContainer != null)
                    return !string.IsNullOrEmpty(SerialNumber);

                return false;
            }
        }

        public string SerialEncodedForWebRequest
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mSerialEncodedForWebRequest;

                return "";
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    if (_WCPAContainer.Data.mSerialEncodedForWebRequest != value)
                    {
                        _WCPAContainer.Data.mSerialEncodedForWebRequest = value;
                    }
                }
            }
        }

        public bool DisplaySerialEncodedForWebRequest
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mDisplaySerialEncodedForWebRequest;

                return false;
            }
        }

        public bool CopyButtonEnabled
        {
            get
            {
                if (_WCPAContainer != null)
                    return !string.IsNullOrEmpty(SerialEncodedForWebRequest);

                return false;
            }
        }

        public string SerialEncodedFromWebRequest
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mSerialEncodedFromWebRequest;

                return "";
            }

            set
            {
                if (!_UpdateInProgress)
                {
                    if (_WCPAContainer.Data.mSerialEncodedFromWebRequest != value)
                    {
                        _WCPAContainer.Data.mSerialEncodedFromWebRequest = value;
                        // Only the Activate button depends on this value, so only its state is
                        // re-evaluated.
                        OnPropertyChanged("ActivateButtonEnabled");
                    }
                }
            }
        }

        public bool DisplaySerialEncodedFromWebRequest
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mDisplaySerialEncodedFromWebRequest;

                return false;
            }
        }

        public bool ActivateButtonEnabled
        {
            get
            {
                if (_WCPAContainer != null)
                    return !string.IsNullOrEmpty(SerialEncodedFromWebRequest);

                return false;
            }
        }

        public string Title
        {
            get
            {
                // A literal backslash followed by n in the stored text becomes a real line break,
                // so the two characters in "A\nB" display as A and B on separate lines.
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mTitle.Replace("\\n", Environment.NewLine );

                return "";
            }
        }

        public string InformativeMessage
        {
            get
            {
                if (_WCPAContainer != null)
                    return _WCPAContainer.Data.mInformativeMessage.Replace("\\n", Environment.NewLine);

                return "";
            }
        }

        public ICommand OkCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // In activation mode the serial is validated again before Register, even if
                    // the setter already validated it.
                    if (ActivationFlag)
                    {
                        _WCPAContainer.ValidateChange(ProtectionActivationData.WEProtectionActivationAction.kChangeSerialNumber);
                    }

                    // When Register returns false, the window stays open and IsOpen keeps its
                    // value.
                    if (_WCPAContainer.Register())
                    {
                        IsOpen = false;
                        AppManager.Instance.CloseWindowActivation();
                    }
                });
                
            }
        }

        public ICommand ActivateCmd
        {
            get
            {
                return new RelayCommand(x =>
                    {
                        // Validates the code pasted back from the web request before registering;
                        // the window closes on success, as in OkCmd.
                        _WCPAContainer.ValidateChange(ProtectionActivationData.WEProtectionActivationAction.kChangeSerialEncodedFromWebRequest);
                        if (_WCPAContainer.Register())
                        {
                            IsOpen = false;
                            AppManager.Instance.CloseWindowActivation();
                        }
                    });
            }
        }

        public ICommand CopyCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    System.Windows.Clipboard.SetText(this.SerialEncodedForWebRequest);
                });
            }
        }

        public ICommand QuitCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Closes without registering or touching the container.
                    IsOpen = false;
                    AppManager.Instance.CloseWindowActivation();
                });
            }
        }

        #endregion

        protected override void Init()
        {
            base.Init();

            // Both start false; the first update event sets them from the container.
            IsOpen = false;
            OkSerialEnabled = false;

            // handler
            WCProtectionMgr.Instance.UIUpdateProtectionActivation += new WCProtectionMgr.UpdateProtectionActivationHandler(UIUpdateProtectionActivation);
        }

        private void UIUpdateProtectionActivation(WCProtectionActivationContainer Container)
        {
            IsOpen = Container.mIsOpen;

            // While this is true, the SerialNumber and encoded-string setters return without
            // effect. Values that bindings push back during the refresh below therefore cannot
            // overwrite or revalidate the new container.
            _UpdateInProgress = true;

            _WCPAContainer = Container;

            // The serial OK button starts enabled only outside activation mode; in activation
            // mode, a valid serial typed into SerialNumber enables it.
            if(!Container.Data.mActivationFlag)
                OkSerialEnabled = true;
            else
                OkSerialEnabled = false;

            // The refresh notice is raised while the guard is still set.
            OnPropertyChanged();

            _UpdateInProgress = false;
        }
    }
}
