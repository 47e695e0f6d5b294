/*
 * Exposes the light coordinate fields of a container sent by the rendering engine's sub-inspector
 * as bindable properties for a dialog. Initialise subscribes to the engine's light coordinates
 * update event, and Dispose unsubscribes. Each update with mIsOpen set stores the container,
 * prepends a localized entry to its target list and calls OnPropertyChanged. Getters read the
 * container's Data and fall back to false, 0, an empty string or null until a container has
 * arrived. Setters write into Data and report the edit through ValidateChange with the matching
 * action, except while _UpdateInProgress marks an engine-driven refresh.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    /// <summary>
    /// _UpdateInProgress, IsOpen, _InspectorType and OnPropertyChanged are not declared in this
    /// class and are inherited from VMBaseDialog.
    /// </summary>
    public class VMDialogLightCoordinates : VMBaseDialog
    {
        /// <summary>
        /// Set only by the update handler and cleared by Dispose. Null means no open inspector data
        /// has arrived yet, which is why the getters test it before reading Data.
        /// </summary>
        WCLightCoordinatesContainer _VCContainer;

        /// <summary>
        /// Has no setter, so the dialog only reads this flag from Data. The same holds for the
        /// other State properties and for MultipleLightsSelected.
        /// </summary>
        public bool AltitudeState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mAltitudeState;
                }
                return false;
            }
        }

        public bool LockCoordinates
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mLockCoordinates;
                }
                return false;
            }
            set
            {
                // Values that bindings push back during a refresh are ignored here, so the refresh
                // is not reported as a user edit through ValidateChange.
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mLockCoordinates = value;
                    // The call carries only the action code, so the new value travels in Data and
                    // has to be written before the call.
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeLockCoordinates);
                }
            }
        }

        public bool LockerState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mLockerState;
                }
                return false;
            }
        }

        public string PositionLabel
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionLabel;
                }
                return "";
            }
        }

        public string TranslationLabel
        {
            get
            {
                if (_VCContainer != null)
                {
                    // Reads the field named mTransitionLabel in Data.
                    return _VCContainer.Data.mTransitionLabel;
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the container's own list, which the update handler has already extended with a
        /// leading localized entry. It is null before any update.
        /// </summary>
        public ArrayList TargetPopup
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetPopup;
                }
                return null;
            }
        }

        /// <summary>
        /// Index into the list exposed by TargetPopup, whose entry 0 is the string inserted by the
        /// update handler.
        /// </summary>
        public UInt32 TargetPopupIndex
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetTypeIndex;
                }
                return 0;
            }
            set
            {
                // ValidateChange is skipped when the index is unchanged, so re-selecting the
                // current entry does not report kChangeTargetKind.
                if (!_UpdateInProgress && _VCContainer.Data.mTargetTypeIndex != value)
                {
                    _VCContainer.Data.mTargetTypeIndex = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTargetKind);
                }
            }
        }

        public Double TargetX
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetX;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTargetX = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTargetX);
                }
            }
        }

        /// <summary>
        /// True when the container flags this value as undefined. mUseUndefinedValue is indexed by
        /// the numeric value of the same action that the TargetX setter reports, and the other
        /// Undefined properties follow the same pairing.
        /// </summary>
        public bool UndefinedTargetX
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangeTargetX]))
                    return true;
                return false;
            }
        }

        public Double TargetY
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetY;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTargetY = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTargetY);
                }
            }
        }

        public bool UndefinedTargetY
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangeTargetY]))
                    return true;
                return false;
            }
        }

        public Double TargetZ
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetZ;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTargetZ = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTargetZ);
                }
            }
        }

        public bool UndefinedTargetZ
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangeTargetZ]))
                    return true;
                return false;
            }
        }

        public bool TargetKindState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetKindState;
                }
                return false;
            }
        }

        public bool TargetCoordState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetCoordState;
                }
                return false;
            }
        }

        public Double PositionX
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionX;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mPositionX = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangePositionX);
                }
            }
        }

        public bool UndefinedPositionX
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangePositionX]))
                    return true;
                return false;
            }
        }

        public Double PositionY
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionY;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mPositionY = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangePositionY);
                }
            }
        }

        public bool UndefinedPositionY
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangePositionY]))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Edits to this Z value report kChangePositionUIZ.
        /// </summary>
        public Double UIPositionZ
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mUIPositionZ;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mUIPositionZ = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangePositionUIZ);
                }
            }
        }

        /// <summary>
        /// Checks the kChangePositionUIZ slot, the action the UIPositionZ setter reports, so this
        /// flag pairs with UIPositionZ.
        /// </summary>
        public bool UndefinedPositionZ
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangePositionUIZ]))
                    return true;
                return false;
            }
        }

        public bool PositionState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionState;
                }
                return false;
            }
        }

        public bool MultipleLightsSelected
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mMultipleLightsSelected;
                }
                return false;
            }
        }

        public Double TranslationX
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTranslationX;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTranslationX = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTranslationX);
                }
            }
        }
        
        public bool UndefinedTranslationX
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangeTranslationX]))
                    return true;
                return false;
            }
        }

        public Double TranslationY
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTranslationY;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTranslationY = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTranslationY);
                }
            }
        }

        public bool UndefinedTranslationY
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangeTranslationY]))
                    return true;
                return false;
            }
        }

        public Double TranslationZ
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTranslationZ;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTranslationZ = value;
                    _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeTranslationZ);
                }
            }
        }

        public bool UndefinedTranslationZ
        {
            get
            {
                if ((_VCContainer != null) && (_VCContainer.Data.mUseUndefinedValue[(int)LightCoordinatesData.WELightCoordAction.kChangeTranslationZ]))
                    return true;
                return false;
            }
        }

        public bool TranslationState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTranslationState;
                }
                return false;
            }
        }

        /// <summary>
        /// The setter is not gated by _UpdateInProgress. Every write stores the value and then
        /// calls ToggleLightReferenceAltitudePickingMode, including a write made during a refresh.
        /// </summary>
        public bool PickingState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPickingState;
                }
                return false;
            }
            set
            {
                _VCContainer.Data.mPickingState = value;
                _VCContainer.ToggleLightReferenceAltitudePickingMode();
            }
        }

        public float Altitude
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mAltitude;
                }
                return 0;
            }
            set
            {
                // This setter also checks for a container, so an edit made before any update is
                // dropped and does not reach ValidateChange.
                if (!_UpdateInProgress)
                {
                    if (_VCContainer != null)
                    {
                        _VCContainer.Data.mAltitude = value;
                        _VCContainer.ValidateChange(LightCoordinatesData.WELightCoordAction.kChangeAltitudeEdit);
                    }
                }
            }
        }

        /// <summary>
        /// A new RelayCommand is built on each read. Executing it opens help for the
        /// Tags.InfoInspectorLights topic, cast to WHelpType.
        /// </summary>
        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x => AppManager.Instance.LaunchHelp((Renderer.WHelpType)Tags.InfoInspectorLights));
            }
        }

        public override void Initialise()
        {
            base.Initialise();
            // The sub-inspector type is set before subscribing, so it is already in place when the
            // first update can arrive.
            _InspectorType = SubInspector.SubInspectorType.LightCoordinates;
            // The subscription lasts until Dispose. Without it no container reaches this view
            // model, and every getter keeps returning its default.
            Renderer.Engine.Instance.WSubInspector.UIUpdateLightCoordinatesParam += new SubInspector.UpdateLightCoordinatesParamHandler(WSubInspector_UIUpdateLightCoordinatesParam);
        }
        public override void Dispose()
        {
            base.Dispose();
            // Clearing the container makes the getters fall back to their defaults again.
            _VCContainer = null;
            // Removing a new delegate instance works because delegates compare equal when they
            // wrap the same method on the same target.
            Renderer.Engine.Instance.WSubInspector.UIUpdateLightCoordinatesParam -= new SubInspector.UpdateLightCoordinatesParamHandler(WSubInspector_UIUpdateLightCoordinatesParam);
        }

        private void WSubInspector_UIUpdateLightCoordinatesParam(WCLightCoordinatesContainer Container)
        {
            // An update with mIsOpen false is ignored entirely, so the previous container and
            // IsOpen stay as they were.
            if (Container.mIsOpen)
            {
                // Set before anything changes, so bindings that write values back while they
                // refresh hit the guarded setters and do not call ValidateChange.
                _UpdateInProgress = true;

                IsOpen = true;
                _VCContainer = Container;
                // Inserts the localized string for the key str_Light_Target1 at the head of the
                // container's list. The list is changed in place, so TargetPopup shows the string
                // as entry 0 and the container's other entries each move up one index.
                _VCContainer.Data.mTargetPopup.Insert(0, Engine.Instance.GetPlatformString("str_Light_Target1"));

                OnPropertyChanged();
                // Cleared only after the notification, so edits made later from the dialog reach
                // ValidateChange again.
                _UpdateInProgress = false;
            }
        }
    }
}
