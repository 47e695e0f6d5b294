using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the layer box of the objects inspector (name, statistics, the kind of object
	/// the layer takes by default, activation and visibility); the engine pushes a container and
	/// each setter writes one field of it back, naming the changed field by its layer action.
	/// </summary>
	public class VMBoxLayerObject : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCLayerContainer _LContainer;

		public string LayerName
		{
			get { return _LContainer != null ? _LContainer.Data.mLayerName : null; }
			set { if (!_UpdateInProgress) { _LContainer.Data.mLayerName = value; Validate(LayerData.WELayerAction.kChangeLayerName); } }
		}
		public bool LayerInfoState { get { return _LContainer != null && _LContainer.Data.mLayerInfoState; } }

		public int NumberOfInstances { get { return _LContainer != null ? _LContainer.Data.mNumberOfInstances : 0; } }
		public int NumberOfTriangles { get { return _LContainer != null ? _LContainer.Data.mNumberOfTriangles : 0; } }

		/// <summary>
		/// The kind of object that joins this layer by default; the radio buttons of the box each
		/// stand for one value.
		/// </summary>
		public LayerData.WEDefaultForType DefaultForType
		{
			get { return _LContainer != null ? _LContainer.Data.mDefaultForType : LayerData.WEDefaultForType.eDefaultForNone; }
			set { if (!_UpdateInProgress) { _LContainer.Data.mDefaultForType = value; Validate(LayerData.WELayerAction.kChangeLayerDefaultForValue); } }
		}
		public bool DefaultForTypeState { get { return _LContainer != null && _LContainer.Data.mDefaultForTypeState; } }

		public bool IsActive
		{
			get { return _LContainer != null && _LContainer.Data.mIsActive; }
			set { if (!_UpdateInProgress) { _LContainer.Data.mIsActive = value; Validate(LayerData.WELayerAction.kChangeLayerActivateBox); } }
		}
		public bool IsActiveState { get { return _LContainer != null && _LContainer.Data.mIsActiveState; } }

		/// <summary>
		/// Hiding and showing the layer in the current view are two actions of the engine.
		/// </summary>
		public bool VisibleForCurrentView
		{
			get { return _LContainer != null && _LContainer.Data.mVisibleForCurrentView; }
			set { if (!_UpdateInProgress) { _LContainer.Data.mVisibleForCurrentView = value; Validate(value ? LayerData.WELayerAction.kChangeLayerShowLayer : LayerData.WELayerAction.kChangeLayerHideLayer); } }
		}
		public string ShowHideButtonTitle { get { return _LContainer != null ? _LContainer.Data.mShowHideButtonTitle : null; } }
		public bool ShowHideButtonState { get { return _LContainer != null && _LContainer.Data.mShowHideButtonState; } }

		/// <summary>
		/// Each change of the box is a step of the history; mUndoable is set before ValidateChange,
		/// which sends the change to the engine.
		/// </summary>
		private void Validate(LayerData.WELayerAction Action)
		{
			_LContainer.Data.mUndoable = true;
			_LContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateLayerData += Instance_UIUpdateLayerData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateLayerData -= Instance_UIUpdateLayerData;
		}

		private void Instance_UIUpdateLayerData(WCLayerContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_LContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
