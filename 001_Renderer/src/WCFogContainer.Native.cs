/*
 * Keeps a managed copy of native fog settings in step with the XCFogData block it came from.
 * ToManaged saves the pointer and reads all of the fields into Data. ValidateChange writes back
 * the fields tied to one action and then calls the native inspector with that action. The slider
 * Min and Max limits are only ever read.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCFogContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCFogData* Source)
		{
			// The pointer is stored first so that ValidateChange can later write through it into
			// this same block.
			DataBase = Source;
			Data.mFlag = Source->mFlag;
			Data.mFogPickingFlag = Source->mFogPickingFlag;
			Data.mColorRed = Source->mColorRed;
			Data.mColorGreen = Source->mColorGreen;
			Data.mColorBlue = Source->mColorBlue;
			Data.mStartDistanceValue = Source->mStartDistanceValue;
			Data.mEndDistanceValue = Source->mEndDistanceValue;
			Data.mEndDistanceSliderValue = Source->mEndDistanceSliderValue;
			Data.mEndDistanceSliderMin = Source->mEndDistanceSliderMin;
			Data.mEndDistanceSliderMax = Source->mEndDistanceSliderMax;
			Data.mAltitudeValue = Source->mAltitudeValue;
			Data.mAltitudeSliderMin = Source->mAltitudeSliderMin;
			Data.mAltitudeSliderMax = Source->mAltitudeSliderMax;
			Data.mAltitudeSliderValue = Source->mAltitudeSliderValue;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(FogData.WEFogAction Action)
		{
			// Until ToManaged has set DataBase, the result is false and nothing native is called.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// kChangeAll copies every value, flag and colour channel, but not the slider
				// limits.
				case FogData.WEFogAction.kChangeAll:
					DataBase->mFlag = Data.mFlag;
					DataBase->mFogPickingFlag = Data.mFogPickingFlag;
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					DataBase->mStartDistanceValue = Data.mStartDistanceValue;
					DataBase->mEndDistanceValue = Data.mEndDistanceValue;
					DataBase->mEndDistanceSliderValue = Data.mEndDistanceSliderValue;
					DataBase->mAltitudeValue = Data.mAltitudeValue;
					DataBase->mAltitudeSliderValue = Data.mAltitudeSliderValue;
					break;
				case FogData.WEFogAction.kChangeFlag:
					DataBase->mFlag = Data.mFlag;
					break;
				case FogData.WEFogAction.kChangeColor:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					break;
				case FogData.WEFogAction.kChangeStartDistance:
					DataBase->mStartDistanceValue = Data.mStartDistanceValue;
					break;
				// The edit and slider actions write separate fields here: the edit writes
				// mEndDistanceValue and the slider writes mEndDistanceSliderValue. Each action
				// leaves the other field as the native side last held it, and the altitude pair
				// works the same way.
				case FogData.WEFogAction.kChangeEndDistanceEdit:
					DataBase->mEndDistanceValue = Data.mEndDistanceValue;
					break;
				case FogData.WEFogAction.kChangeEndDistanceSlider:
					DataBase->mEndDistanceSliderValue = Data.mEndDistanceSliderValue;
					break;
				case FogData.WEFogAction.kChangeAltitudeEdit:
					DataBase->mAltitudeValue = Data.mAltitudeValue;
					break;
				case FogData.WEFogAction.kChangeAltitudeSlider:
					DataBase->mAltitudeSliderValue = Data.mAltitudeSliderValue;
					break;
				// The pick-distance button action carries only mFogPickingFlag across.
				case FogData.WEFogAction.kChangePickDistanceBtn:
					DataBase->mFogPickingFlag = Data.mFogPickingFlag;
					break;
			}
			// Actions the switch does not list fall through with nothing copied, but they still
			// reach the inspector.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
