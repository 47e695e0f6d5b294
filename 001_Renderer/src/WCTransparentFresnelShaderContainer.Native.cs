/*
 * Mirrors a transparent Fresnel shader's native data into managed form and writes edits back.
 * ToManaged stores the pointer, hands the embedded base part to the shared ShaderContainer, and
 * copies the reflection, shininess, transparency and refraction fields. ValidateChange writes back
 * the undo flag and whatever the action names, then returns the native inspector's answer.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCTransparentFresnelShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCTransparentFresnelShaderData* Source)
		{
			DataBase = Source;
			// The base part is embedded in this struct, so ShaderContainer points into the same
			// native memory.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mReflectionColorRed = Source->mReflectionColorRed;
			Data.mReflectionColorGreen = Source->mReflectionColorGreen;
			Data.mReflectionColorBlue = Source->mReflectionColorBlue;
			Data.mReflectionLimit = Source->mReflectionLimit;
			Data.mReflectionState = Source->mReflectionState;
			// Shininess min and max, the ...State fields and the popup text are only read here; no
			// action writes them back.
			Data.mShininessMin = Source->mShininessMin;
			Data.mShininessMax = Source->mShininessMax;
			Data.mShininessValue = Source->mShininessValue;
			Data.mShininessSliderValue = Source->mShininessSliderValue;
			Data.mShininessState = Source->mShininessState;
			Data.mTransparencyColorRed = Source->mTransparencyColorRed;
			Data.mTransparencyColorGreen = Source->mTransparencyColorGreen;
			Data.mTransparencyColorBlue = Source->mTransparencyColorBlue;
			Data.mTransparencyState = Source->mTransparencyState;
			// The popup text is read as a string, but the refraction actions write back only
			// mRefractionIndex and mRefractionValue.
			Data.mRefractionPopup = Source->mRefractionPopup.Get();
			Data.mRefractionIndex = Source->mRefractionIndex;
			Data.mRefractionValue = Source->mRefractionValue;
			Data.mRefractionState = Source->mRefractionState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// With no native pointer nothing is written, not even the undo flag, and the result is
			// false.
			if (DataBase == null) { return false; }
			// mUndoable is written before the switch, so the native side gets the flag whichever
			// field changed.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mReflectionColorRed = Data.mReflectionColorRed;
					DataBase->mReflectionColorGreen = Data.mReflectionColorGreen;
					DataBase->mReflectionColorBlue = Data.mReflectionColorBlue;
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					DataBase->mShininessValue = Data.mShininessValue;
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					DataBase->mRefractionIndex = Data.mRefractionIndex;
					DataBase->mRefractionValue = Data.mRefractionValue;
					// kChangeAll also writes the base shader fields in the embedded Base, the
					// strings through Set; the preview image, the logo and the state fields are
					// left alone.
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
				// The popup action sends the chosen index, not the popup's text.
				case ShaderData.WEShaderAction.kChangeRefractionPopup:
					DataBase->mRefractionIndex = Data.mRefractionIndex;
					break;
				case ShaderData.WEShaderAction.kChangeRefractionValue:
					DataBase->mRefractionValue = Data.mRefractionValue;
					break;
				// The shininess slider and the value box have separate fields: each action writes
				// only its own field.
				case ShaderData.WEShaderAction.kChangeShininessSlider:
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeShininessValue:
					DataBase->mShininessValue = Data.mShininessValue;
					break;
				case ShaderData.WEShaderAction.kChangeTransparencyColor:
					DataBase->mTransparencyColorRed = Data.mTransparencyColorRed;
					DataBase->mTransparencyColorGreen = Data.mTransparencyColorGreen;
					DataBase->mTransparencyColorBlue = Data.mTransparencyColorBlue;
					break;
			}
			// The action is passed as its integer value, including actions with no case above,
			// which change nothing except mUndoable.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
