/*
 * Backs the alert dialog. The caller sets AlertType, which also sets the icon category InfoType,
 * and optionally sets Message or the serial fields. Each of the four answer commands stores its
 * answer in Result and then asks AppManager to close the alert window. Result is therefore meant
 * to be read after the window closes.
 */
using System;
using System.Windows.Input;
using WindowsStyle.Commands;
using ProtectionUINet.Wrapper;
using System.Windows;

namespace ProtectionUINet.ViewModel
{
    public class VMWindowAlert : VMBase<VMWindowAlert>
    {
        /// <summary>
        /// Numeric values 0, 1 and 2 are what the int-typed InfoType property exposes to bindings.
        /// </summary>
        public enum InfoTypes
        {
            Info = 0,
            Warning,
            Error
        }
        #region Fields

        /// <summary>
        /// Setting this through AlertType also overwrites _InfoType.
        /// </summary>
        private PROTECTION_ProtectionWrapper.WCEngine.WEAlertType _AlertType;
        /// <summary>
        /// Stays at the enum's default until one of the answer commands runs.
        /// </summary>
        private PROTECTION_ProtectionWrapper.WCEngine.WEAlertAnswer _Result;
        private Visibility _MessageVisibility;
        private Visibility _ReaffectVisibility;
        private String _StringID;
        private String _Message;
        private bool _IsSerial;
        private String _SerialNumber;
        /// <summary>
        /// Written both by the AlertType setter and by the InfoType setter; whichever runs last
        /// wins.
        /// </summary>
        private InfoTypes _InfoType;

        #endregion
        #region Public Properties

        /// <summary>
        /// Exposed as int so the view can bind to a number. The setter casts without a range check,
        /// so 7 is stored as (InfoTypes)7.
        /// </summary>
        public int InfoType { get { return (int)_InfoType; } set { _InfoType = (InfoTypes)value; } }
        public String SerialNumber 
        { 
            get { return _SerialNumber; }
            set { _SerialNumber = value; OnPropertyChanged(@"SerialNumber"); }
        }
        public bool IsSerial
        {
            get { return _IsSerial; }
            set { _IsSerial = value; OnPropertyChanged(@"IsSerial"); }
        }
        /// <summary>
        /// Besides the text, this setter drives MessageVisibility. Null collapses the message area,
        /// while any other value, including "", makes it visible. Unlike SerialNumber and IsSerial,
        /// it raises no OnPropertyChanged.
        /// </summary>
        public String Message 
        { 
            get { return _Message; }
            set 
            { 
                _Message = value;
                if (value != null)
                {
                    MessageVisibility = Visibility.Visible;
                }
                else
                {
                    MessageVisibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Plain auto-style properties with no change notification follow, so the view sees only
        /// values set before it reads them.
        /// </summary>
        public String StringID { get { return _StringID; } set { _StringID = value; } }
        public Visibility ReaffectVisibility
        {
            get { return _ReaffectVisibility; }
            set { _ReaffectVisibility = value; }
        }
        public Visibility MessageVisibility
        {
            get { return _MessageVisibility; }
            set { _MessageVisibility = value; }
        }
        public PROTECTION_ProtectionWrapper.WCEngine.WEAlertAnswer Result { get { return _Result; } set { _Result = value; } }
        public PROTECTION_ProtectionWrapper.WCEngine.WEAlertType AlertType 
        { 
            get 
            { 
                return _AlertType;
            }
            // The three critical alert types map to Warning, the three error types to Error and
            // every other type to Info. Setting InfoType afterwards overrides this.
            set 
            {
                _AlertType = value;
                if (_AlertType == PROTECTION_ProtectionWrapper.WCEngine.WEAlertType.eTypeCriticalOk
                    || _AlertType == PROTECTION_ProtectionWrapper.WCEngine.WEAlertType.eTypeCriticalYesNo
                    || _AlertType == PROTECTION_ProtectionWrapper.WCEngine.WEAlertType.eTypeCriticalQuit)
                { _InfoType = InfoTypes.Warning; }
                else if (_AlertType == PROTECTION_ProtectionWrapper.WCEngine.WEAlertType.eTypeErrorOk
                    || _AlertType == PROTECTION_ProtectionWrapper.WCEngine.WEAlertType.eTypeErrorYesNo
                    || _AlertType == PROTECTION_ProtectionWrapper.WCEngine.WEAlertType.eTypeErrorQuit)
                { _InfoType = InfoTypes.Error; }
                else
                { _InfoType = InfoTypes.Info; }
            }
        }
        /// <summary>
        /// Each read of a command property builds a new RelayCommand. The order inside is fixed:
        /// Result is written before CloseWindowAlert, so it is already set when the window closes.
        /// </summary>
        public ICommand YesCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = PROTECTION_ProtectionWrapper.WCEngine.WEAlertAnswer.eAnswerYes;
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
                    Result = PROTECTION_ProtectionWrapper.WCEngine.WEAlertAnswer.eAnswerNo;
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
                    Result = PROTECTION_ProtectionWrapper.WCEngine.WEAlertAnswer.eAnswerOk;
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
                    Result = PROTECTION_ProtectionWrapper.WCEngine.WEAlertAnswer.eAnswerCancel;
                    AppManager.Instance.CloseWindowAlert();
                });
            }
        }

        #endregion     
        #region Base Methods

        /// <summary>
        /// base.Init runs first, then the reassign area is hidden by default.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            ReaffectVisibility = Visibility.Collapsed;
        }
        
        #endregion
    }
}
