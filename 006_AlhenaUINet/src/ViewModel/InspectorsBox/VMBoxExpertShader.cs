/*
 * Presents one expert shader's settings, pushed by the engine, as bindable properties and writes
 * user edits back into that container. The dispatcher callback stores each pushed container and
 * refreshes the bindings under the _UpdateInProgress guard. Each setter changes one field of Data,
 * sets its undo flag and calls ValidateChange with one shader action. Unlike the default box, each
 * colour here has its own read-only state flag. With no container, the getters fall back to black,
 * zero, null or false, and Dispose undoes the subscription made in Initialise.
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
	/// View model for the expert shader box (diffuse, reflection, transparency and settings); the
	/// engine pushes a container and each setter writes one field of it back, naming the changed
	/// field by its shader action.
	/// </summary>
	public class VMBoxExpertShader : VMBase
	{
		/// <summary>
		/// Holds the last pushed container and is replaced only in the dispatcher callback. Getters
		/// read it and setters write into its Data.
		/// </summary>
		private WCExpertShaderContainer _ESContainer;

		public Color DiffusColor
		{
			// FromRgb builds an opaque colour from the stored bytes, and with no container the
			// colour is black.
			get { return _ESContainer != null ? Color.FromRgb(_ESContainer.Data.mDiffuseColorRed, _ESContainer.Data.mDiffuseColorGreen, _ESContainer.Data.mDiffuseColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					// Only the three channels are kept, so a picked colour with alpha 128 and RGB
					// 0, 0, 255 reads back as opaque blue.
					_ESContainer.Data.mDiffuseColorRed = value.R;
					_ESContainer.Data.mDiffuseColorGreen = value.G;
					_ESContainer.Data.mDiffuseColorBlue = value.B;
					// All three bytes are written before the single action goes out, so the engine
					// receives the whole colour at once.
					Validate(ShaderData.WEShaderAction.kChangeDiffuseColor, Undoable);
				}
			}
		}
		/// <summary>
		/// This flag is read-only and comes from the engine, so it changes only with a new push.
		/// </summary>
		public bool DiffuseState { get { return _ESContainer != null && _ESContainer.Data.mDiffuseColorState; } }

		public double AmbientMin { get { return _ESContainer != null ? _ESContainer.Data.mAmbientMin : 0; } }
		public double AmbientMax { get { return _ESContainer != null ? _ESContainer.Data.mAmbientMax : 0; } }
		public double AmbientValue
		{
			get { return _ESContainer != null ? _ESContainer.Data.mAmbientValue : 0; }
			set { if (!_UpdateInProgress) { _ESContainer.Data.mAmbientValue = value; Validate(ShaderData.WEShaderAction.kChangeAmbientValue, Undoable); } }
		}
		public bool AmbientState { get { return _ESContainer != null && _ESContainer.Data.mAmbientState; } }

		public Color ReflectionColor
		{
			get { return _ESContainer != null ? Color.FromRgb(_ESContainer.Data.mReflectionColorRed, _ESContainer.Data.mReflectionColorGreen, _ESContainer.Data.mReflectionColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_ESContainer.Data.mReflectionColorRed = value.R;
					_ESContainer.Data.mReflectionColorGreen = value.G;
					_ESContainer.Data.mReflectionColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeReflectionColor, Undoable);
				}
			}
		}
		public bool ReflectionColorState { get { return _ESContainer != null && _ESContainer.Data.mReflectionColorState; } }

		/// <summary>
		/// The reflection limit has no Min, Max or state of its own in this box and is written as
		/// given.
		/// </summary>
		public double ReflectionLimit
		{
			get { return _ESContainer != null ? _ESContainer.Data.mReflectionLimit : 0; }
			set { if (!_UpdateInProgress) { _ESContainer.Data.mReflectionLimit = value; Validate(ShaderData.WEShaderAction.kChangeReflectionLimit, Undoable); } }
		}

		public double ShininessMin { get { return _ESContainer != null ? _ESContainer.Data.mShininessMin : 0; } }
		public double ShininessMax { get { return _ESContainer != null ? _ESContainer.Data.mShininessMax : 0; } }
		public double ShininessSliderValue
		{
			get { return _ESContainer != null ? _ESContainer.Data.mShininessSliderValue : 0; }
			set { if (!_UpdateInProgress) { _ESContainer.Data.mShininessSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessSlider, Undoable); } }
		}
		/// <summary>
		/// The typed shininess is kept apart from the slider field and sends its own action, so
		/// writing one leaves the other untouched.
		/// </summary>
		public double ShininessValue
		{
			get { return _ESContainer != null ? _ESContainer.Data.mShininessValue : 0; }
			set { if (!_UpdateInProgress) { _ESContainer.Data.mShininessValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessValue, Undoable); } }
		}
		public bool ShininessState { get { return _ESContainer != null && _ESContainer.Data.mShininessState; } }

		public Color TransparencyColor
		{
			get { return _ESContainer != null ? Color.FromRgb(_ESContainer.Data.mTransparencyColorRed, _ESContainer.Data.mTransparencyColorGreen, _ESContainer.Data.mTransparencyColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					_ESContainer.Data.mTransparencyColorRed = value.R;
					_ESContainer.Data.mTransparencyColorGreen = value.G;
					_ESContainer.Data.mTransparencyColorBlue = value.B;
					Validate(ShaderData.WEShaderAction.kChangeTransparencyColor, Undoable);
				}
			}
		}
		public bool TransparencyColorState { get { return _ESContainer != null && _ESContainer.Data.mTransparencyColorState; } }

		public double RefractionValue
		{
			get { return _ESContainer != null ? _ESContainer.Data.mRefractionValue : 0; }
			set { if (!_UpdateInProgress) { _ESContainer.Data.mRefractionValue = value; Validate(ShaderData.WEShaderAction.kChangeRefractionValue, Undoable); } }
		}
		/// <summary>
		/// The list belongs to the pushed container, so it and RefractionIndex are swapped
		/// together.
		/// </summary>
		public ArrayList RefractionPopup { get { return _ESContainer != null ? _ESContainer.Data.mRefractionPopup : null; } }

		/// <summary>
		/// As in the other shader boxes, a choice from the list is always sent as undoable.
		/// </summary>
		public int RefractionIndex
		{
			get { return _ESContainer != null ? _ESContainer.Data.mRefractionIndex : 0; }
			set { if (!_UpdateInProgress) { _ESContainer.Data.mRefractionIndex = value; Validate(ShaderData.WEShaderAction.kChangeRefractionPopup, true); } }
		}
		public bool RefractionState { get { return _ESContainer != null && _ESContainer.Data.mRefractionState; } }

		public ICommand OpenCreateShaderOptions
		{
			// Each read builds a new RelayCommand, which ignores its parameter and opens the
			// create shader panel.
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_ESContainer.Data.mUndoable = inUndoable;
			// The caller has already edited Data in place, so the action only tells which field
			// changed.
			_ESContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateExpertShaderData += Instance_UIUpdateExpertShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			// Removing the same method group detaches the handler that Initialise added to the
			// engine singleton.
			Engine.Instance.UIUpdateExpertShaderData -= Instance_UIUpdateExpertShaderData;
		}

		private void Instance_UIUpdateExpertShaderData(WCExpertShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				// The container is swapped before the refresh so the getters read the new data.
				// The flag is cleared after it, so later user edits reach the setters again.
				_ESContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
