/*
 * Copies a native expert shader record into the managed Data object and writes edits back to it.
 * ToManaged reads all colour channels, limits, states and popup lists and keeps the native
 * pointer. ValidateChange copies only the editable values belonging to one action through that
 * pointer, then lets the native inspector apply the action and report the outcome. ToManaged must
 * precede ValidateChange, and the native record must stay valid meanwhile.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCExpertShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCExpertShaderData* Source)
		{
			// ValidateChange writes through this pointer; a new ToManaged call makes all later
			// writes target the new record.
			DataBase = Source;
			// The shared Base record is handled by the base container's ToManaged before the
			// expert fields are read.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mDiffuseColorRed = Source->mDiffuseColorRed;
			Data.mDiffuseColorGreen = Source->mDiffuseColorGreen;
			Data.mDiffuseColorBlue = Source->mDiffuseColorBlue;
			Data.mDiffuseColorState = Source->mDiffuseColorState;
			Data.mAmbientMin = Source->mAmbientMin;
			Data.mAmbientMax = Source->mAmbientMax;
			Data.mAmbientValue = Source->mAmbientValue;
			Data.mAmbientState = Source->mAmbientState;
			Data.mReflectionColorRed = Source->mReflectionColorRed;
			Data.mReflectionColorGreen = Source->mReflectionColorGreen;
			Data.mReflectionColorBlue = Source->mReflectionColorBlue;
			Data.mReflectionLimit = Source->mReflectionLimit;
			Data.mReflectionColorState = Source->mReflectionColorState;
			// Min, Max and State values are only read here; ValidateChange never sends them back.
			Data.mShininessMin = Source->mShininessMin;
			Data.mShininessMax = Source->mShininessMax;
			Data.mShininessSliderValue = Source->mShininessSliderValue;
			Data.mShininessValue = Source->mShininessValue;
			Data.mShininessState = Source->mShininessState;
			Data.mTransparencyColorRed = Source->mTransparencyColorRed;
			Data.mTransparencyColorGreen = Source->mTransparencyColorGreen;
			Data.mTransparencyColorBlue = Source->mTransparencyColorBlue;
			Data.mTransparencyColorState = Source->mTransparencyColorState;
			// The popup list arrives through Get(); only mRefractionIndex is written back by
			// kChangeRefractionPopup and kChangeAll.
			Data.mRefractionPopup = Source->mRefractionPopup.Get();
			Data.mRefractionIndex = Source->mRefractionIndex;
			Data.mRefractionValue = Source->mRefractionValue;
			Data.mRefractionState = Source->mRefractionState;
			Data.mNeonColorRed = Source->mNeonColorRed;
			Data.mNeonColorGreen = Source->mNeonColorGreen;
			Data.mNeonColorBlue = Source->mNeonColorBlue;
			Data.mNeonColorState = Source->mNeonColorState;
			Data.mNeonPowerMin = Source->mNeonPowerMin;
			Data.mNeonPowerMax = Source->mNeonPowerMax;
			Data.mNeonPowerSliderValue = Source->mNeonPowerSliderValue;
			Data.mNeonPowerValue = Source->mNeonPowerValue;
			Data.mNeonPowerState = Source->mNeonPowerState;
			Data.mEasyShininessPopupIndex = Source->mEasyShininessPopupIndex;
			// As with the refraction popup, only mEasyShininessPopupIndex returns to the native
			// record.
			Data.mEasyShininessPopup = Source->mEasyShininessPopup.Get();
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// Returns false and skips the inspector when no native record is stored yet.
			if (DataBase == null) { return false; }
			// Copied before the switch, so the undo flag accompanies every action, including
			// actions without a case.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Sends every editable value plus the base shader, names and logo header; limits,
				// states and popup lists are left out.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mDiffuseColorRed = Data.mDiffuseColorRed;
					DataBase->mDiffuseColorGreen = Data.mDiffuseColorGreen;
					DataBase->mDiffuseColorBlue = Data.mDiffuseColorBlue;
					DataBase->mAmbientValue = Data.mAmbientValue;
					DataBase->mReflectionColorRed = Data.mReflectionColorRed;
					DataBase->mReflectionColorGreen = Data.mReflectionColorGreen;
					DataBase->mReflectionColorBlue = Data.mReflectionColorBlue;
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					DataBase->mShininessValue = Data.mShininessValue;
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					DataBase->mRefractionIndex = Data.mRefractionIndex;
					DataBase->mRefractionValue = Data.mRefractionValue;
					DataBase->mNeonColorRed = Data.mNeonColorRed;
					DataBase->mNeonColorGreen = Data.mNeonColorGreen;
					DataBase->mNeonColorBlue = Data.mNeonColorBlue;
					DataBase->mNeonPowerSliderValue = Data.mNeonPowerSliderValue;
					DataBase->mNeonPowerValue = Data.mNeonPowerValue;
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				// Both ambient actions copy the same mAmbientValue, so slider and typed entry
				// share one native value.
				case ShaderData.WEShaderAction.kChangeAmbientValue:
					DataBase->mAmbientValue = Data.mAmbientValue;
					break;
				case ShaderData.WEShaderAction.kChangeAmbientSlider:
					DataBase->mAmbientValue = Data.mAmbientValue;
					break;
				case ShaderData.WEShaderAction.kChangeDiffuseColor:
					DataBase->mDiffuseColorRed = Data.mDiffuseColorRed;
					DataBase->mDiffuseColorGreen = Data.mDiffuseColorGreen;
					DataBase->mDiffuseColorBlue = Data.mDiffuseColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				// Neon colour channels are always copied as a group, separately from neon power.
				case ShaderData.WEShaderAction.kChangeNeonColor:
					DataBase->mNeonColorRed = Data.mNeonColorRed;
					DataBase->mNeonColorGreen = Data.mNeonColorGreen;
					DataBase->mNeonColorBlue = Data.mNeonColorBlue;
					break;
				// Neon power keeps separate slider and value fields, and each action copies only
				// one. For example, kChangeNeonPowerSlider leaves the native mNeonPowerValue
				// unchanged; shininess works the same way.
				case ShaderData.WEShaderAction.kChangeNeonPowerSlider:
					DataBase->mNeonPowerSliderValue = Data.mNeonPowerSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeNeonPowerValue:
					DataBase->mNeonPowerValue = Data.mNeonPowerValue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionColor:
					DataBase->mReflectionColorRed = Data.mReflectionColorRed;
					DataBase->mReflectionColorGreen = Data.mReflectionColorGreen;
					DataBase->mReflectionColorBlue = Data.mReflectionColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionLimit:
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					break;
				case ShaderData.WEShaderAction.kChangeRefractionPopup:
					DataBase->mRefractionIndex = Data.mRefractionIndex;
					break;
				case ShaderData.WEShaderAction.kChangeRefractionValue:
					DataBase->mRefractionValue = Data.mRefractionValue;
					break;
				case ShaderData.WEShaderAction.kChangeShininessSlider:
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeShininessValue:
					DataBase->mShininessValue = Data.mShininessValue;
					break;
				// Only the transparency colour channels are sent; mTransparencyColorState stays
				// read-only.
				case ShaderData.WEShaderAction.kChangeTransparencyColor:
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeEasyShininessSetup:
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					break;
			}
			// The inspector receives the action as an int. Its one-byte bool reply is returned
			// even when no case matched and only the undo flag was written.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
