/*
 * Mirrors the native sun, sky and location settings into a managed copy and writes the user's
 * edits back. ToManaged keeps the native pointer in DataBase and copies all fields into Data.
 * Native string fields are read with Get into managed strings. ValidateChange copies the undo
 * flag, then the field or fields tied to the action, through the same pointer, and then lets the
 * native inspector handle the action code. ToManaged has to come first: with DataBase still null,
 * ValidateChange returns false and writes nothing.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCHeliodonContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCHeliodonData* Source)
		{
			// Later writes go to this struct, so Data is a snapshot that stays tied to it.
			DataBase = Source;
			// The town list text is only read. On the way back only mTownPopupIndex is written,
			// and the selection travels as an index.
			Data.mTownPopup = Source->mTownPopup.Get();
			Data.mTownPopupIndex = Source->mTownPopupIndex;
			// Read in here and written back at the top of ValidateChange for every action.
			Data.mUndoable = Source->mUndoable;
			Data.mName = Source->mName.Get();
			Data.mLocationType = Source->mLocationType;
			// Each sun angle is held twice, as mPhiAngle and as mPhiAngleDegree. kChangeSunPhi
			// writes only the first and kChangeSunPhiValue only the second, and this code does no
			// conversion between them.
			Data.mPhiAngle = Source->mPhiAngle;
			Data.mPhiAngleDegree = Source->mPhiAngleDegree;
			Data.mThetaAngle = Source->mThetaAngle;
			Data.mThetaAngleDegree = Source->mThetaAngleDegree;
			// The slider limits here and below are only read. No action writes a Min or Max back.
			Data.mDateSliderMin = Source->mDateSliderMin;
			Data.mDateSliderMax = Source->mDateSliderMax;
			Data.mDateSliderValue = Source->mDateSliderValue;
			// The date is held as a slider value, a string and separate day, month and year
			// fields. Single actions write back only the slider value or the string. Day, month,
			// year and mSecondsFromGMT go back only under kChangeAll.
			Data.mDateAsString = Source->mDateAsString.Get();
			Data.mDateDay = Source->mDateDay;
			Data.mDateMonth = Source->mDateMonth;
			Data.mDateYear = Source->mDateYear;
			Data.mSecondsFromGMT = Source->mSecondsFromGMT;
			Data.mDayTimeMin = Source->mDayTimeMin;
			Data.mDayTimeMax = Source->mDayTimeMax;
			Data.mDayTimeValue = Source->mDayTimeValue;
			Data.mTimeAsString = Source->mTimeAsString.Get();
			Data.mSunSaturationMin = Source->mSunSaturationMin;
			Data.mSunSaturationMax = Source->mSunSaturationMax;
			Data.mSunSaturationValue = Source->mSunSaturationValue;
			Data.mSunPowerMin = Source->mSunPowerMin;
			Data.mSunPowerMax = Source->mSunPowerMax;
			Data.mSunPowerValue = Source->mSunPowerValue;
			Data.mSkySaturationMin = Source->mSkySaturationMin;
			Data.mSkySaturationMax = Source->mSkySaturationMax;
			Data.mSkySaturationValue = Source->mSkySaturationValue;
			Data.mSkyPowerMin = Source->mSkyPowerMin;
			Data.mSkyPowerMax = Source->mSkyPowerMax;
			Data.mSkyPowerValue = Source->mSkyPowerValue;
			Data.mShadowFlag = Source->mShadowFlag;
			// Each easy setup comes as an index plus a string. Only the indexes are ever written
			// back.
			Data.mEasyCloudsSetupIndex = Source->mEasyCloudsSetupIndex;
			Data.mEasyCloudsSetup = Source->mEasyCloudsSetup.Get();
			Data.mEasySunBeamSetupIndex = Source->mEasySunBeamSetupIndex;
			Data.mEasySunBeamSetup = Source->mEasySunBeamSetup.Get();
			Data.mEasyLensflareSetupIndex = Source->mEasyLensflareSetupIndex;
			Data.mEasyLensflareSetup = Source->mEasyLensflareSetup.Get();
			Data.mShowAnimationButton = Source->mShowAnimationButton;
			Data.mCloudFlag = Source->mCloudFlag;
			Data.mFogFlag = Source->mFogFlag;
			Data.mLensflareFlag = Source->mLensflareFlag;
			Data.mLensflareType = Source->mLensflareType;
			Data.mLensflareSizeMin = Source->mLensflareSizeMin;
			Data.mLensflareSizeMax = Source->mLensflareSizeMax;
			Data.mLensflareSizeValue = Source->mLensflareSizeValue;
			Data.mGodRayFlag = Source->mGodRayFlag;
			Data.mGodRayValue = Source->mGodRayValue;
			Data.mGodRayMax = Source->mGodRayMax;
			Data.mGodRayMin = Source->mGodRayMin;
			Data.mHDRILightingOn = Source->mHDRILightingOn;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(HeliodonData.WEHeliodonAction Action)
		{
			// Nothing is written and the inspector is not called before ToManaged has set the
			// pointer.
			if (DataBase == null) { return false; }
			// Runs ahead of the switch, so every action, matched or not, carries the current undo
			// flag.
			DataBase->mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Writes back every editable value: indexes, angles in both forms, date and time
				// in all their forms, saturation, power, flags, lensflare and god ray settings. No
				// min, max or string-list field is written.
				case HeliodonData.WEHeliodonAction.kChangeAll:
					DataBase->mTownPopupIndex = Data.mTownPopupIndex;
					// Native text fields are updated through Set, here and in the other string
					// cases.
					DataBase->mName.Set(Data.mName);
					DataBase->mLocationType = Data.mLocationType;
					DataBase->mPhiAngle = Data.mPhiAngle;
					DataBase->mPhiAngleDegree = Data.mPhiAngleDegree;
					DataBase->mThetaAngle = Data.mThetaAngle;
					DataBase->mThetaAngleDegree = Data.mThetaAngleDegree;
					DataBase->mDateSliderValue = Data.mDateSliderValue;
					DataBase->mDateAsString.Set(Data.mDateAsString);
					DataBase->mDateDay = Data.mDateDay;
					DataBase->mDateMonth = Data.mDateMonth;
					DataBase->mDateYear = Data.mDateYear;
					DataBase->mSecondsFromGMT = Data.mSecondsFromGMT;
					DataBase->mDayTimeValue = Data.mDayTimeValue;
					DataBase->mTimeAsString.Set(Data.mTimeAsString);
					DataBase->mSunSaturationValue = Data.mSunSaturationValue;
					DataBase->mSunPowerValue = Data.mSunPowerValue;
					DataBase->mSkySaturationValue = Data.mSkySaturationValue;
					DataBase->mSkyPowerValue = Data.mSkyPowerValue;
					DataBase->mShadowFlag = Data.mShadowFlag;
					DataBase->mEasyCloudsSetupIndex = Data.mEasyCloudsSetupIndex;
					DataBase->mEasySunBeamSetupIndex = Data.mEasySunBeamSetupIndex;
					DataBase->mEasyLensflareSetupIndex = Data.mEasyLensflareSetupIndex;
					DataBase->mShowAnimationButton = Data.mShowAnimationButton;
					DataBase->mCloudFlag = Data.mCloudFlag;
					DataBase->mFogFlag = Data.mFogFlag;
					DataBase->mLensflareFlag = Data.mLensflareFlag;
					DataBase->mLensflareType = Data.mLensflareType;
					DataBase->mLensflareSizeValue = Data.mLensflareSizeValue;
					DataBase->mGodRayFlag = Data.mGodRayFlag;
					DataBase->mGodRayValue = Data.mGodRayValue;
					DataBase->mHDRILightingOn = Data.mHDRILightingOn;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunLocationType:
					DataBase->mLocationType = Data.mLocationType;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunDate:
					DataBase->mDateSliderValue = Data.mDateSliderValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunDateAsString:
					DataBase->mDateAsString.Set(Data.mDateAsString);
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunTime:
					DataBase->mDayTimeValue = Data.mDayTimeValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunTimeAsString:
					DataBase->mTimeAsString.Set(Data.mTimeAsString);
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunTheta:
					DataBase->mThetaAngle = Data.mThetaAngle;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunPhi:
					DataBase->mPhiAngle = Data.mPhiAngle;
					break;
				// The edit and slider actions for sun power both write mSunPowerValue. The same
				// holds for the sky power and god ray pairs, which differ only in the action code
				// sent on.
				case HeliodonData.WEHeliodonAction.kChangeSunPowerEdit:
					DataBase->mSunPowerValue = Data.mSunPowerValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunPowerSlider:
					DataBase->mSunPowerValue = Data.mSunPowerValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSkyPowerSlider:
					DataBase->mSkyPowerValue = Data.mSkyPowerValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSkyPowerEdit:
					DataBase->mSkyPowerValue = Data.mSkyPowerValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunShadowFlag:
					DataBase->mShadowFlag = Data.mShadowFlag;
					break;
				case HeliodonData.WEHeliodonAction.kChangeCloudFlag:
					DataBase->mCloudFlag = Data.mCloudFlag;
					break;
				case HeliodonData.WEHeliodonAction.kChangeLensFlareFlag:
					DataBase->mLensflareFlag = Data.mLensflareFlag;
					break;
				case HeliodonData.WEHeliodonAction.kChangeLensFlareType:
					DataBase->mLensflareType = Data.mLensflareType;
					break;
				case HeliodonData.WEHeliodonAction.kChangeLensFlareValue:
					DataBase->mLensflareSizeValue = Data.mLensflareSizeValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeGodRayFlag:
					DataBase->mGodRayFlag = Data.mGodRayFlag;
					break;
				case HeliodonData.WEHeliodonAction.kChangeGodRaySlider:
					DataBase->mGodRayValue = Data.mGodRayValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeGodRayEdit:
					DataBase->mGodRayValue = Data.mGodRayValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeFogFlag:
					DataBase->mFogFlag = Data.mFogFlag;
					break;
				case HeliodonData.WEHeliodonAction.kChangeHeliodonName:
					DataBase->mName.Set(Data.mName);
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunThetaValue:
					DataBase->mThetaAngleDegree = Data.mThetaAngleDegree;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunPhiValue:
					DataBase->mPhiAngleDegree = Data.mPhiAngleDegree;
					break;
				case HeliodonData.WEHeliodonAction.kChangeTownPopup:
					DataBase->mTownPopupIndex = Data.mTownPopupIndex;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunSaturation:
					DataBase->mSunSaturationValue = Data.mSunSaturationValue;
					break;
				case HeliodonData.WEHeliodonAction.kChangeSkySaturation:
					DataBase->mSkySaturationValue = Data.mSkySaturationValue;
					break;
				// This action writes only mHDRILightingOn.
				case HeliodonData.WEHeliodonAction.kChangeSkyKind:
					DataBase->mHDRILightingOn = Data.mHDRILightingOn;
					break;
				// The easy setup actions send only the chosen index, never the setup string.
				case HeliodonData.WEHeliodonAction.kChangeEasyCloudsSetup:
					DataBase->mEasyCloudsSetupIndex = Data.mEasyCloudsSetupIndex;
					break;
				case HeliodonData.WEHeliodonAction.kChangeEasySunBeamSetup:
					DataBase->mEasySunBeamSetupIndex = Data.mEasySunBeamSetupIndex;
					break;
				case HeliodonData.WEHeliodonAction.kChangeEasyLensflareSetup:
					DataBase->mEasyLensflareSetupIndex = Data.mEasyLensflareSetupIndex;
					break;
			}
			// Actions without a case pass on after only the undo flag is written. The inspector's
			// result, for the action's integer value, is returned.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
