using System;
using System.Windows;
using System.Windows.Input;
using WindowsStyle.Commands;
using ConverterUINet.Wrapper;
using MEDIA_ConverterWrapper;

namespace ConverterUINet.ViewModel
{
    /// <summary>
    /// View model of the alert window. Result holds the user's answer once one of the commands has
    /// closed the window.
    /// </summary>
    public class VMWindowAlert : VMBase<VMWindowAlert>
    {
        #region Fields

        private WCEngine.WEAlertType _AlertType;
        private WCEngine.WEAlertAnswer _Result;
        private Visibility _MessageVisibility;
        private String _StringID;
        private String _Message;

        #endregion
        #region Public Properties

        /// <summary>
        /// Null collapses the message area; any other value, an empty string too, shows it.
        /// </summary>
        public String Message
        {
            get { return _Message; }
            set
            {
                _Message = value;
                MessageVisibility = (value != null) ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged("Message");
            }
        }
        /// <summary>
        /// The key of the alert's text; Title is its translation.
        /// </summary>
        public String StringID { get { return _StringID; } set { _StringID = value; OnPropertyChanged("StringID"); OnPropertyChanged("Title"); } }
        public String Title { get { return WCEngine.Instance.GetPlatformString(_StringID); } }
        public Visibility MessageVisibility
        {
            get { return _MessageVisibility; }
            set { _MessageVisibility = value; OnPropertyChanged("MessageVisibility"); }
        }
        public WCEngine.WEAlertAnswer Result { get { return _Result; } set { _Result = value; } }
        /// <summary>
        /// A new alert starts with Cancel as its answer, which stays if the window is closed
        /// without a button.
        /// </summary>
        public WCEngine.WEAlertType AlertType
        {
            get
            {
                return _AlertType;
            }
            set
            {
                _AlertType = value;
                _Result = WCEngine.WEAlertAnswer.eAnswerCancel;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Yes and No answer the yes/no types and the replace-instance question; Cancel comes with
        /// them in yes/no/cancel; every other type has Ok alone.
        /// </summary>
        public Visibility YesNoVisibility
        {
            get
            {
                return (_AlertType == WCEngine.WEAlertType.eTypeYesNo
                    || _AlertType == WCEngine.WEAlertType.eTypeYesNoCancel
                    || _AlertType == WCEngine.WEAlertType.eTypeReplaceInstance
                    || _AlertType == WCEngine.WEAlertType.eTypeCriticalYesNo
                    || _AlertType == WCEngine.WEAlertType.eTypeErrorYesNo) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility CancelVisibility
        {
            get { return (_AlertType == WCEngine.WEAlertType.eTypeYesNoCancel) ? Visibility.Visible : Visibility.Collapsed; }
        }
        public Visibility OkVisibility
        {
            get { return (YesNoVisibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible; }
        }
        /// <summary>
        /// Result is set before CloseWindowAlert, so code reacting to the close sees the answer.
        /// </summary>
        public ICommand YesCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = WCEngine.WEAlertAnswer.eAnswerYes;
                    AppManager.Instance.CloseWindowAlert();
                });
            }
        }
        public ICommand NoCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = WCEngine.WEAlertAnswer.eAnswerNo;
                    AppManager.Instance.CloseWindowAlert();
                });
            }
        }
        public ICommand OkCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = WCEngine.WEAlertAnswer.eAnswerOk;
                    AppManager.Instance.CloseWindowAlert();
                });
            }
        }
        public ICommand CancelCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = WCEngine.WEAlertAnswer.eAnswerCancel;
                    AppManager.Instance.CloseWindowAlert();
                });
            }
        }

        #endregion
    }
}
