using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the plant object box (name, height and colour, season); the engine pushes a
	/// container and each setter writes one field of it back, naming the changed field by its object
	/// action.
	/// </summary>
	public class VMBoxPlantObject : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0, false or null until
		/// then, but setters dereference it directly.
		/// </summary>
		private WCPlantObjectContainer _POContainer;

		/// <summary>
		/// The name of the object in the scene.
		/// </summary>
		public string InstanceName
		{
			get { return _POContainer != null ? _POContainer.Data.mInstanceName : null; }
			set { if (!_UpdateInProgress) { _POContainer.Data.mInstanceName = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeInstanceName, true); } }
		}

		public double SliderHeightMin { get { return _POContainer != null ? _POContainer.Data.mSliderHeightMin : 0; } }
		public double SliderHeightMax { get { return _POContainer != null ? _POContainer.Data.mSliderHeightMax : 0; } }
		public double SliderHeightValue
		{
			get { return _POContainer != null ? _POContainer.Data.mSliderHeightValue : 0; }
			set { if (!_UpdateInProgress) { _POContainer.Data.mSliderHeightValue = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeHeightSliderValue, Undoable); } }
		}

		public System.Collections.ArrayList ColorPopup { get { return _POContainer != null ? _POContainer.Data.mColorPopup : null; } }

		/// <summary>
		/// A choice from a list is always sent as undoable.
		/// </summary>
		public int ColorPopupIndex
		{
			get { return _POContainer != null ? _POContainer.Data.mColorPopupIndex : 0; }
			set { if (!_UpdateInProgress) { _POContainer.Data.mColorPopupIndex = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeTreeColor, true); } }
		}
		public bool ColorPopupState { get { return _POContainer != null && _POContainer.Data.mColorPopupState; } }
		public bool ShowColorPopup { get { return _POContainer != null && _POContainer.Data.mShowColorPopup; } }

		/// <summary>
		/// Where the season of the plant comes from: the heliodon's date or a date of its own, as
		/// the two toggle buttons of the box show.
		/// </summary>
		public PlantObjectData.WEDateType DateType
		{
			get { return _POContainer != null ? _POContainer.Data.mDateType : PlantObjectData.WEDateType.eCustomDate; }
			set { if (!_UpdateInProgress) { _POContainer.Data.mDateType = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeCalendarType, true); } }
		}
		public bool ShowSeasonItems { get { return _POContainer != null && _POContainer.Data.mShowSeasonItems; } }
		public bool DateState { get { return _POContainer != null && _POContainer.Data.mDateState; } }

		public int DateSliderMin { get { return _POContainer != null ? _POContainer.Data.mDateSliderMin : 0; } }
		public int DateSliderMax { get { return _POContainer != null ? _POContainer.Data.mDateSliderMax : 0; } }
		public int DateSliderValue
		{
			get { return _POContainer != null ? _POContainer.Data.mDateSliderValue : 0; }
			set { if (!_UpdateInProgress) { _POContainer.Data.mDateSliderValue = value; Validate(ObjectBaseData.WEMultipleObjectAction.kChangeSunDate, Undoable); } }
		}
		public string DateAsString { get { return _POContainer != null ? _POContainer.Data.mDateAsString : null; } }

		/// <summary>
		/// The undo flag is set before ValidateChange, which sends the change to the engine through
		/// the object part that the kinds of object share.
		/// </summary>
		private void Validate(ObjectBaseData.WEMultipleObjectAction Action, bool inUndoable)
		{
			_POContainer.Data.mUndoable = inUndoable;
			_POContainer.ValidateChange(Action);
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdatePlantObjectData += Instance_UIUpdatePlantObjectData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdatePlantObjectData -= Instance_UIUpdatePlantObjectData;
		}

		private void Instance_UIUpdatePlantObjectData(WCPlantObjectContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_POContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
