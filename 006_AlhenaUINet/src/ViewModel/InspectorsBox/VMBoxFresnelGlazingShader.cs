/*
 * Mirrors the settings of a glazing shader for WPF binding and sends the user's edits back to the
 * engine. The engine raises UIUpdateGlazingShaderData with a container, and the handler stores it
 * on the dispatcher while _UpdateInProgress is set, then raises property change. A user edit
 * writes one field of the container's Data, then Validate sets mUndoable and calls ValidateChange
 * with the matching action. Initialise attaches the handler that fills the container, and Dispose
 * detaches it.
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
	/// View model for the Fresnel glazing shader box (reflection, transparency, glass and
	/// settings); the engine pushes a container and each setter writes one field of it back, naming
	/// the changed field by its shader action.
	/// </summary>
	public class VMBoxFresnelGlazingShader : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; each getter tests it and falls back to
		/// black, 0, false or null.
		/// </summary>
		private WCGlazingShaderContainer _GSContainer;

		/// <summary>
		/// Built from three byte channels of Data; FromRgb gives alpha 255 and the setter keeps
		/// only R, G and B, so a picked #80FF0000 is stored as 255, 0, 0 and read back as opaque
		/// red.
		/// </summary>
		public Color ReflectionColor
		{
			get { return _GSContainer != null ? Color.FromRgb(_GSContainer.Data.mReflectionColorRed, _GSContainer.Data.mReflectionColorGreen, _GSContainer.Data.mReflectionColorBlue) : Colors.Black; }
			set
			{
				// While the update handler refreshes the bindings, this setter does nothing, so a
				// value the view pushes back is neither stored nor sent.
				if (!_UpdateInProgress)
				{
					_GSContainer.Data.mReflectionColorRed = value.R;
					_GSContainer.Data.mReflectionColorGreen = value.G;
					_GSContainer.Data.mReflectionColorBlue = value.B;
					// Passes the Undoable value inherited from the base class, unlike
					// RefractionIndex and WindowPaneAutoDetection, which pass true.
					Validate(ShaderData.WEShaderAction.kChangeReflectionColor, Undoable);
				}
			}
		}
		public double ReflectionLimit
		{
			get { return _GSContainer != null ? _GSContainer.Data.mReflectionLimit : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mReflectionLimit = value; Validate(ShaderData.WEShaderAction.kChangeReflectionLimit, Undoable); } }
		}
		/// <summary>
		/// State flags such as this one have no setter; they come with each container and change on
		/// screen only when the update handler raises property change.
		/// </summary>
		public bool ReflectionState { get { return _GSContainer != null && _GSContainer.Data.mReflectionState; } }

		/// <summary>
		/// Bounds are read-only values from the engine; nothing here clamps ShininessSliderValue or
		/// ShininessValue against them.
		/// </summary>
		public double ShininessMin { get { return _GSContainer != null ? _GSContainer.Data.mShininessMin : 0; } }
		public double ShininessMax { get { return _GSContainer != null ? _GSContainer.Data.mShininessMax : 0; } }
		public double ShininessSliderValue
		{
			get { return _GSContainer != null ? _GSContainer.Data.mShininessSliderValue : 0; }
			// The slider and the value field sit in separate Data fields and send different
			// actions, kChangeShininessSlider and kChangeShininessValue; neither setter updates
			// the other.
			set { if (!_UpdateInProgress) { _GSContainer.Data.mShininessSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessSlider, Undoable); } }
		}
		public double ShininessValue
		{
			get { return _GSContainer != null ? _GSContainer.Data.mShininessValue : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mShininessValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessValue, Undoable); } }
		}
		public bool ShininessState { get { return _GSContainer != null && _GSContainer.Data.mShininessState; } }

		public Color TransparencyColor
		{
			get { return _GSContainer != null ? Color.FromRgb(_GSContainer.Data.mTransparencyColorRed, _GSContainer.Data.mTransparencyColorGreen, _GSContainer.Data.mTransparencyColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_GSContainer.Data.mTransparencyColorRed = value.R;
					_GSContainer.Data.mTransparencyColorGreen = value.G;
					_GSContainer.Data.mTransparencyColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeTransparencyColor, Undoable);
				}
			}
		}
		public bool TransparencyState { get { return _GSContainer != null && _GSContainer.Data.mTransparencyState; } }

		public double RefractionValue
		{
			get { return _GSContainer != null ? _GSContainer.Data.mRefractionValue : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mRefractionValue = value; Validate(ShaderData.WEShaderAction.kChangeRefractionValue, Undoable); } }
		}
		/// <summary>
		/// Hands the view the list held in Data as it is, or null before the first update.
		/// </summary>
		public ArrayList RefractionPopup { get { return _GSContainer != null ? _GSContainer.Data.mRefractionPopup : null; } }

		/// <summary>
		/// As in the other shader boxes, a choice from the list is always sent as undoable.
		/// </summary>
		public int RefractionIndex
		{
			get { return _GSContainer != null ? _GSContainer.Data.mRefractionIndex : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mRefractionIndex = value; Validate(ShaderData.WEShaderAction.kChangeRefractionPopup, true); } }
		}
		public bool RefractionState { get { return _GSContainer != null && _GSContainer.Data.mRefractionState; } }

		public double DistorsionSize
		{
			get { return _GSContainer != null ? _GSContainer.Data.mDistorsionSize : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mDistorsionSize = value; Validate(ShaderData.WEShaderAction.kChangeDistorsionSizeValue, Undoable); } }
		}
		public bool DistortionSizeState { get { return _GSContainer != null && _GSContainer.Data.mDistortionSizeState; } }

		/// <summary>
		/// Turning the detection of the window panes on or off is always undoable.
		/// </summary>
		public bool WindowPaneAutoDetection
		{
			get { return _GSContainer != null && _GSContainer.Data.mWindowPaneAutoDetection; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mWindowPaneAutoDetection = value; Validate(ShaderData.WEShaderAction.kChangeWindowPaneAutodetection, true); } }
		}
		public bool WindowsPaneAutoDetectionState { get { return _GSContainer != null && _GSContainer.Data.mWindowsPaneAutoDetectionState; } }

		public double XYProportionMin { get { return _GSContainer != null ? _GSContainer.Data.mXYProportionMin : 0; } }
		public double XYProportionMax { get { return _GSContainer != null ? _GSContainer.Data.mXYProportionMax : 0; } }
		public double XYProportionValue
		{
			get { return _GSContainer != null ? _GSContainer.Data.mXYProportionValue : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mXYProportionValue = value; Validate(ShaderData.WEShaderAction.kChangeXYProportionValue, Undoable); } }
		}
		public bool XYProportionState { get { return _GSContainer != null && _GSContainer.Data.mXYProportionState; } }

		public double FlatnessMin { get { return _GSContainer != null ? _GSContainer.Data.mFlatnessMin : 0; } }
		public double FlatnessMax { get { return _GSContainer != null ? _GSContainer.Data.mFlatnessMax : 0; } }
		public double FlatnessValue
		{
			get { return _GSContainer != null ? _GSContainer.Data.mFlatnessValue : 0; }
			set { if (!_UpdateInProgress) { _GSContainer.Data.mFlatnessValue = value; Validate(ShaderData.WEShaderAction.kChangeFlatnessValue, Undoable); } }
		}
		public bool FlatnessState { get { return _GSContainer != null && _GSContainer.Data.mFlatnessState; } }

		public ICommand OpenCreateShaderOptions
		{
			// Builds a new RelayCommand on each read; it ignores its parameter and asks the engine
			// to show the create-shader sub-inspector.
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_GSContainer.Data.mUndoable = inUndoable;
			// The setter has already written the new field into Data, so the engine receives the
			// changed value together with the action that names it.
			_GSContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateGlazingShaderData += Instance_UIUpdateGlazingShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateGlazingShaderData -= Instance_UIUpdateGlazingShaderData;
		}

		private void Instance_UIUpdateGlazingShaderData(WCGlazingShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				// Raised before the container is swapped, so any setter the view calls during the
				// refresh returns at once.
				_UpdateInProgress = true;
				// Replaced before notifying, so the getters the bindings call read the new
				// container.
				_GSContainer = Container;
				OnPropertyChanged();
				// Cleared after the refresh so later edits from the view reach the engine again.
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
