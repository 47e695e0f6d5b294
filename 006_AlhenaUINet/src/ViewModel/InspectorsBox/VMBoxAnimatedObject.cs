using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the animated object box (name, behaviour and first frame, style); the engine
	/// pushes a container and each setter writes one field of it back, naming the changed field by
	/// its object action.
	/// </summary>
	public class VMBoxAnimatedObject : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCAnimatedObjectContainer _AOContainer;

		/// <summary>
		/// The name of the object in the scene.
		/// </summary>
		public string InstanceName
		{
			get { return _AOContainer != null ? _AOContainer.Data.mInstanceName : null; }
			set { if (!_UpdateInProgress) { _AOContainer.Data.mInstanceName = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeInstanceName, true); } }
		}

		public System.Collections.ArrayList BehaviourList { get { return _AOContainer != null ? _AOContainer.Data.mBehaviourList : null; } }

		/// <summary>
		/// A choice from a list is always sent as undoable.
		/// </summary>
		public int BehaviourListIndex
		{
			get { return _AOContainer != null ? _AOContainer.Data.mBehaviourListIndex : 0; }
			set { if (!_UpdateInProgress) { _AOContainer.Data.mBehaviourListIndex = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangePeopleBehavior, true); } }
		}
		public bool BehaviourState { get { return _AOContainer != null && _AOContainer.Data.mBehaviourState; } }

		public int SliderFirstFrameMin { get { return _AOContainer != null ? _AOContainer.Data.mSliderFirstFrameMin : 0; } }
		public int SliderFirstFrameMax { get { return _AOContainer != null ? _AOContainer.Data.mSliderFirstFrameMax : 0; } }
		public int SliderFirstFrameValue
		{
			get { return _AOContainer != null ? _AOContainer.Data.mSliderFirstFrameValue : 0; }
			set { if (!_UpdateInProgress) { _AOContainer.Data.mSliderFirstFrameValue = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangePeopleFirstFrameSlider, Undoable); } }
		}

		public System.Collections.ArrayList StyleList { get { return _AOContainer != null ? _AOContainer.Data.mStyleList : null; } }
		public int StyleListIndex
		{
			get { return _AOContainer != null ? _AOContainer.Data.mStyleListIndex : 0; }
			set { if (!_UpdateInProgress) { _AOContainer.Data.mStyleListIndex = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangePeopleColor, true); } }
		}
		public bool StyleState { get { return _AOContainer != null && _AOContainer.Data.mStyleState; } }

		public bool DisplayStyle
		{
			get { return _AOContainer != null && _AOContainer.Data.mDisplayStyle; }
			set { if (!_UpdateInProgress) { _AOContainer.Data.mDisplayStyle = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangePeopleShader, true); } }
		}

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine through
		/// the object part that the kinds of object share.
		/// </summary>
		private void Validate(ObjectBaseData.WEMultipleObjectAction Action, bool inUndoable)
		{
			_AOContainer.Data.mUndoable = inUndoable;
			_AOContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateAnimatedObjectData += Instance_UIUpdateAnimatedObjectData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateAnimatedObjectData -= Instance_UIUpdateAnimatedObjectData;
		}

		private void Instance_UIUpdateAnimatedObjectData(WCAnimatedObjectContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_AOContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
