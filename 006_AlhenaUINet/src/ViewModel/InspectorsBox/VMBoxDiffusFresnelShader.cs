/*
 * Links a diffuse/Fresnel shader panel to a container object pushed by the engine. Data comes in
 * through Engine.UIUpdateDiffusFresnelShaderData, which Initialise subscribes to and Dispose
 * unsubscribes from. The handler stores the container, rebuilds the two cached colours and raises
 * a change notification while _UpdateInProgress is set. Data goes out through the setters: each
 * writes into Container.Data, sets the undo flag and calls ValidateChange with an action naming
 * the edited field. Until the first event, getters return 0, false or null. The setters expect a
 * container to be present already.
 */
using System.Windows.Input;
using System.Windows.Media;

using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    public class VMBoxDiffusFresnelShader : VMBase
    {
        /// <summary>
        /// Stays null until the first engine update event. Each later event replaces it with the
        /// container that event carries.
        /// </summary>
        WCDiffusFresnelShaderContainer _DFSContainer;

        /// <summary>
        /// These cache the byte channels of Data as WPF Colors. They are refreshed only in the
        /// update handler, so a setter write does not change what the getter returns until the
        /// engine sends the next update.
        /// </summary>
        Color _ReflectionColor, _DiffusColor;

        public Color DiffusColor
        {
            get
            {
                return _DiffusColor;
            }
            set
            {
                // Writes are skipped while the handler is refreshing. Values that just arrived
                // from the engine are therefore not sent back as user edits.
                if ((!_UpdateInProgress))
                {
                    // Only the R, G and B channels are stored, so alpha is dropped. For example, a
                    // colour of #80FF0000 is stored as red 255, green 0, blue 0.
                    _DFSContainer.Data.mDiffuseColorRed = value.R;
                    _DFSContainer.Data.mDiffuseColorGreen = value.G;
                    _DFSContainer.Data.mDiffuseColorBlue = value.B;

                    // The undo flag is written before ValidateChange, so the engine sees it
                    // together with the new value.
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeDiffuseColor);
                }
            }
        }

        public bool DiffuseState
        {
            get
            {
                return _DFSContainer != null && _DFSContainer.Data.mDiffuseColorState;
            }
        }

        public Color ReflectionColor
        {
            get
            {
                return _ReflectionColor;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _DFSContainer.Data.mReflectionColorRed = value.R;
                    _DFSContainer.Data.mReflectionColorGreen = value.G;
                    _DFSContainer.Data.mReflectionColorBlue = value.B;

                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionColor);
                }
            }
        }

        public bool ReflectionState
        {
            get
            {
                return _DFSContainer != null && _DFSContainer.Data.mReflectionState;
            }
        }

        public double ReflectionLimit
        {
            get
            {
                // Returns 0 while no container has arrived. This lets bindings read the panel
                // before the first update.
                return _DFSContainer != null ? _DFSContainer.Data.mReflectionLimit : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _DFSContainer.Data.mReflectionLimit = value;

                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionLimit);
                }
            }
        }

        public double ShininessMin
        {
            get
            {
                return _DFSContainer != null ? _DFSContainer.Data.mShininessMin : 0;
            }
        }

        public double ShininessMax
        {
            get
            {
                return _DFSContainer != null ? _DFSContainer.Data.mShininessMax : 0;
            }
        }

        public double ShininessSliderValue
        {
            get
            {
                return _DFSContainer != null ? _DFSContainer.Data.mShininessSliderValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _DFSContainer.Data.mShininessSliderValue = value;

                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessSlider);
                }
            }
        }

        public double ShininessValue
        {
            get
            {
                return _DFSContainer != null ? _DFSContainer.Data.mShininessValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _DFSContainer.Data.mShininessValue = value;

                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessValue);
                }
            }
        }

        public bool ShininessState
        {
            get
            {
                return _DFSContainer != null && _DFSContainer.Data.mShininessState;
            }
        }

        public double RefractionValue
        {
            get
            {
                return _DFSContainer != null ? _DFSContainer.Data.mRefractionValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _DFSContainer.Data.mRefractionValue = value;

                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionValue);
                }
            }
        }

        public System.Collections.ArrayList RefractionPopup
        {
            get
            {
                // Returns null before any container arrives, so a bound list shows nothing until
                // then.
                return _DFSContainer != null ? _DFSContainer.Data.mRefractionPopup : null;
            }
        }

        public int RefractionIndex
        {
            get
            {
                return _DFSContainer != null ? _DFSContainer.Data.mRefractionIndex : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _DFSContainer.Data.mRefractionIndex = value;

                    // Unlike the other setters, this one always marks the change as undoable
                    // instead of copying the inherited Undoable flag.
                    _DFSContainer.Data.mUndoable = true;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionPopup);
                }
            }
        }

        public bool RefractionState
        {
            get
            {
                return _DFSContainer != null && _DFSContainer.Data.mRefractionState;
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            // The subscription lasts until Dispose removes it. A separately constructed delegate
            // still unsubscribes, because C# delegates compare equal when their target and method
            // match.
            Engine.Instance.UIUpdateDiffusFresnelShaderData += new Engine.UpdateDiffusFresnelShaderDataHandler(Instance_UIUpdateDiffusFresnelShaderData);
        }

        public override void Dispose()
        {
            base.Dispose();

            Engine.Instance.UIUpdateDiffusFresnelShaderData -= new Engine.UpdateDiffusFresnelShaderDataHandler(Instance_UIUpdateDiffusFresnelShaderData);
        }

        void Instance_UIUpdateDiffusFresnelShaderData(WCDiffusFresnelShaderContainer Container)
        {
            // The flag, the container swap, the colour rebuild and the notification are handed to
            // DispatcherHelper together as one action.
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // This must be set before the notification below. Setters called back during the
                // refresh then return without writing.
                _UpdateInProgress = true;

                _DFSContainer = Container;

                // Color.FromRgb always produces full opacity (alpha 255) from the three stored
                // bytes.
                _ReflectionColor = Color.FromRgb(_DFSContainer.Data.mReflectionColorRed, _DFSContainer.Data.mReflectionColorGreen, _DFSContainer.Data.mReflectionColorBlue);

                _DiffusColor = Color.FromRgb(_DFSContainer.Data.mDiffuseColorRed, _DFSContainer.Data.mDiffuseColorGreen, _DFSContainer.Data.mDiffuseColorBlue);

                // The notification is raised while the guard is still true, so property setters
                // triggered by the refresh are ignored.
                OnPropertyChanged();

                // The flag is cleared only after the notification. Later writes from the UI then
                // reach the container again.
                _UpdateInProgress = false;
            });
        }

        public ICommand OpenCreateShaderOptions
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // This command opens the CreateShader sub-inspector. It does not touch the
                    // current container.
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader);
                });
            }
        }
    }
}
