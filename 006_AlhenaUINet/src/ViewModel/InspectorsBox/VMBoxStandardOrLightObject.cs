using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the standard or light object box (name, dimensions); the engine pushes a
	/// container and each setter writes one field of it back, naming the changed field by its object
	/// action.
	/// </summary>
	public class VMBoxStandardOrLightObject : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCStandardOrLightObjectContainer _SLOContainer;

		/// <summary>
		/// The name of the object in the scene.
		/// </summary>
		public string InstanceName
		{
			get { return _SLOContainer != null ? _SLOContainer.Data.mInstanceName : null; }
			set { if (!_UpdateInProgress) { _SLOContainer.Data.mInstanceName = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeInstanceName, true); } }
		}

		public double Width
		{
			get { return _SLOContainer != null ? _SLOContainer.Data.mWidth : 0; }
			set { if (!_UpdateInProgress) { _SLOContainer.Data.mWidth = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeWidthValue, Undoable); } }
		}
		public double Depth
		{
			get { return _SLOContainer != null ? _SLOContainer.Data.mDepth : 0; }
			set { if (!_UpdateInProgress) { _SLOContainer.Data.mDepth = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeDepthValue, Undoable); } }
		}
		public double Height
		{
			get { return _SLOContainer != null ? _SLOContainer.Data.mHeight : 0; }
			set { if (!_UpdateInProgress) { _SLOContainer.Data.mHeight = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeHeightValue, Undoable); } }
		}

		/// <summary>
		/// Linking the three sizes is always sent as undoable.
		/// </summary>
		public bool SizeLinked
		{
			get { return _SLOContainer != null && _SLOContainer.Data.mSizeLinked; }
			set { if (!_UpdateInProgress) { _SLOContainer.Data.mSizeLinked = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeSizeLinked, true); } }
		}
		public bool SizeState { get { return _SLOContainer != null && _SLOContainer.Data.mSizeState; } }

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine through
		/// the object part that the kinds of object share.
		/// </summary>
		private void Validate(ObjectBaseData.WEMultipleObjectAction Action, bool inUndoable)
		{
			_SLOContainer.Data.mUndoable = inUndoable;
			_SLOContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateStandardOrLightObjectData += Instance_UIUpdateStandardOrLightObjectData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateStandardOrLightObjectData -= Instance_UIUpdateStandardOrLightObjectData;
		}

		private void Instance_UIUpdateStandardOrLightObjectData(WCStandardOrLightObjectContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_SLOContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
