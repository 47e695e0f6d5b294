/*
 * Backs a sign-in window that checks a username and password with Engine.TestMelravanIDConnection
 * and shows either an error marker or a validation marker. On success it stores both values
 * encoded in the preferences before closing the window. Loaded fills the username from the stored
 * preferences and tests the stored pair only when both are non-empty, while CommandOk and
 * CommandCancel set Result and close the window.
 */
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;
using Renderer;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowMelravanID : VMBase
    {
        public string TextBoxUsername
        {
            get { return _Username; } 
            set 
            { 
                _Username = value;
                OnPropertyChanged("TextBoxUsername");
            }
        }
        /// <summary>
        /// Before Loaded or CommandOk runs, both fields hold default(Visibility), which in WPF is
        /// Visible.
        /// </summary>
        public Visibility ErrorVisibility { get { return _ErrorVisibility; } }
        public Visibility ValidationVisibility { get { return _ValidationVisibility; } }
        public Engine.WEAlertAnswer Result { get { return _Result; } set { _Result = value; OnPropertyChanged("Result"); } }
        
        public ICommand CommandOk
        {
            get
            {
                return new RelayCommand(param =>
                {
                    // The command parameter must be the view's PasswordBox, since the password is
                    // read from it here rather than through a bound property; the direct cast
                    // throws on any other parameter.
                    PasswordBox PasswordBox = (PasswordBox)param;
                    string Password = PasswordBox.Password;

                    bool Valid = Engine.Instance.TestMelravanIDConnection(_Username, Password);
                    
                    // Exactly one marker is visible after each attempt: the error marker when the
                    // test fails, the validation marker when it passes.
                    _ErrorVisibility = Valid ? Visibility.Hidden : Visibility.Visible;
                    _ValidationVisibility = Valid ? Visibility.Visible : Visibility.Hidden;
                    OnPropertyChanged("ValidationVisibility");
                    OnPropertyChanged("ErrorVisibility");

                    if (Valid)
                    {
                        // Result is set before the window closes. The password is saved and
                        // applied before the username, each through its own ApplyPreferences call.
                        Result = Engine.WEAlertAnswer.eAnswerOk;
                        
                        (Engine.Instance.GetPreferences() as WCPreferencesContainer).Data.mMelravanID_Password = Engine.Instance.EncodeString(Password);
                        Engine.Instance.ApplyPreferences();

                        (Engine.Instance.GetPreferences() as WCPreferencesContainer).Data.mMelravanID_Username = Engine.Instance.EncodeString(_Username);
                        Engine.Instance.ApplyPreferences();

                        AppManager.Instance.CloseWindow(AppManager.WEWindowType.MelravanID);
                    }
                    else
                    {
                        // On failure the window stays open and the password box is emptied, while
                        // the username is kept.
                        PasswordBox.Password = "";
                    }

                    
                });
            }
        }

        public ICommand CommandCancel
        {
            get
            {
                return new RelayCommand(param =>
                {
                    Result = Engine.WEAlertAnswer.eAnswerCancel;
                    AppManager.Instance.CloseWindow(AppManager.WEWindowType.MelravanID);
                });
            }
        }

        public ICommand Loaded
        {
            get
            {
                return new RelayCommand(param =>
                {
                    _UpdateInProgress = true;
                    _Username = Engine.Instance.DecodeString((Engine.Instance.GetPreferences() as WCPreferencesContainer).Data.mMelravanID_Username);
                    OnPropertyChanged("TextBoxUsername");

                    string Password = Engine.Instance.DecodeString((Engine.Instance.GetPreferences() as WCPreferencesContainer).Data.mMelravanID_Password);

                    // Nothing is tested when either stored value is empty, and both markers are
                    // then hidden, so a first run shows neither.
                    if (_Username.Length != 0 && Password.Length != 0)
                    {
                        bool Valid = Engine.Instance.TestMelravanIDConnection(_Username, Password);
                        _ErrorVisibility = Valid ? Visibility.Hidden : Visibility.Visible;
                        _ValidationVisibility = Valid ? Visibility.Visible : Visibility.Hidden;
                    }
                    else
                    {
                        _ErrorVisibility = Visibility.Hidden;
                        _ValidationVisibility = Visibility.Hidden;
                    }

                    
                    OnPropertyChanged("ErrorVisibility");
                    OnPropertyChanged("ValidationVisibility");

                    _UpdateInProgress = false;
                });
            }
        }

        private string _Username;
        private Visibility _ErrorVisibility;
        private Visibility _ValidationVisibility;
        private Engine.WEAlertAnswer _Result;
    }
}
