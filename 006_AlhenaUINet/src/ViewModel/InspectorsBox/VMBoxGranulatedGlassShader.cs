/*
 * Exposes a granulated glass shader's settings to WPF bindings by reading and writing fields of a
 * renderer container that the engine hands over through its UIUpdateGranulatedGlassShaderData
 * event. Initialise subscribes to that event and Dispose unsubscribes, so the two calls must be
 * paired. Each editable setter writes one value into the container's data, copies the current
 * Undoable flag beside it, and calls ValidateChange with an action that names what changed. The
 * event handler swaps in the new container and rebuilds the two cached colors. It then raises
 * change notification while the inherited _UpdateInProgress flag makes every setter return early,
 * so values that bindings echo back during the refresh are not written into the container.
 */
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media;
using WindowsStyle.Commands;
using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    public class VMBoxGranulatedGlassShader : VMBase
    {
        /// <summary>
        /// The getter reads the cached color, not the container, so after a write it still returns
        /// the previous color until the engine raises the update event and the handler rebuilds it.
        /// Only R, G and B are stored and alpha is dropped: a color with A=128, R=200, G=120, B=40
        /// writes 200, 120 and 40, and comes back opaque because the handler uses Color.FromRgb.
        /// </summary>
        public Color ReflectionColor
        {
            get { return _ReflectionColor; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mReflectionColorRed = value.R;
                _ESContainer.Data.mReflectionColorGreen = value.G;
                _ESContainer.Data.mReflectionColorBlue = value.B;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionColor);
            }
        }

        public double ReflectionLimit
        {
            // Returns 0 until the first update event has supplied a container; the read-only
            // getters below use the same fallback of 0 or false.
            get { return _ESContainer == null ? 0 : _ESContainer.Data.mReflectionLimit; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mReflectionLimit = value;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionLimit);
            }
        }

        public bool ReflectionColorState { get { return _ESContainer != null && _ESContainer.Data.mReflectionColorState; } }

        public Color TransparencyColor
        {
            get { return _TransparencyColor; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mTransparencyColorRed = value.R;
                _ESContainer.Data.mTransparencyColorGreen = value.G;
                _ESContainer.Data.mTransparencyColorBlue = value.B;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeTransparencyColor);
            }
        }


        public bool TransparencyColorState { get { return _ESContainer != null && _ESContainer.Data.mTransparencyColorState; } }

        /// <summary>
        /// This class offers no setter for min or max, so the range only changes when the engine
        /// sends a new container.
        /// </summary>
        public double ReflectionShininessMin { get { return _ESContainer == null ? 0 : _ESContainer.Data.mReflectionShininessMin; } }

        public double ReflectionShininessMax { get { return _ESContainer == null ? 0 : _ESContainer.Data.mReflectionShininessMax; } }

        /// <summary>
        /// The slider position and the numeric value are separate container fields with separate
        /// actions, and this code does not link them, so setting one does not write the other.
        /// </summary>
        public double ReflectionShininessSliderValue
        {
            get { return _ESContainer == null ? 0 : _ESContainer.Data.mReflectionShininessSliderValue; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mReflectionShininessSliderValue = value;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionShininessSlider);
            }
        }

        public double ReflectionShininessValue
        {
            get { return _ESContainer == null ? 0 : _ESContainer.Data.mReflectionShininessValue; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mReflectionShininessValue = value;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionShininessValue);
            }
        }

        /// <summary>
        /// This is the only boolean here with a setter, and its change is reported as
        /// kChangeShininessEnabled rather than as an action named after the slider.
        /// </summary>
        public bool ReflectionShininessSliderState
        {
            get { return _ESContainer != null && _ESContainer.Data.mReflectionShininessSliderState; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mReflectionShininessSliderState = value;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessEnabled);
            }
        }

        public double RefractionShininessMin { get { return _ESContainer == null ? 0 : _ESContainer.Data.mRefractionShininessMin; } }

        public double RefractionShininessMax { get { return _ESContainer == null ? 0 : _ESContainer.Data.mRefractionShininessMax; } }

        public double RefractionShininessSliderValue
        {
            get { return _ESContainer == null ? 0 : _ESContainer.Data.mRefractionShininessSliderValue; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mRefractionShininessSliderValue = value;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionShininessSlider);
            }
        }

        public double RefractionShininessValue
        {
            get { return _ESContainer == null ? 0 : _ESContainer.Data.mRefractionShininessValue; }
            set
            {
                if (_UpdateInProgress) return;
                _ESContainer.Data.mRefractionShininessValue = value;
                _ESContainer.Data.mUndoable = this.Undoable;
                _ESContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionShininessValue);
            }
        }

        /// <summary>
        /// Unlike its reflection counterpart, the refraction slider state is read-only here.
        /// </summary>
        public bool RefractionShininessSliderState { get { return _ESContainer != null && _ESContainer.Data.mRefractionShininessSliderState; } }

        /// <summary>
        /// Each read builds a new RelayCommand, which ignores its parameter and asks the engine's
        /// sub-inspector to show the CreateShader panel.
        /// </summary>
        public ICommand OpenCreateShaderOptions
        {
            get
            {
                return new RelayCommand(param => { Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader); });
            }
        }

        /// <summary>
        /// Null until the first update event; each later event replaces it wholesale instead of
        /// merging values.
        /// </summary>
        private Renderer.WCGranulatedGlassShaderContainer _ESContainer;
        private Color _ReflectionColor;
        private Color _TransparencyColor;

        public override void Initialise()
        {
            base.Initialise();
            Engine.Instance.UIUpdateGranulatedGlassShaderData += Instance_UIUpdateGranulatedGlassShaderData;
        }

        public override void Dispose()
        {
            base.Dispose();
            Engine.Instance.UIUpdateGranulatedGlassShaderData -= Instance_UIUpdateGranulatedGlassShaderData;
        }

        private void Instance_UIUpdateGranulatedGlassShaderData(Renderer.WCGranulatedGlassShaderContainer Container)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // The flag is set before anything is replaced, so setters triggered by the
                // notification below return at once instead of writing the incoming values back
                // and calling ValidateChange.
                _UpdateInProgress = true;

                _ESContainer = Container;

                _ReflectionColor = Color.FromRgb(_ESContainer.Data.mReflectionColorRed, _ESContainer.Data.mReflectionColorGreen, _ESContainer.Data.mReflectionColorBlue);
                _TransparencyColor = Color.FromRgb(_ESContainer.Data.mTransparencyColorRed, _ESContainer.Data.mTransparencyColorGreen, _ESContainer.Data.mTransparencyColorBlue);

                // Called once, after the container and both cached colors are in place, so
                // anything it notifies reads a consistent new state.
                OnPropertyChanged();
                _UpdateInProgress = false;
            });
        }
    }
}
