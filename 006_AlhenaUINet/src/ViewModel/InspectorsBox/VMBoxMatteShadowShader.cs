/*
 * Binds the engine's matte shadow shader data to the inspector: one shadow transparency value with
 * its slider range and an enabled state, plus a command that opens the create-shader
 * sub-inspector. The engine pushes new containers through UIUpdateMatteShadowShaderData. The
 * handler applies each one inside a dispatcher action and raises notifications while
 * _UpdateInProgress is set, so setters triggered by the refresh are ignored.
 */
using System.Windows;
using System.Windows.Input;

using AlhenaUINet.Wrapper;
using WindowsStyle.EventCommunication;
using WindowsStyle.Commands;
using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	public class VMBoxMatteShadowShader : VMBase
	{
		private WCMatteShadowShaderContainer _DSContainer;

        public double ShadowTransparencyMin { get { return _DSContainer != null ? _DSContainer.Data.mShadowTransparencyMin : 0; } }
        public double ShadowTransparencyMax { get { return _DSContainer != null ? _DSContainer.Data.mShadowTransparencyMax : 0; } }
        /// <summary>
        /// The setter dereferences _DSContainer without a null check, so it requires at least one
        /// engine update to have arrived first.
        /// </summary>
        public double ShadowTransparencyValue { get { return _DSContainer != null ? _DSContainer.Data.mShadowTransparencyValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _DSContainer.Data.mShadowTransparencyValue = value;
                    _DSContainer.Data.mUndoable = this.Undoable;
                    _DSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeMatteShadowTransparencyValue);
                }
            }
        }
        public bool ShadowTransparencyState { get { return _DSContainer != null && _DSContainer.Data.mShadowTransparencyState; } }

        /// <summary>
        /// A new RelayCommand is created on every get, so each binding read receives a separate
        /// command object.
        /// </summary>
        public ICommand OpenCreateShaderOptions
        {
            get
            {
                return new RelayCommand(
                                        x => {
                                            Engine.Instance.WSubInspector.ShowSubInspector(Renderer.SubInspector.SubInspectorType.CreateShader);
                                        }
                                        );
            }
        }

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			Engine.Instance.UIUpdateMatteShadowShaderData += Instance_UIUpdateMatteShadowShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateMatteShadowShaderData -= Instance_UIUpdateMatteShadowShaderData;
		}

		private void Instance_UIUpdateMatteShadowShaderData(WCMatteShadowShaderContainer Container)
		{
            // The whole swap-and-notify sequence runs inside the dispatcher action, so the
            // container assignment and the flag changes happen together with the notification
            // rather than on the raising thread.
            WindowsStyle.Tools.DispatcherHelper.LaunchDispatcherAction(() =>
                {
                    _UpdateInProgress = true;
                    _DSContainer = Container;

                    OnPropertyChanged();

                    _UpdateInProgress = false;
                });
		}

		#endregion
	}
}
