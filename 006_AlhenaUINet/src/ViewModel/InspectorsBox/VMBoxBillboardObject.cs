using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the billboard object box (name, facing the camera, colour); the engine pushes a
	/// container and each setter writes one field of it back, naming the changed field by its object
	/// action.
	/// </summary>
	public class VMBoxBillboardObject : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCBillboardObjectContainer _BOContainer;

		/// <summary>
		/// The name of the object in the scene.
		/// </summary>
		public string InstanceName
		{
			get { return _BOContainer != null ? _BOContainer.Data.mInstanceName : null; }
			set { if (!_UpdateInProgress) { _BOContainer.Data.mInstanceName = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeInstanceName, true); } }
		}

		/// <summary>
		/// Whether the billboard always faces the camera; always sent as undoable.
		/// </summary>
		public bool CameraBox
		{
			get { return _BOContainer != null && _BOContainer.Data.mCameraBox; }
			set { if (!_UpdateInProgress) { _BOContainer.Data.mCameraBox = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeCameraBox, true); } }
		}
		public bool CameraBoxState { get { return _BOContainer != null && _BOContainer.Data.mCameraBoxState; } }

		public System.Collections.ArrayList ColorPopup { get { return _BOContainer != null ? _BOContainer.Data.mColorPopup : null; } }
		public int ColorPopupIndex
		{
			get { return _BOContainer != null ? _BOContainer.Data.mColorPopupIndex : 0; }
			set { if (!_UpdateInProgress) { _BOContainer.Data.mColorPopupIndex = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeBBColor, true); } }
		}
		public bool ColorPopupState { get { return _BOContainer != null && _BOContainer.Data.mColorPopupState; } }
		public bool ShowColorPopup { get { return _BOContainer != null && _BOContainer.Data.mShowColorPopup; } }

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine through
		/// the object part that the kinds of object share.
		/// </summary>
		private void Validate(ObjectBaseData.WEMultipleObjectAction Action, bool inUndoable)
		{
			_BOContainer.Data.mUndoable = inUndoable;
			_BOContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateBillboardObjectData += Instance_UIUpdateBillboardObjectData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateBillboardObjectData -= Instance_UIUpdateBillboardObjectData;
		}

		private void Instance_UIUpdateBillboardObjectData(WCBillboardObjectContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_BOContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
