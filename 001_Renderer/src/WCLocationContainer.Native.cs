/*
 * Syncs location settings, town, longitude, latitude, time zone, daylight saving, north angle and
 * world map position, between a native record and the managed Data object. ToManaged copies every
 * field and keeps the address; ValidateChange writes the fields the action names, or all editable
 * ones for kChangeAll, and hands the action to the native inspector. No undo flag is written here.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCLocationContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCLocationData* Source)
		{
			// Kept so ValidateChange writes back into this same record; before ToManaged runs,
			// ValidateChange returns false.
			DataBase = Source;
			// The town list text is read but never written back; only its selected index,
			// mTownPopupIndex, returns to the native side.
			Data.mTownPopup = Source->mTownPopup.Get();
			Data.mTownPopupIndex = Source->mTownPopupIndex;
			Data.mDeleteAvailable = Source->mDeleteAvailable;
			Data.mEditFlag = Source->mEditFlag;
			Data.mTown = Source->mTown.Get();
			// Longitude, latitude and time zone travel as text with Get and Set, not as numbers.
			Data.mLongitude = Source->mLongitude.Get();
			Data.mLatitude = Source->mLatitude.Get();
			Data.mTimeZone = Source->mTimeZone.Get();
			Data.mDaylightSaving = Source->mDaylightSaving;
			Data.mNorthAngleUI = Source->mNorthAngleUI;
			Data.mWorldMapX = Source->mWorldMapX;
			Data.mWorldMapY = Source->mWorldMapY;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(LocationData.WELocationAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case LocationData.WELocationAction.kChangeAll:
					DataBase->mTownPopupIndex = Data.mTownPopupIndex;
					DataBase->mDeleteAvailable = Data.mDeleteAvailable;
					DataBase->mEditFlag = Data.mEditFlag;
					DataBase->mTown.Set(Data.mTown);
					DataBase->mLongitude.Set(Data.mLongitude);
					DataBase->mLatitude.Set(Data.mLatitude);
					DataBase->mTimeZone.Set(Data.mTimeZone);
					DataBase->mDaylightSaving = Data.mDaylightSaving;
					DataBase->mNorthAngleUI = Data.mNorthAngleUI;
					DataBase->mWorldMapX = Data.mWorldMapX;
					DataBase->mWorldMapY = Data.mWorldMapY;
					break;
				case LocationData.WELocationAction.kChangeSunNorthAngle:
					DataBase->mNorthAngleUI = Data.mNorthAngleUI;
					break;
				case LocationData.WELocationAction.kChangeTown:
					DataBase->mTown.Set(Data.mTown);
					break;
				case LocationData.WELocationAction.kChangeLatitude:
					DataBase->mLatitude.Set(Data.mLatitude);
					break;
				case LocationData.WELocationAction.kChangeLongitude:
					DataBase->mLongitude.Set(Data.mLongitude);
					break;
				case LocationData.WELocationAction.kChangeTimeZone:
					DataBase->mTimeZone.Set(Data.mTimeZone);
					break;
				case LocationData.WELocationAction.kChangeDaylightSaving:
					DataBase->mDaylightSaving = Data.mDaylightSaving;
					break;
				// Map X and Y are written together as one position.
				case LocationData.WELocationAction.kChangeWorldMapPosition:
					DataBase->mWorldMapX = Data.mWorldMapX;
					DataBase->mWorldMapY = Data.mWorldMapY;
					break;
				case LocationData.WELocationAction.kChangeTownPopup:
					DataBase->mTownPopupIndex = Data.mTownPopupIndex;
					break;
			}
			// Unlisted actions write nothing yet still reach the native inspector, whose result is
			// returned.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
