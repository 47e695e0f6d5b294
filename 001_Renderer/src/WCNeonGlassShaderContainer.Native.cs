/*
 * Moves neon-glass shader settings between a native struct and the managed Data copy. ToManaged
 * lets ShaderContainer read the embedded Base part, then copies the colour, lighting power,
 * transparency, refraction, reflection and shininess fields. ValidateChange writes back the fields
 * an action names through the stored DataBase pointer and then passes the action to the native
 * inspector. Bounds, state flags and popup contents flow only from native to managed.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCNeonGlassShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCNeonGlassShaderData* Source)
		{
			// Kept so that ValidateChange writes into this same struct. Source must be valid, as
			// every field is read through it.
			DataBase = Source;
			// Passing the embedded Base's address lets the base container work on the same native
			// memory that DataBase->Base later updates.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mColorRed = Source->mColorRed;
			Data.mColorGreen = Source->mColorGreen;
			Data.mColorBlue = Source->mColorBlue;
			Data.mColorState = Source->mColorState;
			Data.mLightingPowerMin = Source->mLightingPowerMin;
			Data.mLightingPowerMax = Source->mLightingPowerMax;
			Data.mLightingPowerValue = Source->mLightingPowerValue;
			Data.mLightingPowerSliderValue = Source->mLightingPowerSliderValue;
			Data.mLightingPowerState = Source->mLightingPowerState;
			Data.mTransparencyState = Source->mTransparencyState;
			Data.mTransparencyColorRed = Source->mTransparencyColorRed;
			Data.mTransparencyColorGreen = Source->mTransparencyColorGreen;
			Data.mTransparencyColorBlue = Source->mTransparencyColorBlue;
			// The refraction popup is read with Get(). ValidateChange sends back only
			// mRefractionIndex and mRefractionValue, each under its own action.
			Data.mRefractionPopup = Source->mRefractionPopup.Get();
			Data.mRefractionIndex = Source->mRefractionIndex;
			Data.mRefractionValue = Source->mRefractionValue;
			Data.mRefractionState = Source->mRefractionState;
			// Reflection has both a slider position and a value, written back by separate actions.
			// The shininess pair below works the same way.
			Data.mReflectionSliderMin = Source->mReflectionSliderMin;
			Data.mReflectionSliderMax = Source->mReflectionSliderMax;
			Data.mReflectionSliderValue = Source->mReflectionSliderValue;
			Data.mReflectionValue = Source->mReflectionValue;
			Data.mReflectionLimit = Source->mReflectionLimit;
			Data.mReflectionState = Source->mReflectionState;
			Data.mShininessMin = Source->mShininessMin;
			Data.mShininessMax = Source->mShininessMax;
			Data.mShininessSliderValue = Source->mShininessSliderValue;
			Data.mShininessValue = Source->mShininessValue;
			Data.mShininessState = Source->mShininessState;
			Data.mEasyReflectionPopupIndex = Source->mEasyReflectionPopupIndex;
			Data.mEasyReflectionPopup = Source->mEasyReflectionPopup.Get();
			Data.mEasyShininessPopupIndex = Source->mEasyShininessPopupIndex;
			Data.mEasyShininessPopup = Source->mEasyShininessPopup.Get();
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// Nothing is written and the inspector is skipped when no native struct has been
			// stored.
			if (DataBase == null) { return false; }
			// Set before the switch so the undo flag travels with every action, even one that has
			// no case below.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// kChangeAll also copies the base shader's actual shader, names, manufacturer URL
				// and logo header into the embedded Base.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					DataBase->mLightingPowerValue = Data.mLightingPowerValue;
					DataBase->mLightingPowerSliderValue = Data.mLightingPowerSliderValue;
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					DataBase->mRefractionIndex = Data.mRefractionIndex;
					DataBase->mRefractionValue = Data.mRefractionValue;
					DataBase->mReflectionSliderValue = Data.mReflectionSliderValue;
					DataBase->mReflectionValue = Data.mReflectionValue;
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					DataBase->mShininessValue = Data.mShininessValue;
					DataBase->mEasyReflectionPopupIndex = Data.mEasyReflectionPopupIndex;
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				// kChangeLightingColor and kChangeNeonColor write the same mColor channels, so
				// either code updates the colour. All three channels always go together.
				case ShaderData.WEShaderAction.kChangeLightingColor:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeLightingPowerSlider:
					DataBase->mLightingPowerSliderValue = Data.mLightingPowerSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeLightingPowerValue:
					DataBase->mLightingPowerValue = Data.mLightingPowerValue;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeNeonColor:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionLimit:
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionSlider:
					DataBase->mReflectionSliderValue = Data.mReflectionSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionValue:
					DataBase->mReflectionValue = Data.mReflectionValue;
					break;
				// The popup action carries the chosen index, and the value action carries
				// mRefractionValue.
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
				// The transparency colour is separate from the main colour and is sent only by
				// this action or kChangeAll.
				case ShaderData.WEShaderAction.kChangeTransparencyColor:
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					break;
				// The easy reflection and shininess setups send the popup index alone.
				case ShaderData.WEShaderAction.kChangeEasyReflectionSetup:
					DataBase->mEasyReflectionPopupIndex = Data.mEasyReflectionPopupIndex;
					break;
				case ShaderData.WEShaderAction.kChangeEasyShininessSetup:
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					break;
			}
			// The integer action code goes to the native inspector, whose result is returned as a
			// one-byte bool.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
