using System.Collections;
using System.Windows.Input;
using System.Windows.Media;

using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the neon glass shader box (lighting, transparency, reflection and settings);
	/// the engine pushes a container and each setter writes one field of it back, naming the changed
	/// field by its shader action.
	/// </summary>
	public class VMBoxNeonGlassShader : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCNeonGlassShaderContainer _NGSContainer;

		public Color LightingColor
		{
			get { return _NGSContainer != null ? Color.FromRgb(_NGSContainer.Data.mColorRed, _NGSContainer.Data.mColorGreen, _NGSContainer.Data.mColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					// Alpha is dropped: only the red, green and blue bytes are stored.
					_NGSContainer.Data.mColorRed = value.R;
					_NGSContainer.Data.mColorGreen = value.G;
					_NGSContainer.Data.mColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeLightingColor, Undoable);
				}
			}
		}
		public bool ColorState { get { return _NGSContainer != null && _NGSContainer.Data.mColorState; } }

		public double LightingPowerMin { get { return _NGSContainer != null ? _NGSContainer.Data.mLightingPowerMin : 0; } }
		public double LightingPowerMax { get { return _NGSContainer != null ? _NGSContainer.Data.mLightingPowerMax : 0; } }

		/// <summary>
		/// Stored apart from LightingPowerValue, and each setter sends its own action.
		/// </summary>
		public double LightingPowerSliderValue
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mLightingPowerSliderValue : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mLightingPowerSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeLightingPowerSlider, Undoable); } }
		}
		public double LightingPowerValue
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mLightingPowerValue : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mLightingPowerValue = value; Validate(ShaderData.WEShaderAction.kChangeLightingPowerValue, Undoable); } }
		}
		public bool LightingPowerState { get { return _NGSContainer != null && _NGSContainer.Data.mLightingPowerState; } }

		public Color TransparencyColor
		{
			get { return _NGSContainer != null ? Color.FromRgb(_NGSContainer.Data.mTransparencyColorRed, _NGSContainer.Data.mTransparencyColorGreen, _NGSContainer.Data.mTransparencyColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_NGSContainer.Data.mTransparencyColorRed = value.R;
					_NGSContainer.Data.mTransparencyColorGreen = value.G;
					_NGSContainer.Data.mTransparencyColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeTransparencyColor, Undoable);
				}
			}
		}
		public bool TransparencyState { get { return _NGSContainer != null && _NGSContainer.Data.mTransparencyState; } }

		public double RefractionValue
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mRefractionValue : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mRefractionValue = value; Validate(ShaderData.WEShaderAction.kChangeRefractionValue, Undoable); } }
		}
		public ArrayList RefractionPopup { get { return _NGSContainer != null ? _NGSContainer.Data.mRefractionPopup : null; } }

		/// <summary>
		/// As in the other shader boxes, a choice from the list is always sent as undoable.
		/// </summary>
		public int RefractionIndex
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mRefractionIndex : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mRefractionIndex = value; Validate(ShaderData.WEShaderAction.kChangeRefractionPopup, true); } }
		}
		public bool RefractionState { get { return _NGSContainer != null && _NGSContainer.Data.mRefractionState; } }

		public double ReflectionSliderMin { get { return _NGSContainer != null ? _NGSContainer.Data.mReflectionSliderMin : 0; } }
		public double ReflectionSliderMax { get { return _NGSContainer != null ? _NGSContainer.Data.mReflectionSliderMax : 0; } }
		public double ReflectionSliderValue
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mReflectionSliderValue : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mReflectionSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeReflectionSlider, Undoable); } }
		}
		public double ReflectionLimit
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mReflectionLimit : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mReflectionLimit = value; Validate(ShaderData.WEShaderAction.kChangeReflectionLimit, Undoable); } }
		}
		public bool ReflectionState { get { return _NGSContainer != null && _NGSContainer.Data.mReflectionState; } }

		public double ShininessMin { get { return _NGSContainer != null ? _NGSContainer.Data.mShininessMin : 0; } }
		public double ShininessMax { get { return _NGSContainer != null ? _NGSContainer.Data.mShininessMax : 0; } }
		public double ShininessSliderValue
		{
			get { return _NGSContainer != null ? _NGSContainer.Data.mShininessSliderValue : 0; }
			set { if (!_UpdateInProgress) { _NGSContainer.Data.mShininessSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessSlider, Undoable); } }
		}
		public bool ShininessState { get { return _NGSContainer != null && _NGSContainer.Data.mShininessState; } }
		public ICommand OpenCreateShaderOptions
		{
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_NGSContainer.Data.mUndoable = inUndoable;
			_NGSContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateNeonGlassShaderData += Instance_UIUpdateNeonGlassShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateNeonGlassShaderData -= Instance_UIUpdateNeonGlassShaderData;
		}

		private void Instance_UIUpdateNeonGlassShaderData(WCNeonGlassShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_NGSContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
