/*
 * Backs an inspector panel that edits a multi-texture shader by reading and writing the fields of
 * a shader container that the engine supplies. The container arrives through the engine's
 * UIUpdateMultiTextureShaderData event, so Initialise must subscribe before any edit can reach it,
 * and Dispose removes the same handler. When the event fires, the handler stores the container,
 * refreshes the cached mix colour and raises a parameterless OnPropertyChanged while
 * _UpdateInProgress is set. Each editable setter writes one Data field, sets mUndoable and calls
 * ValidateChange with a matching WEShaderAction code. The size slider is a logarithmic control
 * scaled around a saved base size instead of an absolute value.
 */
using System;
using System.Windows.Input;
using WindowsStyle.Commands;
using System.Collections;
using System.Windows.Media;

using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    /// <summary>
    /// Getters fall back to 0, false or null until the first engine update supplies a container.
    /// Setters are guarded only by _UpdateInProgress, so the container must already be set when a
    /// binding writes a value.
    /// </summary>
    public class VMBoxMultiTextureShader : VMBase
    {
        //Rotation c'est l'angle du motif
        //RotationDegree c'est la rotation du shader 
        //Projection (defini par le soft) c'est la liste des formes de projections du shader
        #region Data

        WCMultiTextureShaderContainer _MTSContainer = null;
        /// <summary>
        /// Cached copy of the container's colour, rebuilt from the three byte channels on every
        /// engine update; the MixColor setter does not refresh it.
        /// </summary>
        Color _MixColor;
        /// <summary>
        /// Logarithmic slider position between SizeMin and SizeMax; ln 2 is the midpoint that maps
        /// back to exactly _SizeValueSave.
        /// </summary>
        double _SizeValuePercent;
        /// <summary>
        /// Base size the size slider scales around. It is reset on the first update after
        /// Initialise, when a size is typed into SizeValue and when a slider drag ends.
        /// </summary>
        double _SizeValueSave;
        /// <summary>
        /// False until the first engine update after Initialise has set the size base, so later
        /// updates do not move the slider back to its midpoint.
        /// </summary>
        bool _Init=false;

        /// <summary>
        /// Read returns the cached colour from the last engine update, so a write shows only after
        /// the engine echoes it back through the update event.
        /// </summary>
        public Color MixColor
        {
            get { return _MixColor; }
            set
            {
                // Skipping writes during a refresh stops the bindings' own re-reads from being
                // sent back to the container as new user edits.
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mColorRed = value.R;
                    _MTSContainer.Data.mColorGreen = value.G;
                    _MTSContainer.Data.mColorBlue = value.B;
                    // Undoable comes from the base class, so whether this change is recorded for
                    // undo depends on that shared setting.
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMixColor);
                }
            }
        }
        /// <summary>
        /// Read-only flag taken from the container, typically used by the view to enable or show
        /// the colour-merging control.
        /// </summary>
        public bool ColorMergingState
        {
            get 
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mColorMergingState;
                return false;
            }
        }
        /// <summary>
        /// Returns false when no container has been received yet, so a bound toggle starts
        /// unchecked.
        /// </summary>
        public bool UseColorMerging
        {
            get
            {
                if (_MTSContainer == null)
                    return false;
                return _MTSContainer.Data.mUseColorMerging;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mUseColorMerging = value;
                    // This toggle is always marked undoable, regardless of the base class's
                    // Undoable setting.
                    _MTSContainer.Data.mUndoable = true;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeUseMixColor);
                }
            }
        }
        /// <summary>
        /// Writes go to mRotationDegree with kChangeAngle, separately from Rotation, which uses the
        /// slider action code.
        /// </summary>
        public double RotationDegree
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mRotationDegree;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mRotationDegree = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeAngle);
                }
            }
        }
        /// <summary>
        /// Uses kChangeAngleSlider, so the container can treat slider moves apart from the
        /// RotationDegree edits.
        /// </summary>
        public double Rotation
        {
            get 
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mRotation;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mRotation = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeAngleSlider);
                }
            }
        }
        /// <summary>
        /// Read-only state from the container; the view cannot set it through this class.
        /// </summary>
        public bool RotationState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mRotationState;
                return false;
            }
        }
        /// <summary>
        /// Log of 1 is 0, so the slider's low end maps to half the saved size through the
        /// SizeValuePercent formula.
        /// </summary>
        public double SizeMin
        {
            get
            {
                return Math.Log(1);
            }
        }
        /// <summary>
        /// Log of 4 is about 1.386, the slider's high end, which maps to twice the saved size.
        /// </summary>
        public double SizeMax
        {
            get
            {
                return Math.Log(4);
            }
        }
        /// <summary>
        /// The slider position is stored locally and is not read back from the container, so only
        /// the update handler and EndScaleChanges reset it besides the user.
        /// </summary>
        public double SizeValuePercent
        {
            get
            {
                return _SizeValuePercent;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _SizeValuePercent = value;
                    // Computes exp(p) * 50 * base / 100, which is exp(p) * base / 2. With base 40:
                    // p = 0 gives 20, p = ln 2 gives 40, p = ln 4 gives 80, so the slider runs
                    // from half to double the base size.
                    _MTSContainer.Data.mSizeSliderValue = Math.Exp(_SizeValuePercent)*50*_SizeValueSave/100;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeSizeSlider);
                }
            }
        }
        /// <summary>
        /// Typed size entry. Unlike the slider it writes an absolute value, and afterwards the
        /// slider is re-based on it.
        /// </summary>
        public double SizeValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mSizeValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    // mSizeValue is read again after ValidateChange below, so any adjustment the
                    // container makes during validation becomes the new slider base.
                    _MTSContainer.Data.mSizeValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeSizeValue);
                    _SizeValueSave = _MTSContainer.Data.mSizeValue; // a typed size is the slider's new base
                }
            }
        }
        /// <summary>
        /// Read-only state flag for the size controls, supplied by the container.
        /// </summary>
        public bool SizeState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mSizeState;
                return false;

            }
        }
        /// <summary>
        /// Reflection limits come from the container and are 0 when none is set, which collapses a
        /// bound slider's range.
        /// </summary>
        public double ReflectionMin
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mReflectionMin;
                return 0.0;

            }
        }
        public double ReflectionMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mReflectionMax;
                return 0.0;

            }
        }
        /// <summary>
        /// Numeric reflection entry; ReflectionSlider writes a separate slider field with its own
        /// action code.
        /// </summary>
        public double ReflectionValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mReflectionValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mReflectionValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionValue);
                }
            }
        }
        /// <summary>
        /// Slider counterpart of ReflectionValue; it writes mReflectionSliderValue and sends
        /// kChangeReflectionSlider.
        /// </summary>
        public double ReflectionSlider
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mReflectionSliderValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mReflectionSliderValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionSlider);
                }

            }
        }
        public bool ReflectionState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mReflectionState;
                return false;
            }
        }
        /// <summary>
        /// Editable limit, distinct from the read-only ReflectionMin and ReflectionMax bounds.
        /// </summary>
        public double ReflectionLimit
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mReflectionLimit;
                return 0.0;

            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mReflectionLimit = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionLimit);
                }
            }
        }
        /// <summary>
        /// The range bounds for shininess are read-only and come entirely from the container.
        /// </summary>
        public double ShininessMin
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mShininessMin;
                return 0.0;
            }
        }
        public double ShininessMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mShininessMax;
                return 0.0;
            }
        }
        /// <summary>
        /// Slider input for shininess, kept apart from ShininessValue, the typed field.
        /// </summary>
        public double ShininessSliderValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mShininessSliderValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mShininessSliderValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessSlider);
                }
            }
        }
        /// <summary>
        /// Typed shininess entry sent with kChangeShininessValue.
        /// </summary>
        public double ShininessValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mShininessValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mShininessValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessValue);
                }
            }
        }
        public bool ShininessState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mShininessState;
                return false;
            }
        }
        /// <summary>
        /// The bump range is read from the container; this class does not clamp BumpValue against
        /// it.
        /// </summary>
        public double BumpMin
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mBumpMin;
                return 0.0;

            }
        }
        public double BumpMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mBumpMax;
                return 0.0;

            }
        }
        /// <summary>
        /// Setter writes the raw value; any range handling is left to ValidateChange.
        /// </summary>
        public double BumpValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mBumpValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mBumpValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeBumpValue);
                }
            }
        }
        public bool BumpState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mBumpState;
                return false;
            }
        }
        /// <summary>
        /// Normal-map bounds are read-only and supplied by the container.
        /// </summary>
        public double NormalMin
        {
            get
            {
              if (_MTSContainer != null)
                    return _MTSContainer.Data.mNormalMin;
                return 0.0;
            }
        }
        public double NormalMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mNormalMax;
                return 0.0;
            }
        }
        /// <summary>
        /// Same write pattern as BumpValue but with kChangeNormalValue.
        /// </summary>
        public double NormalValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mNormalValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mNormalValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeNormalValue);
                }
            }
        }
        public bool NormalState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mNormalState;
                return false;
            }
        }
        /// <summary>
        /// The action code names are spelled kChangeThreshod1Value and kChangeThreshod2Value in
        /// ShaderData, so any renaming must match that enum.
        /// </summary>
        public double Threshold1Value
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold1Value;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mThreshold1Value = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeThreshod1Value);
                }
            }
        }
        public double Threshold1Min
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold1Min;
                return 0.0;
            }
        }
        public double Threshold1Max
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold1Max;
                return 0.0;
            }
        }
        public bool Threshold1State
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold1State;
                return false;
            }
        }
        /// <summary>
        /// The second threshold mirrors the first, with its own Data fields and action code.
        /// </summary>
        public double Threshold2Value
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold2Value;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mThreshold2Value = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeThreshod2Value);
                }
            }
        }
        public double Threshold2Min
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold2Min;
                return 0.0;
            }
        }
        public double Threshold2Max
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold2Max;
                return 0.0;
            }
        }
        public bool Threshold2State
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mThreshold2State;
                return false;
            }
        }
        /// <summary>
        /// Typed seed entry; the SetRandom command changes the same field by a fixed step.
        /// </summary>
        public double RandomSeedValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mRandomSeedValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mRandomSeedValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMultiTextureRandomSeedValue);
                }
            }
        }
        public double RandomSeedMin
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mRandomSeedMin;
                return 0.0;
            }
        }
        public double RandomSeedMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mRandomSeedMax;
                return 0.0;
            }
        }
        /// <summary>
        /// Scale of the multi-texture pattern, separate from the logarithmic SizeValuePercent
        /// slider.
        /// </summary>
        public double ScaleValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mScaleValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mScaleValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMultiTextureScaleValue);
                }
            }
        }

        public double ScaleMin
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mScaleMin;
                return 0.0;
            }
        }
        public double ScaleMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mScaleMax;
                return 0.0;
            }
        }
        /// <summary>
        /// Transition amount between textures, written with kChangeMultiTextureTransitionValue.
        /// </summary>
        public double TransitionValue
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mTransitionValue;
                return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mTransitionValue = value;
                    _MTSContainer.Data.mUndoable = Undoable;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMultiTextureTransitionValue);
                }
            }
        }
        public double TransitionMin
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mTransitionMin;
                return 0.0;
            }
        }
        public double TransitionMax
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mTransitionMax;
                return 0.0;
            }
        }
        public bool TransitionState
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mTransitionState;
                return false;
            }
        }
        /// <summary>
        /// List of projection shapes from the container for a selector to bind to; null before the
        /// first update.
        /// </summary>
        public ArrayList Projection
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mProjection;
                return null;

            }
        }
        /// <summary>
        /// Index into Projection. Like UseColorMerging, it always marks the change undoable.
        /// </summary>
        public int ProjectionIndex
        {
            get
            {
                if (_MTSContainer != null)
                    return _MTSContainer.Data.mProjectionIndex;
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MTSContainer.Data.mProjectionIndex = value;
                    _MTSContainer.Data.mUndoable = true;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMaterialProjectionType);
                }
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// A new RelayCommand is built on every read; it opens the create-shader sub-inspector
        /// through the engine singleton.
        /// </summary>
        public ICommand OpenCreateShaderOptions
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader);
                });

            }
        }
        /// <summary>
        /// Each invocation raises the seed by 10 and validates it as an undoable change. This code
        /// does not compare the result with RandomSeedMax.
        /// </summary>
        public ICommand SetRandom
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // The seed is changed directly in Data rather than through RandomSeedValue, so
                    // the _UpdateInProgress guard is bypassed.
                    _MTSContainer.Data.mRandomSeedValue += 10.0;
                    _MTSContainer.Data.mUndoable = true;
                    _MTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMultiTextureRandomSeedValue);
                });
            }
        }
        /// <summary>
        /// Called when a slider drag ends: it makes the current size the new base and recentres the
        /// slider. Example: the base is 40 and the drag ends at 80, so the base becomes 80 and the
        /// slider range becomes 40 to 160.
        /// </summary>
        public ICommand EndScaleChanges
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    _SizeValueSave = _MTSContainer.Data.mSizeValue; //stocke la size lors de la sortie du curseur
                    _SizeValuePercent = Math.Log(2); //replace a la moitie
                    // Only SizeValuePercent is announced, because the size fields in the container
                    // are unchanged by rebasing.
                    OnPropertyChanged("SizeValuePercent");
                });
            }
        }
        #endregion
        #region base
        /// <summary>
        /// Subscribes to engine updates and clears _Init, so the next update re-bases the size
        /// slider on the container's current size.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _Init = false;
            Engine.Instance.UIUpdateMultiTextureShaderData += new Engine.UpdateMultiTextureShaderDataHandler(Instance_UIUpdateMultiTextureShaderData);

        }
        public override void Dispose()
        {
            base.Dispose();
            // Removing a newly built delegate works because C# delegate equality compares target
            // and method, which detaches the handler added in Initialise.
            Engine.Instance.UIUpdateMultiTextureShaderData -= new Engine.UpdateMultiTextureShaderDataHandler(Instance_UIUpdateMultiTextureShaderData);
        }
        #endregion

        #region ui
        /// <summary>
        /// Engine callback that swaps in the current container and refreshes every bound value. The
        /// flag is set before any property notification and cleared only after, so setters
        /// triggered by the refresh do nothing.
        /// </summary>
        void Instance_UIUpdateMultiTextureShaderData(WCMultiTextureShaderContainer Container)
        {
            _UpdateInProgress = true;
            _MTSContainer = Container;
            // The slider base is taken only once per Initialise; later updates keep the user's
            // slider position and base.
            if (!_Init)
            {
                _SizeValueSave = _MTSContainer.Data.mSizeValue; //stocke la size lors de la sortie du curseur
                _SizeValuePercent = Math.Log(2); //replace a la moitie
                _Init = true;
            }
            // Rebuilds the cached colour from the byte channels so MixColor reflects the
            // container's state after any change the engine applied.
            _MixColor = Color.FromRgb(_MTSContainer.Data.mColorRed, _MTSContainer.Data.mColorGreen, _MTSContainer.Data.mColorBlue);
            OnPropertyChanged();
            _UpdateInProgress = false;

        }
        #endregion
    }
}
