/*
 * Shows the render-parameter dialog and sends its buttons to the render-parameter container that
 * the engine's sub-inspector supplies. Initialise subscribes to the OpenFinal message and to the
 * sub-inspector's render-param update event. An update that is flagged open, arriving while
 * opening is allowed, stores the container and opens the dialog. The three commands then act on
 * that stored container, and Dispose drops it and removes both subscriptions.
 */
using System;
using Renderer;
using WindowsStyle.EventCommunication;
using AlhenaUINet.Wrapper;
using System.Windows;
using WindowsStyle.Commands;
using System.Windows.Input;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogRenderer : VMBaseDialog
    {
        #region Members

        /// <summary>
        /// Cleared when an OpenFinal message carries true and set again when it carries false;
        /// while it is false, render-param updates do not open the dialog.
        /// </summary>
        private bool _CanOpen;
        /// <summary>
        /// Container from the last update that opened the dialog; the default commands and the help
        /// lookup both read it.
        /// </summary>
        private WCRenderParamContainer _RPContainer;

        #endregion

        #region Accessors

        public ICommand UseDefaultClick
        {
            get
            {
                // Each read of the property builds a new command object; the command parameter is
                // ignored.
                return new RelayCommand(dum =>
                    {
                            _RPContainer.UseDefault();
                    });
            }
        }

        public ICommand SetDefaultClick
        {
            get
            {
                return new RelayCommand(dum =>
                    {
                        _RPContainer.SetDefault();
                    });
            }
        }
        
        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(LaunchDialogHelp);
            }
        }
        #endregion

        #region Overloads methods

        
        public override void Initialise()
        {
            base.Initialise();

            _InspectorType = SubInspector.SubInspectorType.RenderParam;
            _CanOpen = true;

            // Only bool payloads count: true blocks opening, false allows it, and any other
            // payload leaves the flag unchanged.
            Messager<EActionType>.Subscribe(EActionType.OpenFinal, this, delegate(MessagerArg<EActionType> arg)
            {
                if (arg.Arg is bool)
                {
                    _CanOpen = !(bool)arg.Arg;
                }
            });
            Engine.Instance.WSubInspector.UIUpdateRenderParam += new SubInspector.UpdateRenderParamHandler(WSubInspector_UIUpdateRenderParam);
        }

        public override void Dispose()
        {
            base.Dispose();

             _RPContainer = null;
            
            Messager<EActionType>.Unsubscribe(EActionType.OpenFinal, this);
            // Removing a newly created delegate works because delegates compare equal when they
            // wrap the same method on the same instance.
            Engine.Instance.WSubInspector.UIUpdateRenderParam -= new SubInspector.UpdateRenderParamHandler(WSubInspector_UIUpdateRenderParam);
         }

        #endregion

        #region Private methods

        private void WSubInspector_UIUpdateRenderParam(WCRenderParamContainer Container)
        {
            // Both the container's own open flag and the local flag must be true; otherwise the
            // update is ignored and the previously stored container stays.
            if (Container.mIsOpen && _CanOpen)
            {
                _RPContainer = Container;
                IsOpen = true;
            }
        }

        private void LaunchDialogHelp(object x)
        {
            // Help topic used when the dialog type matches none of the cases below.
            WHelpType lHelpID = WHelpType.ePrint;

            switch (_RPContainer.Data.mDialogType)
            {
                case RenderParamData.WEDialogType.eViewObject:
                    lHelpID = WHelpType.eQTVR;
                    break;
                case RenderParamData.WEDialogType.eViewpoint:
                    lHelpID = WHelpType.eDialogRender;
                    break;

                case RenderParamData.WEDialogType.eParallelView:
                    lHelpID = WHelpType.eDialogBatch;
                    break;

                case RenderParamData.WEDialogType.ePanorama:
                    lHelpID = WHelpType.eDialogPanoramik;
                    break;

                case RenderParamData.WEDialogType.eAnimation:
                    lHelpID = WHelpType.eDialogAnimation;
                    break;
            }
            AppManager.Instance.LaunchHelp(lHelpID);
        }

        #endregion
    }
}
