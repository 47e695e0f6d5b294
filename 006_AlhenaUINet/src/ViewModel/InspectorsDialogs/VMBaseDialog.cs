/*
 * Base view model for sub-inspector dialogs. It tracks whether the dialog is open and offers
 * commands that publish open and close messages. Its OK, apply-to-all and cancel commands close
 * the dialog kind named by _InspectorType with the matching closing action. Derived dialogs set
 * _InspectorType and set IsOpen to true when their data arrives.
 */
using System.Windows;
using System.Windows.Input;

using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMBaseDialog : VMBase
    {
        /// <summary>
        /// Set by derived classes, for example in their Initialise after the base call; until then
        /// it holds the enum's default value, and that value is what the close commands would pass.
        /// </summary>
        protected Renderer.SubInspector.SubInspectorType _InspectorType;

        private bool _IsOpen = false;

        #region Public properties

        /// <summary>
        /// Unlike IsEnabled, this setter raises the change notification even when the value has not
        /// changed.
        /// </summary>
        public virtual bool IsOpen { get { return _IsOpen; } set { _IsOpen = value; OnPropertyChanged("IsOpen"); } }

        #endregion

        #region Commands

        /// <summary>
        /// These two commands only publish a message and do not change IsOpen themselves.
        /// </summary>
        public ICommand OpenCmd
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.SubInspectorOpen));
                    }
                );
            }
        }
        public ICommand CloseCmd
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.SubInspectorClose));
                    }
                );
            }
        }
        public virtual ICommand ApplyClick
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {           
                        // The IsOpen guard makes repeated clicks harmless: only the first one
                        // closes the sub-inspector, because IsOpen is cleared before Close is
                        // called.
                        if(IsOpen)
                        {
                            IsOpen = false;
                            Renderer.Engine.Instance.WSubInspector.Close(_InspectorType, Renderer.SubInspector.WEDialogClosingAction.eOK);
                        }
                    }
                );
            }
        }
        public ICommand ApplyAllClick
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        if (IsOpen)
                        {
                            IsOpen = false;
                            Renderer.Engine.Instance.WSubInspector.Close(_InspectorType, Renderer.SubInspector.WEDialogClosingAction.eApplyToAll);
                        }
                    }
                );
            }
        }
        public virtual ICommand CancelClick
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        if (IsOpen)
                        {
                            IsOpen = false;
                            Renderer.Engine.Instance.WSubInspector.Close(_InspectorType, Renderer.SubInspector.WEDialogClosingAction.eCancel);
                        }
                    }
                );
            }
        }
        #endregion

        #region Event
        public override void Initialise()
        {
            base.Initialise();            
            // Resets the open state on every Initialise, which also raises a notification, so a
            // reused view model starts closed.
            IsOpen = false;
        }

        #endregion
    }
}
