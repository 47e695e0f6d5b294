/*
 * Shows one Dosch shader's settings, pushed by the engine, as bindable properties and writes user
 * edits back into that same container. The dispatcher callback stores each pushed container and
 * refreshes the bindings under the _UpdateInProgress guard. Each setter then changes one field of
 * Data, sets its undo flag and calls ValidateChange with one shader action. Most numeric settings
 * come as a group of Min, Max, value and state, where the bounds and state are read-only. With no
 * container, getters give black, zero, null or false. Initialise must run for pushes to arrive,
 * and Dispose detaches the handler.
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
	/// View model for the Dosch shader box (mix, parameters, transparency, projection and settings);
	/// the engine pushes a container and each setter writes one field of it back, naming the changed
	/// field by its shader action.
	/// </summary>
	public class VMBoxDoschShader : VMBase
	{
		/// <summary>
		/// Holds the last pushed container and is replaced only in the dispatcher callback. Every
		/// getter reads it and every setter writes into its Data.
		/// </summary>
		private WCDoschShaderContainer _DSContainer;

		public Color MixColor
		{
			// This reads the plain mColor fields rather than fields named for mixing. FromRgb
			// makes the result opaque, and with no container it is black.
			get { return _DSContainer != null ? Color.FromRgb(_DSContainer.Data.mColorRed, _DSContainer.Data.mColorGreen, _DSContainer.Data.mColorBlue) : Colors.Black; }
			set
			{
				if (!_UpdateInProgress)
				{
					// Alpha is not stored, so picking a half-transparent green 0, 255, 0 keeps
					// only those three bytes and it reads back opaque.
					_DSContainer.Data.mColorRed = value.R;
					_DSContainer.Data.mColorGreen = value.G;
					_DSContainer.Data.mColorBlue = value.B;
					// The three channels are written before the one action is sent, so the engine
					// gets the whole colour in a single change.
					Validate(ShaderData.WEShaderAction.kChangeMixColor, Undoable);
				}
			}
		}

		/// <summary>
		/// Toggling colour merging is always undoable, as in the Dosch Fresnel box.
		/// </summary>
		public bool UseColorMerging
		{
			get { return _DSContainer != null && _DSContainer.Data.mUseColorMerging; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mUseColorMerging = value; Validate(ShaderData.WEShaderAction.kChangeUseMixColor, true); } }
		}
		public bool ColorMergingState { get { return _DSContainer != null && _DSContainer.Data.mColorMergingState; } }

		public double RotationDegree
		{
			get { return _DSContainer != null ? _DSContainer.Data.mRotationDegree : 0; }
			// The edit goes out as kChangeAngle. Rotation and size get no Min or Max from the
			// engine, unlike the groups from reflection to transparency.
			set { if (!_UpdateInProgress) { _DSContainer.Data.mRotationDegree = value; Validate(ShaderData.WEShaderAction.kChangeAngle, Undoable); } }
		}
		public bool RotationState { get { return _DSContainer != null && _DSContainer.Data.mRotationState; } }

		public double SizeValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mSizeValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mSizeValue = value; Validate(ShaderData.WEShaderAction.kChangeSizeValue, Undoable); } }
		}
		public bool SizeState { get { return _DSContainer != null && _DSContainer.Data.mSizeState; } }

		public double ReflectionMin { get { return _DSContainer != null ? _DSContainer.Data.mReflectionMin : 0; } }
		public double ReflectionMax { get { return _DSContainer != null ? _DSContainer.Data.mReflectionMax : 0; } }
		/// <summary>
		/// The binding name is ReflectionSlider, but the stored field is mReflectionSliderValue.
		/// The slider and ReflectionLimit are separate fields with separate actions, so moving one
		/// sends nothing for the other.
		/// </summary>
		public double ReflectionSlider
		{
			get { return _DSContainer != null ? _DSContainer.Data.mReflectionSliderValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mReflectionSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeReflectionSlider, Undoable); } }
		}
		public double ReflectionLimit
		{
			get { return _DSContainer != null ? _DSContainer.Data.mReflectionLimit : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mReflectionLimit = value; Validate(ShaderData.WEShaderAction.kChangeReflectionLimit, Undoable); } }
		}
		public bool ReflectionState { get { return _DSContainer != null && _DSContainer.Data.mReflectionState; } }

		public double ShininessMin { get { return _DSContainer != null ? _DSContainer.Data.mShininessMin : 0; } }
		public double ShininessMax { get { return _DSContainer != null ? _DSContainer.Data.mShininessMax : 0; } }
		/// <summary>
		/// Shininess here has only the slider value, with no typed value beside it as in the
		/// default and expert boxes.
		/// </summary>
		public double ShininessSliderValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mShininessSliderValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mShininessSliderValue = value; Validate(ShaderData.WEShaderAction.kChangeShininessSlider, Undoable); } }
		}
		public bool ShininessState { get { return _DSContainer != null && _DSContainer.Data.mShininessState; } }

		public double BumpMin { get { return _DSContainer != null ? _DSContainer.Data.mBumpMin : 0; } }
		public double BumpMax { get { return _DSContainer != null ? _DSContainer.Data.mBumpMax : 0; } }
		public double BumpValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mBumpValue : 0; }
			// Like the other values in this box, it is written as given and not checked against
			// BumpMin or BumpMax.
			set { if (!_UpdateInProgress) { _DSContainer.Data.mBumpValue = value; Validate(ShaderData.WEShaderAction.kChangeBumpValue, Undoable); } }
		}
		public bool BumpState { get { return _DSContainer != null && _DSContainer.Data.mBumpState; } }

		public double NormalMin { get { return _DSContainer != null ? _DSContainer.Data.mNormalMin : 0; } }
		public double NormalMax { get { return _DSContainer != null ? _DSContainer.Data.mNormalMax : 0; } }
		public double NormalValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mNormalValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mNormalValue = value; Validate(ShaderData.WEShaderAction.kChangeNormalValue, Undoable); } }
		}
		public bool NormalState { get { return _DSContainer != null && _DSContainer.Data.mNormalState; } }

		public double ReliefMin { get { return _DSContainer != null ? _DSContainer.Data.mReliefMin : 0; } }
		public double ReliefMax { get { return _DSContainer != null ? _DSContainer.Data.mReliefMax : 0; } }
		public double ReliefValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mReliefValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mReliefValue = value; Validate(ShaderData.WEShaderAction.kChangeReliefValue, Undoable); } }
		}
		public bool ReliefState { get { return _DSContainer != null && _DSContainer.Data.mReliefState; } }

		public double AmbientMin { get { return _DSContainer != null ? _DSContainer.Data.mAmbientMin : 0; } }
		public double AmbientMax { get { return _DSContainer != null ? _DSContainer.Data.mAmbientMax : 0; } }
		public double AmbientValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mAmbientValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mAmbientValue = value; Validate(ShaderData.WEShaderAction.kChangeAmbientValue, Undoable); } }
		}
		public bool AmbientState { get { return _DSContainer != null && _DSContainer.Data.mAmbientState; } }

		public double TransparencyMin { get { return _DSContainer != null ? _DSContainer.Data.mTransparencyMin : 0; } }
		public double TransparencyMax { get { return _DSContainer != null ? _DSContainer.Data.mTransparencyMax : 0; } }
		public double TransparencyValue
		{
			get { return _DSContainer != null ? _DSContainer.Data.mTransparencyValue : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mTransparencyValue = value; Validate(ShaderData.WEShaderAction.kChangeTransparencyValue, Undoable); } }
		}
		/// <summary>
		/// This state flag is named for the value rather than for transparency as a whole; like the
		/// other state flags it only changes when a new container is pushed.
		/// </summary>
		public bool TransparencyValueState { get { return _DSContainer != null && _DSContainer.Data.mTransparencyValueState; } }

		/// <summary>
		/// The list belongs to the pushed container, so it and ProjectionIndex are replaced
		/// together on each push.
		/// </summary>
		public ArrayList Projection { get { return _DSContainer != null ? _DSContainer.Data.mProjection : null; } }

		/// <summary>
		/// A choice from the list is always sent as undoable.
		/// </summary>
		public int ProjectionIndex
		{
			get { return _DSContainer != null ? _DSContainer.Data.mProjectionIndex : 0; }
			set { if (!_UpdateInProgress) { _DSContainer.Data.mProjectionIndex = value; Validate(ShaderData.WEShaderAction.kChangeMaterialProjectionType, true); } }
		}
		public bool ProjectionState { get { return _DSContainer != null && _DSContainer.Data.mProjectionState; } }

		public ICommand OpenCreateShaderOptions
		{
			// Each read builds a new RelayCommand. It ignores its parameter and opens the create
			// shader panel through the engine's sub-inspector.
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine.
		/// </summary>
		private void Validate(ShaderData.WEShaderAction Action, bool inUndoable)
		{
			_DSContainer.Data.mUndoable = inUndoable;
			// Data has already been edited in place by the caller, so the action only names which
			// field changed.
			_DSContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateDoschShaderData += Instance_UIUpdateDoschShaderData;
		}

		public override void Dispose()
		{
			base.Dispose();

			// The same method group as in Initialise is removed, which detaches this instance from
			// the engine singleton.
			Engine.Instance.UIUpdateDoschShaderData -= Instance_UIUpdateDoschShaderData;
		}

		private void Instance_UIUpdateDoschShaderData(WCDoschShaderContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				// The container is swapped before the refresh so the getters read the new data.
				// The flag is cleared only afterwards, so later user edits reach the setters.
				_DSContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
