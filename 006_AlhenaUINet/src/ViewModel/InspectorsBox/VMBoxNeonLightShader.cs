using System.Windows.Input;
using System.Windows.Media;

using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the neon light shader box (lighting and settings); the engine pushes a
	/// container and each setter writes one field of it back, naming the changed field by its shader
	/// action.
	/// </summary>
	public class VMBoxNeonLightShader : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCNeonLightShaderContainer _NLSContainer;

		public Color LightingColor
		{
			get { return _NLSContainer != null ? Color.FromRgb(_NLSContainer.Data.mColorRed, _NLSContainer.Data.mColorGreen, _NLSContainer.Data.mColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					// Alpha is dropped: only the red, green and blue bytes are stored.
					_NLSContainer.Data.mColorRed = value.R;
					_NLSContainer.Data.mColorGreen = value.G;
					_NLSContainer.Data.mColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeLightingColor, Undoable);
				}
			}
		}
		public bool ColorState { get { return _NLSContainer != null && _NLSContainer.Data.mColorState; } }

		public double LightingPowerMin { get { return _NLSContainer != null ? _NLSContainer.Data.mLightingPowerMin : 0; } }
		public double LightingPowerMax { get { return _NLSContainer != null ? _NLSContainer.Data.mLightingPowerMax : 0; } }

		/// <summary>
		/// Stored apart from LightingPowerValue, and each setter sends its own action.
		/// </summary>
		public double LightingPowerSliderValue
		{
			get { return _NLSContainer != null ? _NLSContainer.Data.mLightingPowerSliderValue : 0; }
			set { if (!_UpdateInProgress) { _NLSContainer.Data.mLightingPowerSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeLightingPowerSlider, Undoable); } }
		}
		public double LightingPowerValue
		{
			get { return _NLSContainer != null ? _NLSContainer.Data.mLightingPowerValue : 0; }
			set { if (!_UpdateInProgress) { _NLSContainer.Data.mLightingPowerValue = value; Validate(ShaderData.WEShaderAction.kChangeLightingPowerValue, Undoable); } }
		}
		public bool LightingPowerState { get { return _NLSContainer != null && _NLSContainer.Data.mLightingPowerState; } }
		public ICommand OpenCreateShaderOptions
		{
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_NLSContainer.Data.mUndoable = inUndoable;
			_NLSContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateNeonLightShaderData += Instance_UIUpdateNeonLightShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateNeonLightShaderData -= Instance_UIUpdateNeonLightShaderData;
		}

		private void Instance_UIUpdateNeonLightShaderData(WCNeonLightShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_NLSContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
