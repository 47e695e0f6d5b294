/*
 * Exposes a Maxwell shader's settings to a WPF inspector panel and writes user edits back to the
 * shader container. The engine pushes a container through its UIUpdateMaxwellShaderData event, and
 * the handler keeps it, rebuilds the three cached colours and raises a property change with
 * _UpdateInProgress set. Numeric and state properties read the container directly, returning 0 or
 * false until one arrives. Each setter copies its value into the container's data, stamps the undo
 * flag and calls ValidateChange with the action for that field. Initialise must run before updates
 * can arrive, and Dispose unsubscribes the handler.
 */
using System;
using Renderer;
using System.Windows.Media;
using WindowsStyle.Controls;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    public class VMBoxMaxwellShader : VMBase
    {
        #region attributes

        /// <summary>
        /// Set only by the engine's update handler; the setters dereference it without a null
        /// check, so a setter must not run before the first update has arrived.
        /// </summary>
        private WCMaxwellShaderContainer _MSContainer = null;

        /// <summary>
        /// Colours are cached here because the container stores each as three separate byte
        /// channels; the other properties need no cache and read the container each time.
        /// </summary>
        private Color _DiffuseColor;
        private Color _ReflexionColor;
        private Color _TransparencyColor;

        public String mShaderName;

        #endregion

        #region properties

        public Color DiffuseColor
        {
            get
            {
                return _DiffuseColor;
            }
            set
            {
                // The cache is updated even during a refresh, but the write to the container and
                // ValidateChange are skipped then, so pushing engine values into the UI does not
                // send them straight back as a user change.
                _DiffuseColor = value;
                if (!_UpdateInProgress)
                {
                    // Only R, G and B are copied, so any alpha set on the incoming colour is
                    // dropped, and a refresh rebuilds the colour with Color.FromRgb, which makes
                    // it opaque.
                    _MSContainer.Data.mDiffuseColorRed = value.R;
                    _MSContainer.Data.mDiffuseColorGreen = value.G;
                    _MSContainer.Data.mDiffuseColorBlue = value.B;
                    // The undo flag is written into the shared data before ValidateChange, so the
                    // engine sees whether this edit should be recorded; every setter keeps the
                    // same order.
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeDiffuseColor);
                }
            }
        }
        /// <summary>
        /// State flags come from the container and have no setter; they change only when the engine
        /// sends new data.
        /// </summary>
        public bool DiffuseState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mDiffuseState;
                return false;
            }
        }

        public Color ReflexionColor
        {
            get
            {
                return _ReflexionColor;
            }
            set
            {
                _ReflexionColor = value;
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mReflexionColorRed = value.R;
                    _MSContainer.Data.mReflexionColorGreen = value.G;
                    _MSContainer.Data.mReflexionColorBlue = value.B;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionColor);
                }
            }
        }
        public bool ReflexionState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mReflexionState;
                return false;
            }
        }


        public Color TransparencyColor
        {
            get
            {
                return _TransparencyColor;
            }
            set
            {
                _TransparencyColor = value;
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mTransparencyColorRed = value.R;
                    _MSContainer.Data.mTransparencyColorGreen = value.G;
                    _MSContainer.Data.mTransparencyColorBlue = value.B;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeTransparencyColor);
                }
            }
        }
        public bool TransparencyState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mTransparencyState;
                return false;
            }
        }

        /// <summary>
        /// Min and Max are read-only bounds taken from the container; nothing in this class clamps
        /// MetallicityValue to them.
        /// </summary>
        public double MetallicityMin
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mMetallicityMin;
                return 0d;
            }
        }
        public double MetallicityMax
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mMetallicityMax;
                return 0d;
            }
        }
        public double MetallicityValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mMetallicityValue;
                return 0d;
            }
            set
            {
                // Unlike the colour setters there is no local cache, so during a refresh the
                // incoming value is discarded and the getter reads the current one from the
                // container.
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mMetallicityValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMaxwellMetallicity);
                }
            }
        }
        /// <summary>
        /// The slider value is held apart from MetallicityValue in the container data and has its
        /// own action code, so moving the slider and entering a value report different changes to
        /// ValidateChange.
        /// </summary>
        public double MetallicitySliderValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mMetallicitySliderValue;
                return 0d;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mMetallicitySliderValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMaxwellMetallicitySlider);
                }
            }
        }
        public bool MetallicityState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mMetallicityState;
                return false;
            }
        }

        public double GlossyMin
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mGlossyMin;
                return 0d;
            }
        }
        public double GlossyMax
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mGlossyMax;
                return 0d;
            }
        }
        /// <summary>
        /// Glossy edits report the roughness actions, kChangeRoughnessValue and
        /// kChangeRoughnessSlider, rather than a glossy-named action.
        /// </summary>
        public double GlossyValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mGlossyValue;
                return 0d;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mGlossyValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRoughnessValue);
                }
            }
        }
        public double GlossySliderValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mGlossySliderValue;
                return 0d;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mGlossySliderValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRoughnessSlider);
                }
            }
        }
        public bool GlossyState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mGlossyState;
                return false;
            }
        }

        public double ReflexionPercentMin
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mReflexionPercentMin;
                return 0d;
            }
        }
        public double ReflexionPercentMax
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mReflexionPercentMax;
                return 0d;
            }
        }
        /// <summary>
        /// Same value and slider pairing as metallicity: each half writes its own field and reports
        /// its own action.
        /// </summary>
        public double ReflexionPercentValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mReflexionPercentValue;
                return 0d;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mReflexionPercentValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMaxwellReflexionPercent);
                }
            }
        }
        public double ReflexionPercentSliderValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mReflexionPercentSliderValue;
                return 0d;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mReflexionPercentSliderValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMaxwellReflexionPercentSlider);
                }
            }
        }
        public bool ReflexionPercentState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mReflexionPercentState;
                return false;
            }
        }

        /// <summary>
        /// Attenuation distance has no slider or Min/Max pair here; only the value and its state
        /// are exposed.
        /// </summary>
        public double AttenuationDistanceValue
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mAttenuationDistanceValue;
                return 0d;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _MSContainer.Data.mAttenuationDistanceValue = value;
                    _MSContainer.Data.mUndoable = this.Undoable;
                    _MSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMaxwellAttenuationDistance);
                }
            }
        }
        public bool AttenuationDistanceState
        {
            get
            {
                if (_MSContainer != null)
                    return _MSContainer.Data.mAttenuationDistanceState;
                return false;
            }
        }

        #endregion
        /// <summary>
        /// Subscribes to the engine's shader-data event; until that event fires, the getters return
        /// their 0 and false defaults.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            Renderer.Engine.Instance.UIUpdateMaxwellShaderData += new Renderer.Engine.UpdateMaxwellShaderDataHandler(Instance_UIUpdateMaxwellShaderData);
        }
        /// <summary>
        /// Removing a newly created delegate works because delegates built from the same method on
        /// the same instance compare equal, so this detaches the handler added in Initialise.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Renderer.Engine.Instance.UIUpdateMaxwellShaderData -= new Renderer.Engine.UpdateMaxwellShaderDataHandler(Instance_UIUpdateMaxwellShaderData);
        }

        private void Instance_UIUpdateMaxwellShaderData(WCMaxwellShaderContainer Container)
        {
            // The flag stays set while OnPropertyChanged runs, so any setter a binding calls
            // during the refresh leaves the container untouched and fires no ValidateChange.
            _UpdateInProgress = true;
            // The container is replaced on each update, so after a second update all getters and
            // setters work on the newer shader's data.
            _MSContainer = Container;
            _DiffuseColor = Color.FromRgb(Container.Data.mDiffuseColorRed, Container.Data.mDiffuseColorGreen, Container.Data.mDiffuseColorBlue);
            _ReflexionColor = Color.FromRgb(Container.Data.mReflexionColorRed, Container.Data.mReflexionColorGreen, Container.Data.mReflexionColorBlue);
            _TransparencyColor = Color.FromRgb(Container.Data.mTransparencyColorRed, Container.Data.mTransparencyColorGreen, Container.Data.mTransparencyColorBlue);
            OnPropertyChanged();
            _UpdateInProgress = false;
        }


    }
}
