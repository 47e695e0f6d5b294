/*
 * Binds an inspector panel to the parameters of a Wang tiles shader held in an engine-side
 * container. The engine raises UIUpdateWangTilesShaderData with a container. The handler, run
 * through the dispatcher, stores it, derives the cached color and the size-slider state, and
 * raises a change notification while _UpdateInProgress is set. Getters read straight from the
 * container's Data and fall back to zero, false or null until a container has arrived. Setters
 * ignore writes made while _UpdateInProgress is set; otherwise they write into Data, set its undo
 * flag and call ValidateChange with the matching action code.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Renderer;
using static Renderer.SubInspector;

using WindowsStyle.Commands;
using WindowsStyle.Tools;
using System.Windows.Media;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    /// <summary>
    /// The state of record lives in _WTSContainer.Data; apart from the mix color and the size
    /// slider this view model keeps no copies of its own.
    /// </summary>
    public class VMBoxWangTilesShader : VMBase
    {
        #region Data
        /// <summary>
        /// Replaced on every engine update and null until the first one; getters test it, while
        /// setters and commands dereference it directly and so expect an update to have arrived
        /// first.
        /// </summary>
        private WCWangTilesShaderContainer _WTSContainer = null;

        /// <summary>
        /// Cached copy rebuilt from the container's RGB bytes on each update; the MixColor setter
        /// does not write it, so the shown color follows the engine's next update.
        /// </summary>
        private System.Windows.Media.Color _MixColor;

        /// <summary>
        /// Slider position in natural-log space, between SizeMin (0) and SizeMax (ln 4 ≈ 1.386); ln
        /// 2 stands for 100 % of the base size.
        /// </summary>
        private double _SizeValuePercent;
        /// <summary>
        /// Base size that the slider scales from; taken from mSizeValue on the first update, after
        /// a typed size and when a scale drag ends.
        /// </summary>
        private double _SizeValueSave;

        /// <summary>
        /// False until the first update after Initialise has set the size base; Initialise clears
        /// it so a re-initialised panel re-bases.
        /// </summary>
        private bool _Init = false;
        #endregion

        #region Properties
        public System.Windows.Media.Color MixColor
        {
            get { return _MixColor; }
            // Alpha of the incoming color is dropped; only R, G and B reach Data.
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mColorRed = value.R;
                    _WTSContainer.Data.mColorGreen = value.G;
                    _WTSContainer.Data.mColorBlue = value.B;
                    // Inside the guard the flag is false, so this yields Undoable.
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMixColor);
                }
            }
        }
        /// <summary>
        /// Read-only state flags like this one come from the engine; the panel learns of changes to
        /// them through the notification raised by an update.
        /// </summary>
        public bool ColorMergingState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mColorMergingState; else return false; }
        }
        public bool UseColorMerging
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mUseColorMerging; else return false; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mUseColorMerging = value;
                    // Toggling merging is recorded as undoable regardless of Undoable, like a
                    // typed size, a projection change or a seed change.
                    _WTSContainer.Data.mUndoable = true;
                    _WTSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeUseMixColor);
                }
            }
        }
        /// <summary>
        /// Writes mRotationDegree and reports kChangeAngle, while Rotation writes a separate field
        /// and reports kChangeAngleSlider, so the engine tells the two inputs apart by action code.
        /// </summary>
        public double RotationDegree
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mRotationDegree; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mRotationDegree = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeAngle));
                }
            }
        }
        public double Rotation
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mRotation; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mRotation = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeAngleSlider));
                }
            }
        }
        public bool RotationState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mRotationState; else return false; }
        }

        /// <summary>
        /// The bounds are logarithms of 1 and 4, so the slider moves evenly on a multiplicative
        /// scale from half to twice the base size.
        /// </summary>
        public double SizeMin
        {
            get { return Math.Log(1.0f); }
        }
        public double SizeMax
        {
            get { return Math.Log(4.0f); }
        }
        public double SizeValuePercent
        {
            get { return _SizeValuePercent; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _SizeValuePercent = value;
                    // Maps the log position back to a size: exp(p) * 50 * base / 100, which is
                    // exp(p) / 2 times the base. With base 10, p = 0 gives 5 (50 %), p = ln 2
                    // gives 10 (100 %) and p = ln 4 gives 20 (200 %).
                    _WTSContainer.Data.mSizeSliderValue = (Math.Exp(_SizeValuePercent) * 50.0f * _SizeValueSave) / 100.0f;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeSizeSlider));
                }
            }
        }
        public double SizeValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mSizeValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    // ValidateChange runs before the base is copied, so the base is mSizeValue as
                    // it stands after validation.
                    _WTSContainer.Data.mSizeValue = value;
                    _WTSContainer.Data.mUndoable = true;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeSizeValue));
                    _SizeValueSave = _WTSContainer.Data.mSizeValue; // a typed size is the slider's new base
                }
            }
        }
        public bool SizeState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mSizeState; else return false; }
        }

        /// <summary>
        /// Reflection limits come from the container, so each range is whatever the engine last
        /// sent, and zero while there is no container.
        /// </summary>
        public double ReflectionMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mReflectionMin; else return 0.0f; }
        }
        public double ReflectionMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mReflectionMax; else return 0.0f; }
        }
        /// <summary>
        /// ReflectionValue and ReflectionSlider write separate fields with separate action codes,
        /// as the shininess pair does, letting the engine tell a typed value from a slider move.
        /// </summary>
        public double ReflectionValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mReflectionValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mReflectionValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeReflectionValue));
                }
            }
        }
        public double ReflectionSlider
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mReflectionSliderValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mReflectionSliderValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeReflectionSlider));
                }
            }
        }
        public bool ReflectionState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mReflectionState; else return false; }
        }
        /// <summary>
        /// Reports kChangeReflectionLimit and follows Undoable like the other reflection inputs.
        /// </summary>
        public double ReflectionLimit
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mReflectionLimit; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mReflectionLimit = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeReflectionLimit));
                }
            }
        }

        public double ShininessMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mShininessMin; else return 0.0f; }
        }
        public double ShininessMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mShininessMax; else return 0.0f; }
        }
        public double ShininessSliderValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mShininessSliderValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mShininessSliderValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeShininessSlider));
                }
            }
        }
        public double ShininessValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mShininessValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mShininessValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeShininessValue));
                }
            }
        }
        public bool ShininessState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mShininessState; else return false; }
        }

        /// <summary>
        /// Bump, normal, transparency and ambient each expose one value with its bounds and state;
        /// each setter writes one field and reports its own action code.
        /// </summary>
        public double BumpMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mBumpMin; else return 0.0f; }
        }
        public double BumpMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mBumpMax; else return 0.0f; }
        }
        public double BumpValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mBumpValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mBumpValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeBumpValue));
                }
            }
        }
        public bool BumpState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mBumpState; else return false; }
        }

        public double NormalMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mNormalMin; else return 0.0f; }
        }
        public double NormalMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mNormalMax; else return 0.0f; }
        }
        public double NormalValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mNormalValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mNormalValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeNormalValue));
                }
            }
        }
        public bool NormalState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mNormalState; else return false; }
        }
        public double TransparencyMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mTransparencyMin; else return 0.0f; }
        }
        public double TransparencyMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mTransparencyMax; else return 0.0f; }
        }
        public double TransparencyValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mTransparencyValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mTransparencyValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeTransparencyValue));
                }
            }
        }
        public bool TransparencyValueState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mTransparencyValueState; else return false; }
        }

        public double AmbientMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mAmbientMin; else return 0.0f; }
        }
        public double AmbientMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mAmbientMax; else return 0.0f; }
        }
        public double AmbientValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mAmbientValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mAmbientValue = value;
                    _WTSContainer.Data.mUndoable = _UpdateInProgress == true ? false : Undoable;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeAmbientValue));
                }
            }
        }
        public bool AmbientState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mAmbientState; else return false; }
        }

        public bool ProjectionState
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mProjectionState; else return false; }
        }
        /// <summary>
        /// Returns Data.mProjection as held by the container, or null before the first update, so a
        /// bound list shows nothing until then.
        /// </summary>
        public System.Collections.ArrayList Projection
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mProjection; else return null; }
        }
        /// <summary>
        /// Sent as kChangeMaterialProjectionType and always marked undoable.
        /// </summary>
        public int ProjectionIndex
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mProjectionIndex; else return 0; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mProjectionIndex = value;
                    _WTSContainer.Data.mUndoable = true;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeMaterialProjectionType));
                }
            }
        }

        /// <summary>
        /// The setter writes the value as given; its bounds are exposed through RandomSeedMin and
        /// RandomSeedMax.
        /// </summary>
        public double RandomSeedValue
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mRandomSeedValue; else return 0.0f; }
            set
            {
                if (false == _UpdateInProgress)
                {
                    _WTSContainer.Data.mRandomSeedValue = value;
                    _WTSContainer.Data.mUndoable = true;
                    _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeRandomSeedValue));
                }
            }
        }
        public double RandomSeedMin
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mRandomSeedMin; else return 0.0f; }
        }
        public double RandomSeedMax
        {
            get { if (_WTSContainer != null) return _WTSContainer.Data.mRandomSeedMax; else return 0.0f; }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each read of a command property builds a new RelayCommand around the handler.
        /// </summary>
        public ICommand SetRandom { get { return new RelayCommand(a => SetRandomSeedClick()); } }
        private void SetRandomSeedClick()
        {
            // Adds 10 to the current seed and reports it with the same action code and undo flag
            // as the RandomSeedValue setter.
            _WTSContainer.Data.mRandomSeedValue += 10.0f;
            _WTSContainer.Data.mUndoable = true;
            _WTSContainer.ValidateChange((ShaderData.WEShaderAction.kChangeRandomSeedValue));
        }

        /// <summary>
        /// Asks the engine's sub-inspector to show its shader-creation view; the container is not
        /// touched.
        /// </summary>
        public ICommand OpenCreateShaderOptions { get { return new RelayCommand(a => { Engine.Instance.WSubInspector.ShowSubInspector(SubInspectorType.CreateShader); }); } }

        /// <summary>
        /// Bound to the end of a scale drag: it rebases the slider so the size now reached counts
        /// as 100 %.
        /// </summary>
        public ICommand EndScaleChanges { get { return new RelayCommand(a => SetSizeToDefaultClick()); } }
        private void SetSizeToDefaultClick()
        {
            // Save the value to avoid the 0 case
            _SizeValueSave = _WTSContainer.Data.mSizeValue;
            // ln 2 is the midpoint of 0 and ln 4, and with the new base it maps to exp(ln 2) / 2 =
            // 1 times the base, so the thumb returns to the middle without the size jumping.
            _SizeValuePercent = Math.Log(2.0F); // that is equivalent to 100% size
            // Only SizeValuePercent is announced; this command leaves the container's size as it
            // is.
            OnPropertyChanged("SizeValuePercent");
        }
        #endregion Commands

        #region Constructor
        public VMBoxWangTilesShader() { }
        #endregion

        #region UIEventsReception
        public override void Initialise()
        {
            base.Initialise();

            // Cleared so the first update after initialisation re-bases the size slider.
            _Init = false;

            // Must stay paired with the removal in Dispose; a second Initialise without Dispose
            // would attach the handler twice.
            Engine.Instance.UIUpdateWangTilesShaderData += Instance_UIUpdateWangTilesShaderData;
        }

        /// <summary>
        /// Detaches the engine handler so a disposed view model no longer receives container
        /// updates.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Engine.Instance.UIUpdateWangTilesShaderData -= Instance_UIUpdateWangTilesShaderData;
        }

        private void Instance_UIUpdateWangTilesShaderData(WCWangTilesShaderContainer Container)
        {
            // The assignments and the notification happen inside the action handed to
            // DispatcherHelper.LaunchDispatcherAction, when that action runs.
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // Set first so that values written back into the setters during the refresh are
                // ignored, not sent to the engine as new changes.
                _UpdateInProgress = true;

                _WTSContainer = Container;

                // Only the first update sets the size base and puts the slider at 100 %; later
                // updates leave the slider where the user put it.
                if (_Init == false)
                {
                    _SizeValueSave = _WTSContainer.Data.mSizeValue;
                    _SizeValuePercent = Math.Log(2.0F); // that is equivalent to 100% size

                    _Init = true;
                }

                // Rebuilt on every update as an opaque color from the three bytes.
                _MixColor = System.Windows.Media.Color.FromRgb(_WTSContainer.Data.mColorRed, _WTSContainer.Data.mColorGreen, _WTSContainer.Data.mColorBlue);

                // Raised once all fields are in place so bindings re-read from the new container.
                OnPropertyChanged();

                // Cleared only after the notification, so re-reads triggered by it cannot reach
                // ValidateChange.
                _UpdateInProgress = false;
            });
        }
        #endregion
    }
}
