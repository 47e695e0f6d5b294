/*
 * Mirrors one default shader's settings from the engine as bindable properties and writes user
 * edits back into the same container. The engine raises UIUpdateDefaultShaderData with a
 * container, and the handler stores it on the dispatcher and refreshes the bindings under the
 * _UpdateInProgress guard. Each setter then changes one field of the container's Data, sets its
 * undo flag and calls ValidateChange with one shader action, so one edit sends one action. Before
 * the first push, the getters return black, zero, null or false. Initialise must run for pushes to
 * arrive, and Dispose detaches the handler.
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
	/// View model for the default shader box (diffuse, reflection, shininess, transparency, neon and
	/// settings); the engine pushes a container and each setter writes one field of it back, naming
	/// the changed field by its shader action.
	/// </summary>
	public class VMBoxDefaultShader : VMBase
	{
		/// <summary>
		/// Holds the container from the last push and is replaced only in the dispatcher callback.
		/// Getters read through it and setters write into its Data, so edits land in the object the
		/// engine filled.
		/// </summary>
		private WCDefaultShaderContainer _DSContainer;

		public Color DiffusColor
		{
			// FromRgb builds an opaque colour from the three stored bytes, so the box always shows
			// full alpha; with no container the colour is black.
			get { return _DSContainer != null ? Color.FromRgb(_DSContainer.Data.mDiffuseColorRed, _DSContainer.Data.mDiffuseColorGreen, _DSContainer.Data.mDiffuseColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					// Only R, G and B are kept and alpha is dropped, so a picked colour with alpha
					// 128 and RGB 255, 0, 0 reads back as opaque red.
					_DSContainer.Data.mDiffuseColorRed = value.R;
					_DSContainer.Data.mDiffuseColorGreen = value.G;
					_DSContainer.Data.mDiffuseColorBlue = value.B;
					// All three channels are written before the single action goes out, so the
					// engine receives the whole new colour as one change.
					Validate(ShaderData.WEShaderAction.kChangeDiffuseColor, Undoable);
				}
			}
		}

		/// <summary>
		/// The engine supplies the slider bounds. Before any push both are 0, which gives a bound
		/// slider an empty range.
		/// </summary>
		public double AmbientMin { get { return _DSContainer != null ? _DSContainer.Data.mAmbientMin : 0; } }
		public double AmbientMax { get { return _DSContainer != null ? _DSContainer.Data.mAmbientMax : 0; } }
		public double AmbientValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mAmbientValue : 0; }
			// The value is written as given; it is not checked against AmbientMin or AmbientMax
			// here.
			set { if (!_UpdateInProgress) { _DSContainer.Data.mAmbientValue = value; Validate(ShaderData.WEShaderAction.kChangeAmbientValue, Undoable); } }
		}
		/// <summary>
		/// This flag is read-only and comes from the engine, so it changes only when a new
		/// container is pushed.
		/// </summary>
		public bool AmbientState { get { return _DSContainer != null && _DSContainer.Data.mAmbientState; } }

		public Color ReflectionColor
		{
			get { return _DSContainer != null ? Color.FromRgb(_DSContainer.Data.mReflectionColorRed, _DSContainer.Data.mReflectionColorGreen, _DSContainer.Data.mReflectionColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_DSContainer.Data.mReflectionColorRed = value.R;
					_DSContainer.Data.mReflectionColorGreen = value.G;
					_DSContainer.Data.mReflectionColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeReflectionColor, Undoable);
				}
			}
		}

		public double ReflectionLimit
		{
			get { return _DSContainer != null ? _DSContainer.Data.mReflectionLimit : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mReflectionLimit = value; Validate(ShaderData.WEShaderAction.kChangeReflectionLimit, Undoable); } }
		}

		public double ShininessMin { get { return _DSContainer != null ? _DSContainer.Data.mShininessMin : 0; } }
		public double ShininessMax { get { return _DSContainer != null ? _DSContainer.Data.mShininessMax : 0; } }

		/// <summary>
		/// Stored apart from ShininessValue, and each setter sends its own action, so writing one
		/// leaves the other field untouched.
		/// </summary>
		public double ShininessSliderValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mShininessSliderValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mShininessSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessSlider, Undoable); } }
		}
		public double ShininessValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mShininessValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mShininessValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessValue, Undoable); } }
		}
		public bool ShininessState { get { return _DSContainer != null && _DSContainer.Data.mShininessState; } }

		public Color TransparencyColor
		{
			get { return _DSContainer != null ? Color.FromRgb(_DSContainer.Data.mTransparencyColorRed, _DSContainer.Data.mTransparencyColorGreen, _DSContainer.Data.mTransparencyColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_DSContainer.Data.mTransparencyColorRed = value.R;
					_DSContainer.Data.mTransparencyColorGreen = value.G;
					_DSContainer.Data.mTransparencyColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeTransparencyColor, Undoable);
				}
			}
		}

		public double RefractionValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mRefractionValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mRefractionValue = value; Validate(ShaderData.WEShaderAction.kChangeRefractionValue, Undoable); } }
		}
		/// <summary>
		/// The list belongs to the pushed container, so it and RefractionIndex are swapped together
		/// on each push.
		/// </summary>
		public ArrayList RefractionPopup { get { return _DSContainer != null ? _DSContainer.Data.mRefractionPopup : null; } }

		/// <summary>
		/// As in the other shader boxes, a choice from the list is always sent as undoable.
		/// </summary>
		public int RefractionIndex
		{
			get { return _DSContainer != null ? _DSContainer.Data.mRefractionIndex : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mRefractionIndex = value; Validate(ShaderData.WEShaderAction.kChangeRefractionPopup, true); } }
		}
		public bool RefractionState { get { return _DSContainer != null && _DSContainer.Data.mRefractionState; } }

		public Color NeonColor
		{
			get { return _DSContainer != null ? Color.FromRgb(_DSContainer.Data.mNeonColorRed, _DSContainer.Data.mNeonColorGreen, _DSContainer.Data.mNeonColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_DSContainer.Data.mNeonColorRed = value.R;
					_DSContainer.Data.mNeonColorGreen = value.G;
					_DSContainer.Data.mNeonColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeNeonColor, Undoable);
				}
			}
		}

		public double NeonPowerMin { get { return _DSContainer != null ? _DSContainer.Data.mNeonPowerMin : 0; } }
		public double NeonPowerMax { get { return _DSContainer != null ? _DSContainer.Data.mNeonPowerMax : 0; } }
		/// <summary>
		/// As with shininess, the slider position and the typed power are separate fields, and each
		/// sends its own action.
		/// </summary>
		public double NeonPowerSliderValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mNeonPowerSliderValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mNeonPowerSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeNeonPowerSlider, Undoable); } }
		}
		public double NeonPowerValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mNeonPowerValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mNeonPowerValue = value; Validate(ShaderData.WEShaderAction.kChangeNeonPowerValue, Undoable); } }
		}

		public ICommand OpenCreateShaderOptions
		{
			// Each read builds a new RelayCommand. It ignores its parameter and asks the engine's
			// sub-inspector to show the create shader panel.
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_DSContainer.Data.mUndoable = inUndoable;
			// By this point the caller has already edited Data in place, so the action only names
			// which field of the pushed container changed.
			_DSContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateDefaultShaderData += Instance_UIUpdateDefaultShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			// Removing the same method group detaches the handler that Initialise added.
			Engine.Instance.UIUpdateDefaultShaderData -= Instance_UIUpdateDefaultShaderData;
		}

		private void Instance_UIUpdateDefaultShaderData(WCDefaultShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				// The container is swapped before the refresh so that every getter reads the new
				// data. The flag is cleared only after the refresh, so later user edits reach the
				// setters again.
				_DSContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
