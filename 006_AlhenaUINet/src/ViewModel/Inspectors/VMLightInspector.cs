/*
 * Exposes the selected light's settings to WPF bindings. Every property reads from and writes to
 * the `Data` of a `WCLightContainer` that arrives through the engine's `UIUpdateLightData` event.
 * Each setter writes one field, sets `mUndoable`, and calls `ValidateChange` with the matching
 * `WELightAction`, so the container learns which control changed. While an incoming update is
 * being applied, `_UpdateInProgress` is true and every setter does nothing. `Initialise` must run
 * before updates can arrive, and `Dispose` removes the handler. When no container has arrived yet,
 * getters return false, 0, "" or null.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections;
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using WindowsStyle.ViewModel;
using WindowsStyle.Validation;
using WCTools;
using WELightAction = Renderer.LightData.WELightAction;

namespace AlhenaUINet.ViewModel.Inspectors
{
    /// <summary>
    /// Holds no light values of its own apart from a cached color, a position label and the
    /// converted IES preview images; all other values live in the container's `Data`.
    /// </summary>
    public class VMLightInspector : VMBaseInspector
    {

        #region attributes, variables

        // Container
        Renderer.WCLightContainer _LContainer;

        // Light Color
        Color _LightColor;

        // Various 
        ArrayList _AIESPreviewImages;
        /// <summary>
        /// Taken from `mTransitionLabel` when several lights are selected and from `mPositionLabel`
        /// otherwise, so the position fields can show the matching caption.
        /// </summary>
        string _LabelPosition;

        #endregion

        #region properties

        // Light Color
        public Color LightColor
        {
            // Returns the copy built in `Instance_UIUpdateLightData`. It is not read from the
            // container on each get.
            get { return _LightColor; }
            set
            {
                // Writes only the three channels to the container and leaves `_LightColor` as it
                // was, so the getter shows the new color only after the next update event. Alpha
                // is dropped.
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mLightColorRed = value.R;
                    _LContainer.Data.mLightColorGreen = value.G;
                    _LContainer.Data.mLightColorBlue = value.B;
                    // Continuous values such as color and slider values take the base class
                    // `Undoable` flag, while discrete edits like name, toggles and popups always
                    // force `mUndoable` to true.
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeColor);
                }
            }
        }
        /// <summary>
        /// Each `...State` getter passes a per-control flag from the container straight through;
        /// with no container the flag is false.
        /// </summary>
        public bool LightColorState { get { return _LContainer == null ? false : _LContainer.Data.mLightColorState; } }

        public string LabelPosition { get { return _LabelPosition; } }

        // Name
        public string Name
        {
            get { return _LContainer == null ? "" : _LContainer.Data.mName; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mName = value;
                    // A rename is always recorded as undoable, whatever the base `Undoable` flag
                    // says.
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeName);
                }
            }
        }
        public bool NameState { get { return _LContainer == null ? false : _LContainer.Data.mNameState; } }

        // On/Off
        public bool? OnOff
        {
            get
            {
                if (_LContainer == null) return false;
                // Tri-state: when the container marks this control's undefined slot, null is
                // returned, so a bound checkbox shows the indeterminate state instead of a real
                // value.
                if (_LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_ONOFF]) return null;
                return _LContainer.Data.mOnOff;
            }
            set
            {
                // A null from the view, such as a checkbox cycling to indeterminate, is ignored,
                // so only a real true or false reaches the container.
                if (_UpdateInProgress == false && value != null)
                {
                    _LContainer.Data.mOnOff = (value == true) ? true : false;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeOnOff);
                }
            }
        }
        public bool OnOffState { get { return _LContainer == null ? false : _LContainer.Data.mOnOffState; } }

        // Lensflare Flag
        public bool LensflareFlagEnabled { get { return LensflareFlag == true ? true : false; } }
        /// <summary>
        /// Same tri-state pattern as `OnOff`; `LensflareFlagEnabled` above turns the null and false
        /// cases into false, for enabling dependent controls.
        /// </summary>
        public bool? LensflareFlag
        {
            get
            {
                if (_LContainer == null) return false;
                if (_LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_LENSFLAREFLAG]) return null;

                return _LContainer.Data.mLensflareFlag;
            }
            set
            {
                if (_UpdateInProgress == false && value != null)
                {
                    _LContainer.Data.mLensflareFlag = (value == true) ? true : false;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeLensflareOnOff);
                }
            }
        }
        public bool LensflareFlagState { get { return _LContainer == null ? false : _LContainer.Data.mLensflareFlagState; } }

        // Lensflare Type
        public Renderer.LightData.WELensFlareType LensflareType
        {
            // With no container the enum member whose value is 0 is returned.
            get { return _LContainer == null ? 0 : _LContainer.Data.mLensflareType; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mLensflareType = value;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeLensflareKind);
                }
            }
        }

        // Lensflare Size
        public double LensflareSizeMin { get { return _LContainer == null ? 0 : _LContainer.Data.mLensflareSizeMin; } }
        /// <summary>
        /// Min and max are read-only bounds supplied by the container, for a slider to bind
        /// against; the setter of `LensflareSizeValue` does not clamp to them.
        /// </summary>
        public double LensflareSizeMax { get { return _LContainer == null ? 0 : _LContainer.Data.mLensflareSizeMax; } }
        public double LensflareSizeValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mLensflareSizeValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mLensflareSizeValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeLensflareValue);
                }
            }
        }
        /// <summary>
        /// True when the container holds no single lens flare size to show; the size value itself
        /// is still returned by its own getter.
        /// </summary>
        public bool UndefinedLensflare { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_LENSFLARESIZE]; } }


        // Lock Coordinates
        public bool LockCoordinates
        {
            get { return _LContainer == null ? false : _LContainer.Data.mLockCoordinates; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mLockCoordinates = value;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeLockCoordinates);
                }
            }
        }
        /// <summary>
        /// Reports the container's locker flag, while `LockCoordinates` above carries the lock
        /// value itself.
        /// </summary>
        public bool LockerState { get { return _LContainer == null ? false : _LContainer.Data.mLockerState; } }


        // Near Distance
        public double NearDistance
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mNearDistance; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mNearDistance = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeNearDistance);
                }
            }
        }

        // Far Distance
        public double FarDistance
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mFarDistance; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mFarDistance = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeNearDistance);
                }
            }
        }

        public bool NearFarDistanceState { get { return _LContainer == null ? false : _LContainer.Data.mNearFarDistanceState; } }
        /// <summary>
        /// One undefined slot, `LIGHTCONTROL_NEARFARDISTANCE`, covers both the near and the far
        /// field.
        /// </summary>
        public bool UndefinedNearDistance { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_NEARFARDISTANCE]; } }

        // Falloff
        public double FallofMax { get { return _LContainer == null ? 0 : _LContainer.Data.mFallofMax; } }
        public double FallofMin { get { return _LContainer == null ? 0 : _LContainer.Data.mFallofMin; } }

        public double FallofValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mFallofValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mFallofValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeFallofValue);
                }
            }
        }

        public bool FallofState { get { return _LContainer == null ? false : _LContainer.Data.mFallofState; } }

        // Power
        public double PowerSliderMax { get { return _LContainer == null ? 0 : _LContainer.Data.mPowerSliderMax; } }
        public double PowerSliderMin { get { return _LContainer == null ? 0 : _LContainer.Data.mPowerSliderMin; } }

        /// <summary>
        /// The slider position and the numeric power are two separate fields with their own
        /// actions, `kChangePowerSlider` and `kChangePower`; the container receives whichever one
        /// the user moved.
        /// </summary>
        public double PowerSliderValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mPowerSliderValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mPowerSliderValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangePowerSlider);
                }
            }
        }

        public double PowerValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mPowerValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mPowerValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangePower);
                }
            }
        }
        public bool UndefinedPower { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_POWER]; } }
        public bool PowerState { get { return _LContainer == null ? false : _LContainer.Data.mPowerState; } }

        // Shadow Box
        public bool? ShadowBox
        {
            get
            {
                if (_LContainer == null) return false;
                if (_LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_SHADOWBOX]) return null;
                return _LContainer.Data.mShadowBox;
            }
            set
            {
                if (_UpdateInProgress == false && value != null)
                {
                    _LContainer.Data.mShadowBox = (value == true) ? true : false;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeShadowOnOff);
                }
            }
        }
        public bool ShadowBoxState { get { return _LContainer == null ? false : _LContainer.Data.mShadowBoxState; } }


        // Shadow Density
        public double ShadowDensityMax { get { return _LContainer == null ? 0 : _LContainer.Data.mShadowDensityMax; } }
        public double ShadowDensityMin { get { return _LContainer == null ? 0 : _LContainer.Data.mShadowDensityMin; } }

        public double ShadowDensityValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mShadowDensityValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mShadowDensityValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeShadowDensity);
                }
            }
        }
        public bool ShadowDensityState { get { return _LContainer == null ? false : _LContainer.Data.mShadowDensityState; } }
        public bool UndefinedShadowDensity { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_SHADOWDENSITY]; } }


        // Spot angle
        public double SpotAngleSliderMax { get { return _LContainer == null ? 0 : _LContainer.Data.mSpotAngleSliderMax; } }
        public double SpotAngleSliderMin { get { return _LContainer == null ? 0 : _LContainer.Data.mSpotAngleSliderMin; } }

        /// <summary>
        /// As with power, the slider and the typed angle (`SpotAngleValue`, `kChangeSpotAngleEdit`)
        /// are written and validated apart.
        /// </summary>
        public double SpotAngleSlider
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mSpotAngleSlider; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mSpotAngleSlider = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeSpotAngleSlider);
                }
            }
        }

        public double SpotAngleValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mSpotAngleValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mSpotAngleValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeSpotAngleEdit);
                }
            }
        }

        public bool SpotAngleState { get { return _LContainer == null ? false : _LContainer.Data.mSpotAngleState; } }
        public bool UndefinedSpotAngle { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_SPOTANGLE]; } }


        // Target
        public ArrayList TargetPopup { get { return _LContainer == null ? null : _LContainer.Data.mTargetPopup; } }
        /// <summary>
        /// Indexes `TargetPopup`, which gains an extra entry at position 0 on every update, so
        /// index 0 is that inserted platform string.
        /// </summary>
        public int TargetPopupIndex
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mTargetPopupIndex; }
            set
            {
                // Writing the same index again is skipped, so re-selecting the current item sends
                // no `kChangeTargetKind` and makes no undo entry.
                if (_UpdateInProgress == false && _LContainer.Data.mTargetPopupIndex != value)
                {
                    _LContainer.Data.mTargetPopupIndex = value;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeTargetKind);
                }
            }
        }

        public double TargetX
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mTargetX; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mTargetX = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeTargetX);
                }
            }
        }
        public bool UndefinedTargetX { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_VECTOR_X]; } }

        public double TargetY
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mTargetY; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mTargetY = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeTargetY);
                }
            }
        }
        public bool UndefinedTargetY { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_VECTOR_Y]; } }

        public double TargetZ
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mTargetZ; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mTargetZ = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeTargetZ);
                }
            }
        }
        public bool UndefinedTargetZ { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_VECTOR_Z]; } }

        public bool TargetState { get { return _LContainer == null ? false : _LContainer.Data.mTargetState; } }


        // Position
        public double PositionX
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mPositionX; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mPositionX = value;
                    _LContainer.Data.mUndoable = Undoable;
                    // With several lights selected the value is sent as a translation action
                    // instead of a position action, and `LabelPosition` shows the transition label
                    // for the same case.
                    if (_LContainer.Data.mMultipleLightsSelected ==  true)
                        _LContainer.ValidateChange(WELightAction.kChangeTranslationX);
                    else
                        _LContainer.ValidateChange(WELightAction.kChangePositionX);
                }
            }
        }
        public bool UndefinedPositionX 
        { 
            get 
            {
                if (_LContainer == null)
                    return false;
                // Picks the undefined slot that fits the same single or multiple selection rule as
                // the setter: a transition slot for several lights, a position slot for one.
                if (_LContainer.Data.mMultipleLightsSelected == true)
                    return _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_TRANSITIONX];
                return _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_POSITIONVALUEX]; 
            } 
        }

        public double PositionY
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mPositionY; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mPositionY = value;
                    _LContainer.Data.mUndoable = Undoable;
                    if (_LContainer.Data.mMultipleLightsSelected == true)
                        _LContainer.ValidateChange(WELightAction.kChangeTranslationY);
                    else
                        _LContainer.ValidateChange(WELightAction.kChangePositionY);
                }
            }
        }
        public bool UndefinedPositionY
        {
            get
            {
                if (_LContainer == null)
                    return false;
                if (_LContainer.Data.mMultipleLightsSelected == true)
                    return _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_TRANSITIONY];
                return _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_POSITIONVALUEY];
            }
        }

        public double PositionZ
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mPositionZ; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mPositionZ = value;
                    _LContainer.Data.mUndoable = Undoable;
                    if (_LContainer.Data.mMultipleLightsSelected == true)
                        _LContainer.ValidateChange(WELightAction.kChangeTranslationZ);
                    else
                        _LContainer.ValidateChange(WELightAction.kChangePositionZ);
                }
            }
        }
        public bool UndefinedPositionZ
        {
            get
            {
                if (_LContainer == null)
                    return false;
                if (_LContainer.Data.mMultipleLightsSelected == true)
                    return _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_TRANSITIONZ];
                return _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_POSITIONVALUEZ];
            }
        }

        public bool PositionState { get { return _LContainer == null ? false : _LContainer.Data.mPositionState; } }


        // AIES
        public bool AIESConfigurationState { get { return _LContainer == null ? false : _LContainer.Data.mAIESConfigurationState; } }

        public int AIESIndex
        {
            // `mAIESIndex` is unsigned and cast to int here; the setter casts back after rejecting
            // negatives.
            get { return _LContainer == null ? 0 : (int)_LContainer.Data.mAIESIndex; }
            set
            {
                // Negative indices, such as -1 from a list with nothing selected, are ignored.
                if (_UpdateInProgress == false && value >= 0)
                {
                    // `_AIESPreviewImages` holds one image per built-in entry plus a final browse
                    // icon. With 3 built-ins Count is 4 and Count - 1 is 3, so indices 0 to 2
                    // store the index and the index 3 goes to the else branch.
                    if (_AIESPreviewImages.Count - 1 > value)
                    {
                        _LContainer.Data.mAIESIndex = (uint)value;
                        _LContainer.Data.mUndoable = true;
                        _LContainer.ValidateChange(WELightAction.kChangeAIESConfiguration);
                    }
                    else
                    {
                        // Picking the final entry stores no index; it sends
                        // `kChangeAIESConfiguration` and then opens the file dialog through
                        // `Browse`, whose own `kChangeIESPath` follows if a file is chosen.
                        _LContainer.ValidateChange(WELightAction.kChangeAIESConfiguration);
                        Browse.Execute(null);
                    }
                }
            }
        }
        public string IESName { get { return _LContainer == null ? "" : _LContainer.Data.mIESName; } }
        public string IESPath
        {
            get
            {
                // A path is returned only when the stored index sits at or past the final browse
                // entry; for a built-in selection it is null.
                if (_LContainer != null && AIESIndex >= AIESPreviewImages.Count - 1)
                    return _LContainer.Data.mIESPath;
                return null;
            }
        }

        public BitmapImage AIESPreviewImage
        {
            get
            {
                // With no container an empty bitmap is returned, so the image binding gets an
                // image object instead of null.
                if (_LContainer == null)
                    return ImageTools.GetEmptyBitmapImage();

                else if (_LContainer.Data.mAIESPreviewImage != null && _LContainer.Data.mAIESPreviewImage.Length == 0 && _LContainer.Data.mAIESConfigurationState == true)
                    return ImageTools.GetResourceBitmapImage("img/img_ies_icon.png");

                // A non-null zero-length array while the configuration state is on shows the IES
                // icon resource; any other case converts the raw bytes.
                return ImageTools.ConvertToBitmapImage(_LContainer.Data.mAIESPreviewImage);
            }
        }
        public ArrayList AIESPreviewImages { get { return _AIESPreviewImages; } }

        // LightCone
        public bool? LightConeFlag
        {
            get
            {
                if (_LContainer == null) return false;
                if (_LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_LIGHTCONEFLAG]) return null;
                return _LContainer.Data.mLightConeFlag;
            }
            set
            {
                if (_UpdateInProgress == false && value != null)
                {
                    _LContainer.Data.mLightConeFlag = (value == true) ? true : false;
                    _LContainer.Data.mUndoable = true;
                    _LContainer.ValidateChange(WELightAction.kChangeLightConeFlag);
                }
            }
        }

        public double LightConeMin { get { return _LContainer == null ? 0 : _LContainer.Data.mLightConeMin; } }
        public double LightConeMax { get { return _LContainer == null ? 0 : _LContainer.Data.mLightConeMax; } }

        public double LightConeValue
        {
            get { return _LContainer == null ? 0 : _LContainer.Data.mLightConeValue; }
            set
            {
                if (_UpdateInProgress == false)
                {
                    _LContainer.Data.mLightConeValue = value;
                    _LContainer.Data.mUndoable = Undoable;
                    _LContainer.ValidateChange(WELightAction.kChangeLightConeEdit);
                }
            }
        }
        public bool LightConeState { get { return _LContainer == null ? false : _LContainer.Data.mLightConeState; } }

        public bool LightConeBoxState { get { return _LContainer == null ? false : _LContainer.Data.mLightConeBoxState; } }
        public bool UndefinedLightCone { get { return _LContainer == null ? false : _LContainer.Data.mUseUndefinedValue[(int)WELightControl.LIGHTCONTROL_LIGHTCONE]; } }

        #endregion


        #region actions

        public ICommand HelpClick
        {
            get
            {
                // Each get builds a new `RelayCommand`; the command keeps no state between uses.
                return new RelayCommand(x =>
                    {
                        AppManager.Instance.LaunchHelp(Renderer.WHelpType.HELP_SDK_NODE_TYPE_LIGHT);
                    });
            }
        }


        public ICommand OpenSubInspectorCoordinate
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Opens the light coordinates sub-inspector; nothing is written to the
                    // container here.
                    Engine.Instance.WSubInspector.ShowSubInspector(Renderer.SubInspector.SubInspectorType.LightCoordinates);
                });
            }
        }

        public ICommand Browse
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // A cancelled or empty dialog result ends the command, with no change and no
                    // undo entry.
                    string file = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetIESExtensionIn());
                    if (string.IsNullOrEmpty(file))
                        return;

                    // Even after a file is chosen, the path is dropped if an update is being
                    // applied at that moment.
                    if (_UpdateInProgress == false)
                    {
                        _LContainer.Data.mIESPath = file;
                        _LContainer.Data.mUndoable = true;
                        _LContainer.ValidateChange(WELightAction.kChangeIESPath);
                    }
                }
                    );
            }
        }

        #endregion



        #region Inspector methods

        /// <summary>
        /// Must run before the engine raises `UIUpdateLightData`, since the subscription made here
        /// is what fills `_LContainer`.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            // Clears any preview list left over, so `AIESPreviewImages` is null until the first
            // update fills it.
            _AIESPreviewImages = null;

            this.InspectorType = WEInspectorKind.kWEInspectorLight;

            // Event
            Renderer.Engine.Instance.UIUpdateLightData += new Renderer.Engine.UpdateLightDataHandler(Instance_UIUpdateLightData);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unsubscribing with a new delegate works because delegates built on the same method
            // and instance compare as equal, so this removes the handler added in `Initialise`.
            Renderer.Engine.Instance.UIUpdateLightData -= new Renderer.Engine.UpdateLightDataHandler(Instance_UIUpdateLightData);
        }


        private void Instance_UIUpdateLightData(Renderer.WCLightContainer Container)
        {
            // Raising the guard first makes every setter a no-op while fields change, so values
            // pushed back by bindings during the refresh are not sent to the container as user
            // edits.
            _UpdateInProgress = true;
            // The latest container replaces the previous one, and all getters read from it from
            // now on.
            _LContainer = Container;


            // Done before the refresh call so that `LabelPosition` already holds the right caption
            // when bindings read it.
            if (_LContainer.Data.mMultipleLightsSelected == true)
            {
                _LabelPosition = Container.Data.mTransitionLabel;
            }
            else
            {
                _LabelPosition = Container.Data.mPositionLabel;
            }
            
            // Changes the container's own list: the platform string takes position 0 and every
            // entry shifts by one, which `TargetPopupIndex` relies on.
            _LContainer.Data.mTargetPopup.Insert(0, Renderer.Engine.Instance.GetPlatformString("str_Light_Target1"));

            // The cached color is rebuilt from the three byte channels, fully opaque, because
            // `Color.FromRgb` sets alpha to 255.
            _LightColor = Color.FromRgb(_LContainer.Data.mLightColorRed, _LContainer.Data.mLightColorGreen, _LContainer.Data.mLightColorBlue);

            // AIES
            _AIESPreviewImages = new ArrayList();
            // Each raw byte array from the container becomes one bitmap, in the same order, so
            // list positions match `mAIESIndex` values.
            foreach (byte[] array in _LContainer.Data.mAIESPreviewImages)
                _AIESPreviewImages.Add(ImageTools.ConvertToBitmapImage(array));

            // The icon appended last is the browse entry; the `AIESIndex` setter and the `IESPath`
            // getter both find it as Count - 1.
            _AIESPreviewImages.Add(ImageTools.GetResourceBitmapImage("img/img_ies_icon.png"));
            // After conversion the raw arrays are cleared and the list reference is set to null,
            // so the converted list here is the only copy left.
            _LContainer.Data.mAIESPreviewImages.Clear();
            _LContainer.Data.mAIESPreviewImages = null;

            // Change notification is raised once, after every field has been refreshed, while the
            // guard is still up; the guard is cleared only after this call returns.
            OnPropertyChanged();
            _UpdateInProgress = false;
        }    

        #endregion
    }
}
