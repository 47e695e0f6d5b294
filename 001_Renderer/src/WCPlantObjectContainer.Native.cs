using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCPlantObjectContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCPlantObjectData* Source)
		{
			DataBase = Source;
			ObjectContainer.ToManaged(&Source->Base);
			Data.mDateType = Source->mDateType;
			Data.mShowSeasonItems = Source->mShowSeasonItems;
			Data.mDay = Source->mDay;
			Data.mMonth = Source->mMonth;
			Data.mYear = Source->mYear;
			Data.mDateState = Source->mDateState;
			Data.mDateSliderMin = Source->mDateSliderMin;
			Data.mDateSliderMax = Source->mDateSliderMax;
			Data.mDateSliderValue = Source->mDateSliderValue;
			Data.mDateAsString = Source->mDateAsString.Get();
			Data.mColorPopup = Source->mColorPopup.Get();
			Data.mColorPopupIndex = Source->mColorPopupIndex;
			Data.mShowColorPopup = Source->mShowColorPopup;
			Data.mColorPopupState = Source->mColorPopupState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them through the shared ObjectContainer. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case ObjectBaseData.WEMultipleObjectAction.kChangeAll:
					DataBase->mDateType = Data.mDateType;
					DataBase->mShowSeasonItems = Data.mShowSeasonItems;
					DataBase->mDay = Data.mDay;
					DataBase->mMonth = Data.mMonth;
					DataBase->mYear = Data.mYear;
					DataBase->mDateSliderValue = Data.mDateSliderValue;
					DataBase->mDateAsString.Set(Data.mDateAsString);
					DataBase->mColorPopupIndex = Data.mColorPopupIndex;
					DataBase->mShowColorPopup = Data.mShowColorPopup;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeCalendarType:
					DataBase->mDateType = Data.mDateType;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeSunDateAsString:
					DataBase->mDateAsString.Set(Data.mDateAsString);
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeSunDate:
					DataBase->mDateSliderValue = Data.mDateSliderValue;
					DataBase->mDay = Data.mDay;
					DataBase->mMonth = Data.mMonth;
					DataBase->mYear = Data.mYear;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeTreeColor:
					DataBase->mColorPopupIndex = Data.mColorPopupIndex;
					break;
			}
			return ObjectContainer.ValidateChange(Action);
		}

		/// <summary>
		/// Handler of the shared object container's UIUpdateInspector: the data it passes is this object's
		/// own (its first part), which the engine refreshes into this container and announces.
		/// </summary>
		private unsafe void Update(XCObjectDataBase* Data)
		{
			Engine.Instance.UpdatePlantObjectData((XCPlantObjectData*)Data);
		}
	}
}
