/*
 * Moves the state of a light between a native record and the managed Data object. ToManaged copies
 * every native field, including ranges, labels, popup texts and per-control state flags, and keeps
 * the record's address. ValidateChange writes back only values a control can change: mUndoable and
 * mUseUndefinedValue for each action, then the field or fields the action names, or the whole
 * editable set for kChangeAll. The native inspector then receives the action as an int and its
 * result is returned.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCLightContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCLightData* Source)
		{
			// Stored first so ValidateChange writes into this same native record; if ToManaged
			// never ran, DataBase stays null and ValidateChange returns false at once.
			DataBase = Source;
			// Each Easy setup arrives as an index plus a text read with Get; only the indexes are
			// ever written back in ValidateChange, the texts flow one way.
			Data.mEasyLensFlareSizeSetupIndex = Source->mEasyLensFlareSizeSetupIndex;
			Data.mEasyLensFlareSizeSetup = Source->mEasyLensFlareSizeSetup.Get();
			Data.mEasyPowerSetupIndex = Source->mEasyPowerSetupIndex;
			Data.mEasyPowerSetup = Source->mEasyPowerSetup.Get();
			Data.mEasyColorSetupIndex = Source->mEasyColorSetupIndex;
			Data.mEasyColorSetup = Source->mEasyColorSetup.Get();
			Data.mEasyShadowsSetupIndex = Source->mEasyShadowsSetupIndex;
			Data.mEasyShadowsSetup = Source->mEasyShadowsSetup.Get();
			Data.mUndoable = Source->mUndoable;
			Data.mPositionLabel = Source->mPositionLabel.Get();
			Data.mTransitionLabel = Source->mTransitionLabel.Get();
			Data.mName = Source->mName.Get();
			Data.mNameState = Source->mNameState;
			Data.mOnOffState = Source->mOnOffState;
			Data.mOnOff = Source->mOnOff;
			Data.mLightColorState = Source->mLightColorState;
			Data.mLightColorRed = Source->mLightColorRed;
			Data.mLightColorGreen = Source->mLightColorGreen;
			Data.mLightColorBlue = Source->mLightColorBlue;
			Data.mPowerState = Source->mPowerState;
			// The min and max bounds of power and of its slider are read here but never written
			// back, so the native side alone decides them.
			Data.mPowerMin = Source->mPowerMin;
			Data.mPowerMax = Source->mPowerMax;
			Data.mPowerValue = Source->mPowerValue;
			Data.mPowerSliderValue = Source->mPowerSliderValue;
			Data.mPowerSliderMin = Source->mPowerSliderMin;
			Data.mPowerSliderMax = Source->mPowerSliderMax;
			Data.mShadowBoxState = Source->mShadowBoxState;
			Data.mShadowBox = Source->mShadowBox;
			Data.mShadowDensityState = Source->mShadowDensityState;
			Data.mShadowDensityMin = Source->mShadowDensityMin;
			Data.mShadowDensityMax = Source->mShadowDensityMax;
			Data.mShadowDensityValue = Source->mShadowDensityValue;
			Data.mSpotAngleState = Source->mSpotAngleState;
			Data.mSpotAngleSlider = Source->mSpotAngleSlider;
			Data.mSpotAngleSliderMin = Source->mSpotAngleSliderMin;
			Data.mSpotAngleSliderMax = Source->mSpotAngleSliderMax;
			Data.mSpotAngleValue = Source->mSpotAngleValue;
			Data.mFallofState = Source->mFallofState;
			Data.mFallofMin = Source->mFallofMin;
			Data.mFallofMax = Source->mFallofMax;
			Data.mFallofValue = Source->mFallofValue;
			Data.mLensflareFlagState = Source->mLensflareFlagState;
			Data.mLensflareFlag = Source->mLensflareFlag;
			Data.mLensflareType = Source->mLensflareType;
			Data.mLensflareState = Source->mLensflareState;
			Data.mLensflareSizeMin = Source->mLensflareSizeMin;
			Data.mLensflareSizeMax = Source->mLensflareSizeMax;
			Data.mLensflareSizeValue = Source->mLensflareSizeValue;
			Data.mPositionState = Source->mPositionState;
			Data.mPositionX = Source->mPositionX;
			Data.mPositionY = Source->mPositionY;
			Data.mPositionZ = Source->mPositionZ;
			Data.mTargetPopup = Source->mTargetPopup.Get();
			Data.mTargetPopupIndex = Source->mTargetPopupIndex;
			Data.mTargetType = Source->mTargetType;
			Data.mTargetState = Source->mTargetState;
			Data.mTargetX = Source->mTargetX;
			Data.mTargetY = Source->mTargetY;
			Data.mTargetZ = Source->mTargetZ;
			Data.mLockerState = Source->mLockerState;
			Data.mLockCoordinates = Source->mLockCoordinates;
			Data.mNearFarDistanceState = Source->mNearFarDistanceState;
			Data.mFarDistance = Source->mFarDistance;
			Data.mNearDistance = Source->mNearDistance;
			Data.mLightConeFlag = Source->mLightConeFlag;
			Data.mLightConeMin = Source->mLightConeMin;
			Data.mLightConeMax = Source->mLightConeMax;
			Data.mLightConeValue = Source->mLightConeValue;
			Data.mLightConeState = Source->mLightConeState;
			Data.mLightConeBoxState = Source->mLightConeBoxState;
			Data.mAIESConfigurationState = Source->mAIESConfigurationState;
			Data.mAIESIndex = Source->mAIESIndex;
			// mIESName is written back only under kChangeAll, mIESPath under kChangeAll and
			// kChangeIESPath, while the two preview image texts are only read.
			Data.mIESName = Source->mIESName.Get();
			Data.mIESPath = Source->mIESPath.Get();
			Data.mAIESPreviewImage = Source->mAIESPreviewImage.Get();
			Data.mAIESPreviewImages = Source->mAIESPreviewImages.Get();
			// The change counter is copied both ways, but only kChangeAll writes it back, so an
			// edit to it in Data reaches the native record only with that action.
			Data.mTargetObjectListChangeCounter = Source->mTargetObjectListChangeCounter;
			Data.mUseUndefinedValue = Source->mUseUndefinedValue.Get();
			Data.mMultipleLightsSelected = Source->mMultipleLightsSelected;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(LightData.WELightAction Action)
		{
			if (DataBase == null) { return false; }
			// These two are written before the switch for every action, so an action without a
			// case below still sends them ahead of the native call.
			DataBase->mUndoable = Data.mUndoable;
			DataBase->mUseUndefinedValue.Set(Data.mUseUndefinedValue);
			switch (Action)
			{
				// Picking an IES configuration writes only its index; the IES name and path stay
				// as they are unless kChangeAll or kChangeIESPath runs.
				case LightData.WELightAction.kChangeAIESConfiguration:
					DataBase->mAIESIndex = Data.mAIESIndex;
					break;
				case LightData.WELightAction.kChangeIESPath:
					DataBase->mIESPath.Set(Data.mIESPath);
					break;
				// Writes every editable value in one go; fields that ToManaged only reads, such as
				// the *State flags, min and max bounds, labels, popup texts and the preview
				// images, are left untouched.
				case LightData.WELightAction.kChangeAll:
					DataBase->mEasyLensFlareSizeSetupIndex = Data.mEasyLensFlareSizeSetupIndex;
					DataBase->mEasyPowerSetupIndex = Data.mEasyPowerSetupIndex;
					DataBase->mEasyColorSetupIndex = Data.mEasyColorSetupIndex;
					DataBase->mEasyShadowsSetupIndex = Data.mEasyShadowsSetupIndex;
					DataBase->mName.Set(Data.mName);
					DataBase->mOnOff = Data.mOnOff;
					DataBase->mLightColorRed = Data.mLightColorRed;
					DataBase->mLightColorGreen = Data.mLightColorGreen;
					DataBase->mLightColorBlue = Data.mLightColorBlue;
					DataBase->mPowerValue = Data.mPowerValue;
					DataBase->mPowerSliderValue = Data.mPowerSliderValue;
					DataBase->mShadowBox = Data.mShadowBox;
					DataBase->mShadowDensityValue = Data.mShadowDensityValue;
					DataBase->mSpotAngleSlider = Data.mSpotAngleSlider;
					DataBase->mSpotAngleValue = Data.mSpotAngleValue;
					DataBase->mFallofValue = Data.mFallofValue;
					DataBase->mLensflareFlag = Data.mLensflareFlag;
					DataBase->mLensflareType = Data.mLensflareType;
					DataBase->mLensflareSizeValue = Data.mLensflareSizeValue;
					DataBase->mPositionX = Data.mPositionX;
					DataBase->mPositionY = Data.mPositionY;
					DataBase->mPositionZ = Data.mPositionZ;
					DataBase->mTargetPopupIndex = Data.mTargetPopupIndex;
					DataBase->mTargetType = Data.mTargetType;
					DataBase->mTargetX = Data.mTargetX;
					DataBase->mTargetY = Data.mTargetY;
					DataBase->mTargetZ = Data.mTargetZ;
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					DataBase->mFarDistance = Data.mFarDistance;
					DataBase->mNearDistance = Data.mNearDistance;
					DataBase->mLightConeFlag = Data.mLightConeFlag;
					DataBase->mLightConeValue = Data.mLightConeValue;
					DataBase->mAIESIndex = Data.mAIESIndex;
					DataBase->mIESName.Set(Data.mIESName);
					DataBase->mIESPath.Set(Data.mIESPath);
					DataBase->mTargetObjectListChangeCounter = Data.mTargetObjectListChangeCounter;
					DataBase->mMultipleLightsSelected = Data.mMultipleLightsSelected;
					break;
				case LightData.WELightAction.kChangeOnOff:
					DataBase->mOnOff = Data.mOnOff;
					break;
				case LightData.WELightAction.kChangeColor:
					DataBase->mLightColorRed = Data.mLightColorRed;
					DataBase->mLightColorGreen = Data.mLightColorGreen;
					DataBase->mLightColorBlue = Data.mLightColorBlue;
					break;
				// Power value and power slider value are separate fields and each action writes
				// only its own, so nothing in this method keeps the two in step.
				case LightData.WELightAction.kChangePower:
					DataBase->mPowerValue = Data.mPowerValue;
					break;
				case LightData.WELightAction.kChangePowerSlider:
					DataBase->mPowerSliderValue = Data.mPowerSliderValue;
					break;
				case LightData.WELightAction.kChangeShadowOnOff:
					DataBase->mShadowBox = Data.mShadowBox;
					break;
				case LightData.WELightAction.kChangeShadowDensity:
					DataBase->mShadowDensityValue = Data.mShadowDensityValue;
					break;
				// Unlike power, the spot angle slider and edit actions also write different
				// fields, mSpotAngleSlider and mSpotAngleValue.
				case LightData.WELightAction.kChangeSpotAngleSlider:
					DataBase->mSpotAngleSlider = Data.mSpotAngleSlider;
					break;
				case LightData.WELightAction.kChangeSpotAngleEdit:
					DataBase->mSpotAngleValue = Data.mSpotAngleValue;
					break;
				case LightData.WELightAction.kChangeFallofValue:
					DataBase->mFallofValue = Data.mFallofValue;
					break;
				case LightData.WELightAction.kChangeLensflareOnOff:
					DataBase->mLensflareFlag = Data.mLensflareFlag;
					break;
				case LightData.WELightAction.kChangeLensflareKind:
					DataBase->mLensflareType = Data.mLensflareType;
					break;
				case LightData.WELightAction.kChangeLensflareValue:
					DataBase->mLensflareSizeValue = Data.mLensflareSizeValue;
					break;
				case LightData.WELightAction.kChangePositionX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case LightData.WELightAction.kChangePositionY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				case LightData.WELightAction.kChangePositionZ:
					DataBase->mPositionZ = Data.mPositionZ;
					break;
				case LightData.WELightAction.kChangeTargetX:
					DataBase->mTargetX = Data.mTargetX;
					break;
				case LightData.WELightAction.kChangeTargetY:
					DataBase->mTargetY = Data.mTargetY;
					break;
				case LightData.WELightAction.kChangeTargetZ:
					DataBase->mTargetZ = Data.mTargetZ;
					break;
				case LightData.WELightAction.kChangeLockCoordinates:
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					break;
				// Near and far distances are written together under this one action; this switch
				// has no separate far-distance case.
				case LightData.WELightAction.kChangeNearDistance:
					DataBase->mNearDistance = Data.mNearDistance;
					DataBase->mFarDistance = Data.mFarDistance;
					break;
				case LightData.WELightAction.kChangeName:
					DataBase->mName.Set(Data.mName);
					break;
				// Target kind writes both the popup index and the target type together.
				case LightData.WELightAction.kChangeTargetKind:
					DataBase->mTargetPopupIndex = Data.mTargetPopupIndex;
					DataBase->mTargetType = Data.mTargetType;
					break;
				case LightData.WELightAction.kChangeLightConeFlag:
					DataBase->mLightConeFlag = Data.mLightConeFlag;
					break;
				// Slider and edit both write mLightConeValue, unlike spot angle, where the slider
				// has a field of its own.
				case LightData.WELightAction.kChangeLightConeSlider:
					DataBase->mLightConeValue = Data.mLightConeValue;
					break;
				case LightData.WELightAction.kChangeLightConeEdit:
					DataBase->mLightConeValue = Data.mLightConeValue;
					break;
				// Translation actions write the position fields, exactly as kChangePositionX, Y
				// and Z do; only the action value passed on below differs.
				case LightData.WELightAction.kChangeTranslationX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case LightData.WELightAction.kChangeTranslationY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				case LightData.WELightAction.kChangeTranslationZ:
					DataBase->mPositionZ = Data.mPositionZ;
					break;
				// The Easy setup actions write just the chosen index; the matching setup text is
				// not sent back.
				case LightData.WELightAction.kChangeEasyColorSetup:
					DataBase->mEasyColorSetupIndex = Data.mEasyColorSetupIndex;
					break;
				case LightData.WELightAction.kChangeEasyPowerSetup:
					DataBase->mEasyPowerSetupIndex = Data.mEasyPowerSetupIndex;
					break;
				case LightData.WELightAction.kChangeEasyShadowsSetup:
					DataBase->mEasyShadowsSetupIndex = Data.mEasyShadowsSetupIndex;
					break;
				case LightData.WELightAction.kChangeEasyLensFlareSizeSetup:
					DataBase->mEasyLensFlareSizeSetupIndex = Data.mEasyLensFlareSizeSetupIndex;
					break;
			}
			// Returns the native inspector's result for this action; when DataBase was null this
			// line is never reached and false is returned instead.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
