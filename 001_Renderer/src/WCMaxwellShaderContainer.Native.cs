/*
 * Syncs this shader's values between a native record and the managed Data object. ToManaged first
 * hands the embedded Base record to ShaderContainer, then copies this shader's own fields and
 * keeps the address. ValidateChange writes Base.mUndoable for each action and then the fields the
 * action names; it reads both the common shader fields and this shader's own values from Data,
 * writing the common ones into DataBase->Base. Colours move as red, green and blue triples, and
 * each value and its slider as two separate fields.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCMaxwellShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCMaxwellShaderData* Source)
		{
			// Kept so ValidateChange writes back into this same record; while it is null,
			// ValidateChange returns false.
			DataBase = Source;
			// &Source->Base is the address of the embedded common shader record inside this one,
			// so ShaderContainer reads the same native memory; the fields copied after it belong
			// to this shader only.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mShaderName = Source->mShaderName.Get();
			Data.mDiffuseColorRed = Source->mDiffuseColorRed;
			Data.mDiffuseColorGreen = Source->mDiffuseColorGreen;
			Data.mDiffuseColorBlue = Source->mDiffuseColorBlue;
			Data.mDiffuseState = Source->mDiffuseState;
			Data.mReflexionColorRed = Source->mReflexionColorRed;
			Data.mReflexionColorGreen = Source->mReflexionColorGreen;
			Data.mReflexionColorBlue = Source->mReflexionColorBlue;
			Data.mReflexionState = Source->mReflexionState;
			Data.mTransparencyColorRed = Source->mTransparencyColorRed;
			Data.mTransparencyColorGreen = Source->mTransparencyColorGreen;
			Data.mTransparencyColorBlue = Source->mTransparencyColorBlue;
			Data.mTransparencyState = Source->mTransparencyState;
			// Metallicity, glossy and reflexion percent each bring min, max, value, slider value
			// and state; only the value and slider value are ever written back.
			Data.mMetallicityMin = Source->mMetallicityMin;
			Data.mMetallicityMax = Source->mMetallicityMax;
			Data.mMetallicityValue = Source->mMetallicityValue;
			Data.mMetallicitySliderValue = Source->mMetallicitySliderValue;
			Data.mMetallicityState = Source->mMetallicityState;
			Data.mGlossyMin = Source->mGlossyMin;
			Data.mGlossyMax = Source->mGlossyMax;
			Data.mGlossyValue = Source->mGlossyValue;
			Data.mGlossySliderValue = Source->mGlossySliderValue;
			Data.mGlossyState = Source->mGlossyState;
			Data.mReflexionPercentMin = Source->mReflexionPercentMin;
			Data.mReflexionPercentMax = Source->mReflexionPercentMax;
			Data.mReflexionPercentValue = Source->mReflexionPercentValue;
			Data.mReflexionPercentSliderValue = Source->mReflexionPercentSliderValue;
			Data.mReflexionPercentState = Source->mReflexionPercentState;
			// Attenuation distance has a value and a state but no slider or bounds, and only the
			// value is written back.
			Data.mAttenuationDistanceValue = Source->mAttenuationDistanceValue;
			Data.mAttenuationDistanceState = Source->mAttenuationDistanceState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			if (DataBase == null) { return false; }
			// Written before the switch for every action, into the common Base record, so actions
			// without a case still send it.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Writes this shader's editable values and then the common shader fields in Base;
				// bounds and state flags are not written.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mShaderName.Set(Data.mShaderName);
					DataBase->mDiffuseColorRed = Data.mDiffuseColorRed;
					DataBase->mDiffuseColorGreen = Data.mDiffuseColorGreen;
					DataBase->mDiffuseColorBlue = Data.mDiffuseColorBlue;
					DataBase->mReflexionColorRed = Data.mReflexionColorRed;
					DataBase->mReflexionColorGreen = Data.mReflexionColorGreen;
					DataBase->mReflexionColorBlue = Data.mReflexionColorBlue;
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					DataBase->mMetallicityValue = Data.mMetallicityValue;
					DataBase->mMetallicitySliderValue = Data.mMetallicitySliderValue;
					DataBase->mGlossyValue = Data.mGlossyValue;
					DataBase->mGlossySliderValue = Data.mGlossySliderValue;
					DataBase->mReflexionPercentValue = Data.mReflexionPercentValue;
					DataBase->mReflexionPercentSliderValue = Data.mReflexionPercentSliderValue;
					DataBase->mAttenuationDistanceValue = Data.mAttenuationDistanceValue;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				// Each colour change writes its three channels together.
				case ShaderData.WEShaderAction.kChangeDiffuseColor:
					DataBase->mDiffuseColorRed = Data.mDiffuseColorRed;
					DataBase->mDiffuseColorGreen = Data.mDiffuseColorGreen;
					DataBase->mDiffuseColorBlue = Data.mDiffuseColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeReflectionColor:
					DataBase->mReflexionColorRed = Data.mReflexionColorRed;
					DataBase->mReflexionColorGreen = Data.mReflexionColorGreen;
					DataBase->mReflexionColorBlue = Data.mReflexionColorBlue;
					break;
				// The roughness actions write the glossy fields, slider and value each under its
				// own action.
				case ShaderData.WEShaderAction.kChangeRoughnessSlider:
					DataBase->mGlossySliderValue = Data.mGlossySliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeRoughnessValue:
					DataBase->mGlossyValue = Data.mGlossyValue;
					break;
				case ShaderData.WEShaderAction.kChangeTransparencyColor:
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					break;
				// Metallicity value and slider are separate fields; each action writes only its
				// own and nothing here keeps them in step.
				case ShaderData.WEShaderAction.kChangeMaxwellMetallicity:
					DataBase->mMetallicityValue = Data.mMetallicityValue;
					break;
				case ShaderData.WEShaderAction.kChangeMaxwellMetallicitySlider:
					DataBase->mMetallicitySliderValue = Data.mMetallicitySliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeMaxwellReflexionPercent:
					DataBase->mReflexionPercentValue = Data.mReflexionPercentValue;
					break;
				case ShaderData.WEShaderAction.kChangeMaxwellReflexionPercentSlider:
					DataBase->mReflexionPercentSliderValue = Data.mReflexionPercentSliderValue;
					break;
				// Only the attenuation distance value changes here.
				case ShaderData.WEShaderAction.kChangeMaxwellAttenuationDistance:
					DataBase->mAttenuationDistanceValue = Data.mAttenuationDistanceValue;
					break;
			}
			// The native inspector gets the action as an int and its result is returned, also for
			// actions the switch did not match.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
