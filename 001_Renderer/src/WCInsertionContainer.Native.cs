/*
 * Moves the insertion dialog's state between the native struct and a managed copy. ToManaged keeps
 * the native pointer in DataBase and copies all fields into Data. That includes the background's
 * EXIF block, which it copies field by field into a freshly created BackgroundExifData.
 * ValidateChange writes the fields tied to an action back through the stored pointer and then
 * hands the action code to the native inspector. It returns false without doing either if
 * ToManaged has not yet set DataBase.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCInsertionContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCInsertionData* Source)
		{
			// ValidateChange later writes through this same pointer, so edits reach the struct
			// that was read here.
			DataBase = Source;
			// mScaleDefinedByState here and mBackgroundPositionState below are only read.
			// ValidateChange never writes them back.
			Data.mScaleDefinedBy = Source->mScaleDefinedBy;
			Data.mScaleDefinedByState = Source->mScaleDefinedByState;
			Data.mShow3DModelBox = Source->mShow3DModelBox;
			Data.mStep = Source->mStep;
			Data.mShowOkCancel = Source->mShowOkCancel;
			Data.mShowNextCancel = Source->mShowNextCancel;
			// The native string is read into a managed string with Get. It is written back with
			// Set only under kChangeAll and kBackgroundChanged.
			Data.mBackgroundUrl = Source->mBackgroundUrl.Get();
			Data.mBackgroundPositionState = Source->mBackgroundPositionState;
			// Brightness is held twice, as a value and as a slider value, each with its own
			// limits. Separate actions write each one back, and only the two values ever return,
			// not the limits.
			Data.mBackgroundBrightnessMin = Source->mBackgroundBrightnessMin;
			Data.mBackgroundBrightnessMax = Source->mBackgroundBrightnessMax;
			Data.mBackgroundBrightnessValue = Source->mBackgroundBrightnessValue;
			Data.mBackgroundBrightnessSliderMin = Source->mBackgroundBrightnessSliderMin;
			Data.mBackgroundBrightnessSliderMax = Source->mBackgroundBrightnessSliderMax;
			Data.mBackgroundBrightnessSliderValue = Source->mBackgroundBrightnessSliderValue;
			// Data.mBackgroundExif is replaced by a new default instance on every call before its
			// fields are filled from the native EXIF block.
			Data.mBackgroundExif = new BackgroundExifData();
			Data.mBackgroundExif.mInitialized = Source->mBackgroundExif.mInitialized;
			Data.mBackgroundExif.mValid = Source->mBackgroundExif.mValid;
			Data.mBackgroundExif.mYear = Source->mBackgroundExif.mYear;
			Data.mBackgroundExif.mMonth = Source->mBackgroundExif.mMonth;
			Data.mBackgroundExif.mDay = Source->mBackgroundExif.mDay;
			Data.mBackgroundExif.mHours = Source->mBackgroundExif.mHours;
			Data.mBackgroundExif.mMinutes = Source->mBackgroundExif.mMinutes;
			Data.mBackgroundExif.mSeconds = Source->mBackgroundExif.mSeconds;
			Data.mBackgroundExif.mGMTOffset = Source->mBackgroundExif.mGMTOffset;
			Data.mBackgroundExif.mLongitude = Source->mBackgroundExif.mLongitude;
			Data.mBackgroundExif.mLatitude = Source->mBackgroundExif.mLatitude;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(InsertionData.WEInsertionAction Action)
		{
			// Guards against use before ToManaged; the inspector is not called then.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// The EXIF fields go back to the native side only in this case. No single action
				// writes them.
				case InsertionData.WEInsertionAction.kChangeAll:
					DataBase->mScaleDefinedBy = Data.mScaleDefinedBy;
					DataBase->mShow3DModelBox = Data.mShow3DModelBox;
					DataBase->mStep = Data.mStep;
					DataBase->mShowOkCancel = Data.mShowOkCancel;
					DataBase->mShowNextCancel = Data.mShowNextCancel;
					// The text field is updated through Set on the native string rather than by
					// assignment.
					DataBase->mBackgroundUrl.Set(Data.mBackgroundUrl);
					DataBase->mBackgroundBrightnessValue = Data.mBackgroundBrightnessValue;
					DataBase->mBackgroundBrightnessSliderValue = Data.mBackgroundBrightnessSliderValue;
					DataBase->mBackgroundExif.mInitialized = Data.mBackgroundExif.mInitialized;
					DataBase->mBackgroundExif.mValid = Data.mBackgroundExif.mValid;
					DataBase->mBackgroundExif.mYear = Data.mBackgroundExif.mYear;
					DataBase->mBackgroundExif.mMonth = Data.mBackgroundExif.mMonth;
					DataBase->mBackgroundExif.mDay = Data.mBackgroundExif.mDay;
					DataBase->mBackgroundExif.mHours = Data.mBackgroundExif.mHours;
					DataBase->mBackgroundExif.mMinutes = Data.mBackgroundExif.mMinutes;
					DataBase->mBackgroundExif.mSeconds = Data.mBackgroundExif.mSeconds;
					DataBase->mBackgroundExif.mGMTOffset = Data.mBackgroundExif.mGMTOffset;
					DataBase->mBackgroundExif.mLongitude = Data.mBackgroundExif.mLongitude;
					DataBase->mBackgroundExif.mLatitude = Data.mBackgroundExif.mLatitude;
					break;
				case InsertionData.WEInsertionAction.kChangeScaleDefinedBy:
					DataBase->mScaleDefinedBy = Data.mScaleDefinedBy;
					break;
				case InsertionData.WEInsertionAction.kChangeShow3DModelBox:
					DataBase->mShow3DModelBox = Data.mShow3DModelBox;
					break;
				// Only the step number is written here. The show-button flags go back only under
				// kChangeAll.
				case InsertionData.WEInsertionAction.kStepChanged:
					DataBase->mStep = Data.mStep;
					break;
				case InsertionData.WEInsertionAction.kBackgroundChanged:
					DataBase->mBackgroundUrl.Set(Data.mBackgroundUrl);
					break;
				case InsertionData.WEInsertionAction.kBackgroundBrightnessChanged:
					DataBase->mBackgroundBrightnessValue = Data.mBackgroundBrightnessValue;
					break;
				case InsertionData.WEInsertionAction.kBackgroundBrightnessSliderChanged:
					DataBase->mBackgroundBrightnessSliderValue = Data.mBackgroundBrightnessSliderValue;
					break;
			}
			// Actions without a case write nothing and still reach the inspector, whose result for
			// the action's integer value is returned.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
