/*
 * View model for an animation parameter inspector dialog. Initialise subscribes to the engine's
 * sub-inspector update event. When an update arrives with its container marked open, the handler
 * shows the dialog, stores the container and raises a property change while _UpdateInProgress is
 * set, so bound setters leave the data untouched. The Type setter then writes the user's choice
 * into the container data and asks the container to validate it. Dispose drops the container and
 * unsubscribes.
 */
using System;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows;

using Renderer;
using mshtml;

using WindowsStyle;
using WindowsStyle.TreeView;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;

using AlhenaUINet.ViewModel;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogAnimationParameter : VMBaseDialog
    {
        /// <summary>
        /// Container supplied by the last open update event; it is null before the first one and
        /// after Dispose.
        /// </summary>
        private WCAnimationParameterContainer _APContainer;

        public AnimationParameterData.WEAnimationParametersType Type
        {
            // With no container the dialog reports kNormal.
            get { return _APContainer != null ? _APContainer.Data.mType : AnimationParameterData.WEAnimationParametersType.kNormal; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _APContainer.Data.mType = value;
                    // The change is validated as a placement change whichever type was chosen.
                    _APContainer.ValidateChange(AnimationParameterData.WEAnimationParametersAction.kChangePlacement);
                }
            }
        }
        
        public ICommand HelpClick
        {
            get
            {
                // A new command is built on each read of the property.
                return new RelayCommand((x) =>
                {
                    AppManager.Instance.LaunchHelp(WHelpType.WHELP_INSPECTOR_ANIMATIONPARAMETER);
                }
                );
            }
        }
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.AnimationParameter;
            Renderer.Engine.Instance.WSubInspector.UIUpdateAnimationParameterParam += new SubInspector.UpdateAnimationParameterParamHandler(WSubInspector_UIUpdateAnimationParameterParam);
        }
        public override void Dispose()
        {
            base.Dispose();
            _APContainer = null;
            // Unsubscribing works with a new delegate because C# compares delegates by target and
            // method.
            Renderer.Engine.Instance.WSubInspector.UIUpdateAnimationParameterParam -= new SubInspector.UpdateAnimationParameterParamHandler(WSubInspector_UIUpdateAnimationParameterParam);
        }
        private void WSubInspector_UIUpdateAnimationParameterParam(WCAnimationParameterContainer Container)
        {
            // Updates for a closed container are ignored, and the previous container stays in
            // place.
            if (Container.mIsOpen)
            {
                IsOpen = true;
                _UpdateInProgress = true;
                _APContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
            }
        }
    }
}
