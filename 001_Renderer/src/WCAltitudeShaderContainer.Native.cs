/*
 * Moves altitude shader settings between the engine's native record and the managed Data object.
 * ToManaged must run first: it copies every field, bounds and state flags included, and keeps the
 * native pointer in DataBase, which ValidateChange later writes through. ValidateChange copies
 * back only the editable values that the action names, then hands the action code to the native
 * inspector, which decides whether the change applies.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCAltitudeShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCAltitudeShaderData* Source)
		{
			// DataBase is kept so that later ValidateChange calls write into this same native
			// record; until it is set, ValidateChange returns false.
			DataBase = Source;
			// The common shader fields in Base are handed to ShaderContainer first; the rest of
			// this method copies only the altitude-specific fields.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mUseColorMerging = Source->mUseColorMerging;
			Data.mColorRed = Source->mColorRed;
			Data.mColorGreen = Source->mColorGreen;
			Data.mColorBlue = Source->mColorBlue;
			Data.mColorMergingState = Source->mColorMergingState;
			Data.mRotation = Source->mRotation;
			Data.mRotationDegree = Source->mRotationDegree;
			Data.mRotationState = Source->mRotationState;
			// Each setting comes as a value plus Min and Max; the bounds travel only to the
			// managed side, since ValidateChange never writes them back.
			Data.mMedStartValue = Source->mMedStartValue;
			Data.mMedStartMin = Source->mMedStartMin;
			Data.mMedStartMax = Source->mMedStartMax;
			Data.mHighStartValue = Source->mHighStartValue;
			Data.mHighStartMin = Source->mHighStartMin;
			Data.mHighStartMax = Source->mHighStartMax;
			Data.mSizeMin = Source->mSizeMin;
			Data.mSizeMax = Source->mSizeMax;
			Data.mSizeValue = Source->mSizeValue;
			Data.mSizeValueChanged = Source->mSizeValueChanged;
			Data.mSizeSliderValue = Source->mSizeSliderValue;
			Data.mSizeState = Source->mSizeState;
			Data.mSmoothnessValue = Source->mSmoothnessValue;
			Data.mSmoothnessMin = Source->mSmoothnessMin;
			Data.mSmoothnessMax = Source->mSmoothnessMax;
			Data.mSlopeValue = Source->mSlopeValue;
			Data.mSlopeMin = Source->mSlopeMin;
			Data.mSlopeMax = Source->mSlopeMax;
			Data.mSlopeAmplifyValue = Source->mSlopeAmplifyValue;
			Data.mSlopeAmplifyMin = Source->mSlopeAmplifyMin;
			Data.mSlopeAmplifyMax = Source->mSlopeAmplifyMax;
			Data.mRandomSeedValue = Source->mRandomSeedValue;
			Data.mRandomSeedMin = Source->mRandomSeedMin;
			Data.mRandomSeedMax = Source->mRandomSeedMax;
			Data.mContrastValue = Source->mContrastValue;
			Data.mContrastMin = Source->mContrastMin;
			Data.mContrastMax = Source->mContrastMax;
			Data.mBumpMin = Source->mBumpMin;
			Data.mBumpMax = Source->mBumpMax;
			Data.mBumpValue = Source->mBumpValue;
			Data.mBumpState = Source->mBumpState;
			Data.mNormalMin = Source->mNormalMin;
			Data.mNormalMax = Source->mNormalMax;
			Data.mNormalValue = Source->mNormalValue;
			Data.mNormalState = Source->mNormalState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// Without a native record from ToManaged there is nothing to write, so the inspector
			// is not called at all.
			if (DataBase == null) { return false; }
			// The undoable flag is copied for every action, including ones the switch does not
			// list.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// kChangeAll writes back every editable value and the base shader's names and logo
				// header, but none of the Min, Max or State fields.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mUseColorMerging = Data.mUseColorMerging;
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					DataBase->mRotation = Data.mRotation;
					DataBase->mRotationDegree = Data.mRotationDegree;
					DataBase->mMedStartValue = Data.mMedStartValue;
					DataBase->mHighStartValue = Data.mHighStartValue;
					DataBase->mSizeValue = Data.mSizeValue;
					DataBase->mSizeValueChanged = Data.mSizeValueChanged;
					DataBase->mSizeSliderValue = Data.mSizeSliderValue;
					DataBase->mSmoothnessValue = Data.mSmoothnessValue;
					DataBase->mSlopeValue = Data.mSlopeValue;
					DataBase->mSlopeAmplifyValue = Data.mSlopeAmplifyValue;
					DataBase->mRandomSeedValue = Data.mRandomSeedValue;
					DataBase->mContrastValue = Data.mContrastValue;
					DataBase->mBumpValue = Data.mBumpValue;
					DataBase->mNormalValue = Data.mNormalValue;
					DataBase->Base.mActualShader = Data.mActualShader;
					// String fields go through Set on the native string holders, unlike the
					// numeric fields, which are assigned directly.
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				// The angle action copies mRotationDegree and the angle slider action copies
				// mRotation, so each control's own field reaches the engine.
				case ShaderData.WEShaderAction.kChangeAngle:
					DataBase->mRotationDegree = Data.mRotationDegree;
					break;
				case ShaderData.WEShaderAction.kChangeAngleSlider:
					DataBase->mRotation = Data.mRotation;
					break;
				// The slider and value variants of bump, and likewise of normal, copy the same
				// single field.
				case ShaderData.WEShaderAction.kChangeBumpSlider:
					DataBase->mBumpValue = Data.mBumpValue;
					break;
				case ShaderData.WEShaderAction.kChangeBumpValue:
					DataBase->mBumpValue = Data.mBumpValue;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeMixColor:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeNormalSlider:
					DataBase->mNormalValue = Data.mNormalValue;
					break;
				case ShaderData.WEShaderAction.kChangeNormalValue:
					DataBase->mNormalValue = Data.mNormalValue;
					break;
				// Size is split: the slider action copies mSizeSliderValue, while both
				// kChangeSizeValue and kChangeAltitudeTexturesSizeValue copy mSizeValue;
				// mSizeValueChanged moves only with kChangeAll.
				case ShaderData.WEShaderAction.kChangeSizeSlider:
					DataBase->mSizeSliderValue = Data.mSizeSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeSizeValue:
					DataBase->mSizeValue = Data.mSizeValue;
					break;
				case ShaderData.WEShaderAction.kChangeUseMixColor:
					DataBase->mUseColorMerging = Data.mUseColorMerging;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeMedStartValue:
					DataBase->mMedStartValue = Data.mMedStartValue;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeHighStartValue:
					DataBase->mHighStartValue = Data.mHighStartValue;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeSmoothnessValue:
					DataBase->mSmoothnessValue = Data.mSmoothnessValue;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeSlopeValue:
					DataBase->mSlopeValue = Data.mSlopeValue;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeTexturesSizeValue:
					DataBase->mSizeValue = Data.mSizeValue;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeSlopeAmplifyValue:
					DataBase->mSlopeAmplifyValue = Data.mSlopeAmplifyValue;
					break;
				case ShaderData.WEShaderAction.kChangeAltitudeContrastValue:
					DataBase->mContrastValue = Data.mContrastValue;
					break;
				case ShaderData.WEShaderAction.kChangeRandomSeedValue:
					DataBase->mRandomSeedValue = Data.mRandomSeedValue;
					break;
			}
			// An action the switch does not list copies no field but is still passed on, as its
			// integer code, to the native inspector, whose answer is returned.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
