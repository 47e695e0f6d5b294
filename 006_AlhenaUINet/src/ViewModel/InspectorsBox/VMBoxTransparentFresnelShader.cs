/*
 * Drives a transparent-Fresnel shader panel from a container that the engine pushes through
 * UIUpdateTransparentFresnelShaderData. Initialise subscribes to that event and Dispose
 * unsubscribes from it. The handler replaces the container and rebuilds the reflection and
 * transparency colours from byte channels. It notifies bindings while _UpdateInProgress blocks
 * write-back. User edits go the other way: a setter copies the value into Container.Data, records
 * the undo flag and calls ValidateChange with the matching shader action. Getters fall back to 0,
 * false or null before any container exists.
 */
using System.Collections;
using System.Windows.Input;
using System.Windows.Media;

using Wrapper = AlhenaUINet.Wrapper;

using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    public class VMBoxTransparentFresnelShader : VMBase
    {
        /// <summary>
        /// Null until the first engine event. After that it always holds the most recent container
        /// received.
        /// </summary>
        WCTransparentFresnelShaderContainer _TFSContainer;

        /// <summary>
        /// These are cached copies built only in the handler. Assigning ReflectionColor or
        /// TransparencyColor changes the container but not these fields until the engine sends the
        /// next update.
        /// </summary>
        Color _ReflectionColor, _TransparencyColor;

        public Color ReflectionColor
        {
            get
            {
                return _ReflectionColor;
            }
            set
            {
                // This guard stops a binding refresh from echoing engine values back as a change.
                if ((!_UpdateInProgress))
                {
                    // Only the RGB bytes are written, so any alpha in the chosen colour is lost.
                    _TFSContainer.Data.mReflectionColorRed = value.R;
                    _TFSContainer.Data.mReflectionColorGreen = value.G;
                    _TFSContainer.Data.mReflectionColorBlue = value.B;

                    // The undo flag must be set before ValidateChange, so the engine reads it
                    // along with the edited field.
                    _TFSContainer.Data.mUndoable = Undoable;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionColor);
                }
            }
        }

        public bool ReflectionState
        {
            get
            {
                return _TFSContainer != null && _TFSContainer.Data.mReflectionState;
            }
        }

        public double ReflectionLimit
        {
            get
            {
                // Defaults to 0 when no container has arrived yet.
                return _TFSContainer != null ? _TFSContainer.Data.mReflectionLimit : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TFSContainer.Data.mReflectionLimit = value;

                    _TFSContainer.Data.mUndoable = Undoable;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionLimit);
                }
            }
        }

        public double ShininessMin
        {
            get
            {
                return _TFSContainer != null ? _TFSContainer.Data.mShininessMin : 0;
            }
        }

        public double ShininessMax
        {
            get
            {
                return _TFSContainer != null ? _TFSContainer.Data.mShininessMax : 0;
            }
        }

        public double ShininessSliderValue
        {
            get
            {
                return _TFSContainer != null ? _TFSContainer.Data.mShininessSliderValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TFSContainer.Data.mShininessSliderValue = value;

                    _TFSContainer.Data.mUndoable = Undoable;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessSlider);
                }
            }
        }

        public double ShininessValue
        {
            get
            {
                return _TFSContainer != null ? _TFSContainer.Data.mShininessValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TFSContainer.Data.mShininessValue = value;

                    _TFSContainer.Data.mUndoable = Undoable;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessValue);
                }
            }
        }

        public bool ShininessState
        {
            get
            {
                return _TFSContainer != null && _TFSContainer.Data.mShininessState;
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
                if ((!_UpdateInProgress))
                {
                    // Same pattern as the reflection colour, but it is reported as
                    // kChangeTransparencyColor so the engine knows which colour changed.
                    _TFSContainer.Data.mTransparencyColorRed = value.R;
                    _TFSContainer.Data.mTransparencyColorGreen = value.G;
                    _TFSContainer.Data.mTransparencyColorBlue = value.B;

                    _TFSContainer.Data.mUndoable = Undoable;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeTransparencyColor);
                }
            }
        }

        public bool TransparencyState
        {
            get
            {
                // False when no container exists, as well as when the container's state flag is
                // off.
                return _TFSContainer != null && _TFSContainer.Data.mTransparencyState;
            }
        }

        public double RefractionValue
        {
            get
            {
                return _TFSContainer != null ? _TFSContainer.Data.mRefractionValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TFSContainer.Data.mRefractionValue = value;

                    _TFSContainer.Data.mUndoable = Undoable;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionValue);
                }
            }
        }

        public ArrayList RefractionPopup
        {
            get
            {
                // Null before the first update, which leaves a bound popup list empty.
                return _TFSContainer != null ? _TFSContainer.Data.mRefractionPopup : null;
            }
        }

        public int RefractionIndex
        {
            get
            {
                return _TFSContainer != null ? _TFSContainer.Data.mRefractionIndex : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TFSContainer.Data.mRefractionIndex = value;

                    // This setter always flags the change as undoable, where every other setter
                    // copies the inherited Undoable value.
                    _TFSContainer.Data.mUndoable = true;
                    _TFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionPopup);
                }
            }
        }

        public bool RefractionState
        {
            get
            {
                return _TFSContainer != null && _TFSContainer.Data.mRefractionState;
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            // Dispose must remove this handler again. A newly built delegate for the same method
            // still matches and unsubscribes.
            Engine.Instance.UIUpdateTransparentFresnelShaderData += new Engine.UpdateTransparentFresnelShaderDataHandler(Instance_UIUpdateTransparentFresnelShaderData);
        }

        public override void Dispose()
        {
            base.Dispose();

            Engine.Instance.UIUpdateTransparentFresnelShaderData -= new Engine.UpdateTransparentFresnelShaderDataHandler(Instance_UIUpdateTransparentFresnelShaderData);
        }

        void Instance_UIUpdateTransparentFresnelShaderData(WCTransparentFresnelShaderContainer Container)
        {
            // The whole refresh goes to DispatcherHelper as a single action, so the flag is set
            // and cleared around one complete update.
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // This is set before the container is swapped, so setters invoked by bindings
                // during the refresh do nothing.
                _UpdateInProgress = true;

                _TFSContainer = Container;

                // FromRgb yields an opaque colour (alpha 255) from the stored red, green and blue
                // bytes.
                _ReflectionColor = Color.FromRgb(_TFSContainer.Data.mReflectionColorRed, _TFSContainer.Data.mReflectionColorGreen, _TFSContainer.Data.mReflectionColorBlue);

                _TransparencyColor = Color.FromRgb(_TFSContainer.Data.mTransparencyColorRed, _TFSContainer.Data.mTransparencyColorGreen, _TFSContainer.Data.mTransparencyColorBlue);

                // This runs while the guard is still true, so any setter it triggers is ignored.
                OnPropertyChanged();

                // Once the flag is cleared, user edits reach the container again.
                _UpdateInProgress = false;
            });
        }

        public ICommand OpenCreateShaderOptions
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // This command only opens the CreateShader sub-inspector and leaves the
                    // container alone.
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader);
                });
            }
        }
    }
}
