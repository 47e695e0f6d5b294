/*
 * Holds the state and answer commands for the alert window. Callers set AlertType, Message and
 * DeleteLayerValues, and those setters derive the icon category and which sections are visible.
 * Each answer command stores a WEAlertAnswer in Result before asking AppManager to close the Alert
 * window, so Result holds the choice once the window closes. None of the setters here raise a
 * property-changed notification.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Wrapper = AlhenaUINet.Wrapper;

using Renderer;
using WindowsStyle.Commands;


namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowAlert : VMBase
    {
        /// <summary>
        /// The declaration order fixes the integer values Info = 0, Warning = 1 and Error = 2,
        /// which the InfoType property exposes.
        /// </summary>
        public enum InfoTypes
        {
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// A non-null value switches on the delete-layer section and replaces StringID; see the
        /// setter.
        /// </summary>
        WCDeleteLayerValues _DeleteLayerValues;

        Engine.WEAlertType _AlertType;
        Engine.WEAlertAnswer _Result;

        Visibility _DeleteLayerVisibility;
        Visibility _MessageVisibility;
        Visibility _ReaffectVisibility;

        string _SerialNumber;
        string _StringID;

        string _Message;



        InfoTypes _InfoType;

        /// <summary>
        /// 0 : info, 1 : Warning, 2 : Error
        /// </summary>
        public int InfoType
        {
            get
            {
                // For example, an Error alert reads as 2.
                return (int)_InfoType;
            }
            set
            {
                // The value is not range-checked. Assigning 5 stores an enum value with no name.
                // Setting AlertType later overwrites this field.
                _InfoType = (InfoTypes)value;
            }
        }


        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }

        /// <summary>
        /// Message to show (if different of null)
        /// </summary>
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;

                // Only null hides the message. An empty string still counts as non-null and makes
                // it visible.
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

        public string StringID
        {
            get
            {
                return _StringID;
            }
            set
            {
                _StringID = value;
            }
        }

        public Visibility DeleteLayerVisibility
        {
            get
            {
                return _DeleteLayerVisibility;
            }
            set
            {
                _DeleteLayerVisibility = value;
            }
        }

        public Visibility ReaffectVisibility
        {
            get
            {
                return _ReaffectVisibility;
            }
            set
            {
                _ReaffectVisibility = value;
            }
        }

        public Visibility MessageVisibility
        {
            get
            {
                return _MessageVisibility;
            }
            set
            {
                _MessageVisibility = value;
            }
        }

        public Engine.WEAlertAnswer Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }

        public Engine.WEAlertType AlertType
        {
            get
            {
                return _AlertType;
            }
            set
            {
                _AlertType = value;

                // The three Critical types map to Warning and the three Error types map to Error.
                // Every other type falls to Info. Each assignment to AlertType recomputes the
                // category.
                if (_AlertType == Engine.WEAlertType.eTypeCriticalYesNo || _AlertType == Engine.WEAlertType.eTypeCriticalOk
                    || _AlertType == Engine.WEAlertType.eTypeCriticalQuit)
                {
                    // This writes the field directly, so a value set earlier through InfoType is
                    // replaced.
                    _InfoType = InfoTypes.Warning;
                }
                else if (_AlertType == Engine.WEAlertType.eTypeErrorOk || _AlertType == Engine.WEAlertType.eTypeErrorYesNo
                    || _AlertType == Engine.WEAlertType.eTypeErrorQuit)
                {
                    _InfoType = InfoTypes.Error;
                }
                else
                {
                    _InfoType = InfoTypes.Info;
                }
            }
        }

        public WCDeleteLayerValues DeleteLayerValues
        {
            get
            {
                return _DeleteLayerValues;
            }
            set
            {
                _DeleteLayerValues = value;

                if (value != null)
                {
                    // The platform string's literal backslash-n pairs become ". ". For example, a
                    // string of the form First\nSecond reads "First. Second". Any non-null
                    // assignment overwrites StringID.
                    StringID = Engine.Instance.GetPlatformString("str_Label_AlertDeleteLayer").Replace("\\n", ". ");

                    DeleteLayerVisibility = Visibility.Visible;
                }
                else
                {
                    // A null value hides the section but leaves StringID as it was.
                    DeleteLayerVisibility = Visibility.Collapsed;
                }
            }
        }

        public ICommand YesCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Result is assigned before the window closes, so code that runs on close
                    // already sees the answer. The other three commands follow the same order.
                    Result = Engine.WEAlertAnswer.eAnswerYes;
                    Wrapper.AppManager.Instance.CloseWindow(Wrapper.AppManager.WEWindowType.Alert);
                });
            }
        }

        public ICommand NoCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = Engine.WEAlertAnswer.eAnswerNo;
                    Wrapper.AppManager.Instance.CloseWindow(Wrapper.AppManager.WEWindowType.Alert);
                });
            }
        }

        public ICommand OkCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = Engine.WEAlertAnswer.eAnswerOk;
                    Wrapper.AppManager.Instance.CloseWindow(Wrapper.AppManager.WEWindowType.Alert);
                });
            }
        }

        public ICommand CancelCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Result = Engine.WEAlertAnswer.eAnswerCancel;
                    Wrapper.AppManager.Instance.CloseWindow(Wrapper.AppManager.WEWindowType.Alert);
                });
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            // The reassign section starts hidden. Nothing in this class makes it visible apart
            // from its own setter.
            ReaffectVisibility = Visibility.Collapsed;
        }
    }
}
