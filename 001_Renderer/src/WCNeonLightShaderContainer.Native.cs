/*
 * Moves neon-light shader settings, a colour and a lighting power, between a native struct and the
 * managed Data copy. ToManaged lets ShaderContainer read the embedded Base part and then copies
 * the shader's own fields. ValidateChange writes back what an action names through DataBase and
 * then hands the action to the native inspector.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCNeonLightShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCNeonLightShaderData* Source)
		{
			// Stored before the reads so that ValidateChange targets this same struct.
			DataBase = Source;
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
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// No stored struct means no write and no inspector call.
			if (DataBase == null) { return false; }
			// Placed before the switch, so the undo flag goes with every action, matched or not.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Bounds and state flags are not written back. kChangeAll sends the values plus
				// the base shader's actual shader, names, URL and logo header.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					DataBase->mLightingPowerValue = Data.mLightingPowerValue;
					DataBase->mLightingPowerSliderValue = Data.mLightingPowerSliderValue;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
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
				// Uses the same channels as kChangeLightingColor, so both action codes update one
				// colour.
				case ShaderData.WEShaderAction.kChangeNeonColor:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					break;
			}
			// The inspector receives the action's integer code, and its bool result is marshalled
			// as one byte.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
