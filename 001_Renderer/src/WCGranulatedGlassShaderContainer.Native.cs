/*
 * Keeps a managed Data copy of the granulated glass settings in step with a native
 * XCGranulatedGlassShaderData block that embeds the shared shader data as Base. ToManaged stores
 * the pointer, lets ShaderContainer read Base, and copies the glass fields. ValidateChange then
 * writes the undo flag and the fields for one action back through that pointer before the native
 * inspector validates the action. Ranges and popup lists are read only. Of the state fields,
 * exactly one can be written back, and only by one action.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCGranulatedGlassShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCGranulatedGlassShaderData* Source)
		{
			// Stored first so that ValidateChange writes into this same native block later; the
			// block has to stay valid until then.
			DataBase = Source;
			// The embedded Base is read by ShaderContainer from its address inside this block.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mTransparencyColorRed = Source->mTransparencyColorRed;
			Data.mTransparencyColorGreen = Source->mTransparencyColorGreen;
			Data.mTransparencyColorBlue = Source->mTransparencyColorBlue;
			Data.mTransparencyColorState = Source->mTransparencyColorState;
			Data.mReflectionColorRed = Source->mReflectionColorRed;
			Data.mReflectionColorGreen = Source->mReflectionColorGreen;
			Data.mReflectionColorBlue = Source->mReflectionColorBlue;
			Data.mReflectionLimit = Source->mReflectionLimit;
			Data.mReflectionColorState = Source->mReflectionColorState;
			Data.mReflectionShininessMin = Source->mReflectionShininessMin;
			Data.mReflectionShininessMax = Source->mReflectionShininessMax;
			Data.mReflectionShininessSliderValue = Source->mReflectionShininessSliderValue;
			Data.mReflectionShininessValue = Source->mReflectionShininessValue;
			// Reflection and refraction shininess each carry both a slider value and a plain
			// value, and both are copied separately.
			Data.mReflectionShininessSliderState = Source->mReflectionShininessSliderState;
			Data.mRefractionShininessMin = Source->mRefractionShininessMin;
			Data.mRefractionShininessMax = Source->mRefractionShininessMax;
			Data.mRefractionShininessSliderValue = Source->mRefractionShininessSliderValue;
			Data.mRefractionShininessValue = Source->mRefractionShininessValue;
			Data.mRefractionShininessSliderState = Source->mRefractionShininessSliderState;
			// The popup lists come in through Get() and are not sent back; only their index fields
			// return.
			Data.mEasyReflectionColorPopup = Source->mEasyReflectionColorPopup.Get();
			Data.mEasyReflectionColorPopupIndex = Source->mEasyReflectionColorPopupIndex;
			Data.mEasyReflectionColor = Source->mEasyReflectionColor;
			Data.mEasyRefractionShininessPopup = Source->mEasyRefractionShininessPopup.Get();
			Data.mEasyRefractionShininessPopupIndex = Source->mEasyRefractionShininessPopupIndex;
			Data.mEasyRefractionShininessState = Source->mEasyRefractionShininessState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// Returns false, with no native call, until ToManaged has supplied DataBase.
			if (DataBase == null) { return false; }
			// The undo flag goes to Base on every call that gets past the null check, whatever the
			// action is.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// kChangeAll writes every colour, limit, shininess value and Easy index, plus the
				// Base shader fields. None of the State fields is written here, not even
				// mReflectionShininessSliderState.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					DataBase->mReflectionColorRed = Data.mReflectionColorRed;
					DataBase->mReflectionColorGreen = Data.mReflectionColorGreen;
					DataBase->mReflectionColorBlue = Data.mReflectionColorBlue;
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					DataBase->mReflectionShininessSliderValue = Data.mReflectionShininessSliderValue;
					DataBase->mReflectionShininessValue = Data.mReflectionShininessValue;
					DataBase->mRefractionShininessSliderValue = Data.mRefractionShininessSliderValue;
					DataBase->mRefractionShininessValue = Data.mRefractionShininessValue;
					DataBase->mEasyReflectionColorPopupIndex = Data.mEasyReflectionColorPopupIndex;
					DataBase->mEasyReflectionColor = Data.mEasyReflectionColor;
					DataBase->mEasyRefractionShininessPopupIndex = Data.mEasyRefractionShininessPopupIndex;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeReflectionColor:
					DataBase->mReflectionColorRed = Data.mReflectionColorRed;
					DataBase->mReflectionColorGreen = Data.mReflectionColorGreen;
					DataBase->mReflectionColorBlue = Data.mReflectionColorBlue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionLimit:
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					break;
				case ShaderData.WEShaderAction.kChangeTransparencyColor:
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					break;
				// The slider actions write the SliderValue fields and the value actions write the
				// plain Value fields, so each control updates only its own native field.
				case ShaderData.WEShaderAction.kChangeReflectionShininessSlider:
					DataBase->mReflectionShininessSliderValue = Data.mReflectionShininessSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionShininessValue:
					DataBase->mReflectionShininessValue = Data.mReflectionShininessValue;
					break;
				case ShaderData.WEShaderAction.kChangeRefractionShininessValue:
					DataBase->mRefractionShininessValue = Data.mRefractionShininessValue;
					break;
				case ShaderData.WEShaderAction.kChangeRefractionShininessSlider:
					DataBase->mRefractionShininessSliderValue = Data.mRefractionShininessSliderValue;
					break;
				// This is the only place a State field is written back: kChangeShininessEnabled
				// copies mReflectionShininessSliderState. mRefractionShininessSliderState and the
				// other states are never sent to the native side.
				case ShaderData.WEShaderAction.kChangeShininessEnabled:
					DataBase->mReflectionShininessSliderState = Data.mReflectionShininessSliderState;
					break;
				case ShaderData.WEShaderAction.kChangeEasyReflectionColorSetup:
					DataBase->mEasyReflectionColorPopupIndex = Data.mEasyReflectionColorPopupIndex;
					break;
				case ShaderData.WEShaderAction.kChangeEasyReflectionColor:
					DataBase->mEasyReflectionColor = Data.mEasyReflectionColor;
					break;
				// The Easy refraction shininess setup sends only its popup index.
				case ShaderData.WEShaderAction.kChangeEasyRefractionShininessSetup:
					DataBase->mEasyRefractionShininessPopupIndex = Data.mEasyRefractionShininessPopupIndex;
					break;
			}
			// Actions this switch does not list, such as kChangeFlatnessSlider, have copied only
			// the undo flag by the time they reach the inspector.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
