/*
 * Mirrors the settings of a Fresnel water shader for WPF binding and returns the user's edits to
 * the engine. UIUpdateFresnelWaterShaderData delivers a container, which the handler stores on the
 * dispatcher while _UpdateInProgress is set before raising property change. Each editable property
 * writes one field of Data and calls Validate, which stamps mUndoable and calls ValidateChange
 * with the action for that field. The handler is attached in Initialise and detached in Dispose,
 * so updates reach this view model only between the two calls.
 */
using System.Collections;
using System.Windows.Input;
using System.Windows.Media;

using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the Fresnel water shader box (reflection, transparency, water and settings);
	/// the engine pushes a container and each setter writes one field of it back, naming the changed
	/// field by its shader action.
	/// </summary>
	public class VMBoxFresnelWaterShader : VMBase
	{
		/// <summary>
		/// Stays null until the engine first raises its update; getters then return black, 0, false
		/// or null instead of reading Data.
		/// </summary>
		private WCFresnelWaterShaderContainer _FWSContainer;

		public Color ReflectionColor
		{
			// FromRgb makes the color opaque, and the setter stores only R, G and B, so an alpha
			// chosen in the view is dropped: #40008000 is kept as 0, 128, 0.
			get { return _FWSContainer != null ? Color.FromRgb(_FWSContainer.Data.mReflectionColorRed, _FWSContainer.Data.mReflectionColorGreen, _FWSContainer.Data.mReflectionColorBlue) : Colors.Black; }
			set
			{
				// Skipped while the update handler is refreshing, so the engine's own values,
				// echoed by the bindings, are not sent back as edits.
				if (!_UpdateInProgress)
				{
					_FWSContainer.Data.mReflectionColorRed = value.R;
					_FWSContainer.Data.mReflectionColorGreen = value.G;
					_FWSContainer.Data.mReflectionColorBlue = value.B;
					// Uses the base class's Undoable value; only RefractionIndex and AnimBox pass
					// true regardless of it.
					Validate(ShaderData.WEShaderAction.kChangeReflectionColor, Undoable);
				}
			}
		}
		public double ReflectionLimit
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mReflectionLimit : 0; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mReflectionLimit = value; Validate(ShaderData.WEShaderAction.kChangeReflectionLimit, Undoable); } }
		}
		/// <summary>
		/// Read-only flags like this one are delivered with the container and reach the view only
		/// through the handler's property change.
		/// </summary>
		public bool ReflectionState { get { return _FWSContainer != null && _FWSContainer.Data.mReflectionState; } }

		public double ShininessMin { get { return _FWSContainer != null ? _FWSContainer.Data.mShininessMin : 0; } }
		public double ShininessMax { get { return _FWSContainer != null ? _FWSContainer.Data.mShininessMax : 0; } }
		public double ShininessSliderValue
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mShininessSliderValue : 0; }
			// ShininessSliderValue and ShininessValue are kept in separate fields with separate
			// actions; setting one leaves the other as it was until the engine sends a new
			// container.
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mShininessSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessSlider, Undoable); } }
		}
		public double ShininessValue
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mShininessValue : 0; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mShininessValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessValue, Undoable); } }
		}
		public bool ShininessState { get { return _FWSContainer != null && _FWSContainer.Data.mShininessState; } }

		public Color TransparencyColor
		{
			get { return _FWSContainer != null ? Color.FromRgb(_FWSContainer.Data.mTransparencyColorRed, _FWSContainer.Data.mTransparencyColorGreen, _FWSContainer.Data.mTransparencyColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_FWSContainer.Data.mTransparencyColorRed = value.R;
					_FWSContainer.Data.mTransparencyColorGreen = value.G;
					_FWSContainer.Data.mTransparencyColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeTransparencyColor, Undoable);
				}
			}
		}
		public bool TransparencyState { get { return _FWSContainer != null && _FWSContainer.Data.mTransparencyState; } }

		public double RefractionValue
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mRefractionValue : 0; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mRefractionValue = value; Validate(ShaderData.WEShaderAction.kChangeRefractionValue, Undoable); } }
		}
		/// <summary>
		/// Returns the list stored in Data without copying it, or null before the first update.
		/// </summary>
		public ArrayList RefractionPopup { get { return _FWSContainer != null ? _FWSContainer.Data.mRefractionPopup : null; } }

		/// <summary>
		/// As in the other shader boxes, a choice from the list is always sent as undoable.
		/// </summary>
		public int RefractionIndex
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mRefractionIndex : 0; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mRefractionIndex = value; Validate(ShaderData.WEShaderAction.kChangeRefractionPopup, true); } }
		}
		public bool RefractionState { get { return _FWSContainer != null && _FWSContainer.Data.mRefractionState; } }

		/// <summary>
		/// Read-only bounds for the wave slider, taken from the engine; WaveSize is not clamped
		/// against them here.
		/// </summary>
		public double WaveSizeMin { get { return _FWSContainer != null ? _FWSContainer.Data.mWaveSizeMin : 0; } }
		public double WaveSizeMax { get { return _FWSContainer != null ? _FWSContainer.Data.mWaveSizeMax : 0; } }
		public double WaveSize
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mWaveSize : 0; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mWaveSize = value; Validate(ShaderData.WEShaderAction.kChangeDistorsionSizeValue, Undoable); } }
		}
		public bool WaveSizeState { get { return _FWSContainer != null && _FWSContainer.Data.mWaveSizeState; } }

		public double FlatnessMin { get { return _FWSContainer != null ? _FWSContainer.Data.mFlatnessMin : 0; } }
		public double FlatnessMax { get { return _FWSContainer != null ? _FWSContainer.Data.mFlatnessMax : 0; } }
		public double FlatnessValue
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mFlatnessValue : 0; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mFlatnessValue = value; Validate(ShaderData.WEShaderAction.kChangeFlatnessValue, Undoable); } }
		}
		public bool FlatnessState { get { return _FWSContainer != null && _FWSContainer.Data.mFlatnessState; } }

		/// <summary>
		/// Turning the animation of the waves on or off is always undoable.
		/// </summary>
		public bool AnimBox
		{
			get { return _FWSContainer != null && _FWSContainer.Data.mAnimBox; }
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mAnimBox = value; Validate(ShaderData.WEShaderAction.kChangeWaterAnimBox, true); } }
		}
		/// <summary>
		/// AnimState, AnimMin and AnimMax have no setters; only AnimBox and AnimValue send changes.
		/// </summary>
		public bool AnimState { get { return _FWSContainer != null && _FWSContainer.Data.mAnimState; } }
		public double AnimMin { get { return _FWSContainer != null ? _FWSContainer.Data.mAnimMin : 0; } }
		public double AnimMax { get { return _FWSContainer != null ? _FWSContainer.Data.mAnimMax : 0; } }
		public double AnimValue
		{
			get { return _FWSContainer != null ? _FWSContainer.Data.mAnimValue : 0; }
			// Sent with the base class's Undoable value, while the AnimBox toggle above always
			// passes true.
			set { if (!_UpdateInProgress) { _FWSContainer.Data.mAnimValue = value; Validate(ShaderData.WEShaderAction.kChangeWaterAnimValue, Undoable); } }
		}

		public ICommand OpenCreateShaderOptions
		{
			// A fresh RelayCommand is made on every read; whatever parameter the view passes is
			// ignored.
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_FWSContainer.Data.mUndoable = inUndoable;
			// By this point the setter has stored the new field in Data, so the action and the
			// changed value reach the engine together.
			_FWSContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateFresnelWaterShaderData += Instance_UIUpdateFresnelWaterShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateFresnelWaterShaderData -= Instance_UIUpdateFresnelWaterShaderData;
		}

		private void Instance_UIUpdateFresnelWaterShaderData(WCFresnelWaterShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				// Set first so setters invoked by the view during the refresh return without
				// writing.
				_UpdateInProgress = true;
				// Swapped before notifying, so the bindings read the new container's values.
				_FWSContainer = Container;
				OnPropertyChanged();
				// Reset once the refresh is done, letting later user edits through.
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
