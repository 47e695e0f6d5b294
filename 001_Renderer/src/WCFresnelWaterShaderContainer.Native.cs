/*
 * Links a managed Data copy to a native XCFresnelWaterShaderData block that embeds the common
 * shader data as Base. ToManaged keeps the pointer, lets ShaderContainer read the embedded Base,
 * and then copies the water-specific fields. ValidateChange first pushes the undo flag into Base,
 * then writes the fields for the given action, and finally asks the native inspector to validate
 * that action, returning its answer. The Min, Max, State and popup-list fields are only read.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCFresnelWaterShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCFresnelWaterShaderData* Source)
		{
			// The pointer is stored before anything else so that later ValidateChange calls write
			// into this block. The block must therefore outlive those calls.
			DataBase = Source;
			// The shared shader part is read through ShaderContainer, which is given the address
			// of the Base struct embedded in this same native block.
			ShaderContainer.ToManaged(&Source->Base);
			Data.mReflectionColorRed = Source->mReflectionColorRed;
			Data.mReflectionColorGreen = Source->mReflectionColorGreen;
			Data.mReflectionColorBlue = Source->mReflectionColorBlue;
			Data.mReflectionLimit = Source->mReflectionLimit;
			Data.mReflectionState = Source->mReflectionState;
			Data.mShininessMin = Source->mShininessMin;
			Data.mShininessMax = Source->mShininessMax;
			Data.mShininessValue = Source->mShininessValue;
			Data.mShininessSliderValue = Source->mShininessSliderValue;
			Data.mShininessState = Source->mShininessState;
			Data.mTransparencyColorRed = Source->mTransparencyColorRed;
			Data.mTransparencyColorGreen = Source->mTransparencyColorGreen;
			Data.mTransparencyColorBlue = Source->mTransparencyColorBlue;
			Data.mTransparencyState = Source->mTransparencyState;
			// Popup lists come in through Get() and are never written back; only the chosen index
			// fields travel back.
			Data.mRefractionPopup = Source->mRefractionPopup.Get();
			Data.mRefractionIndex = Source->mRefractionIndex;
			Data.mRefractionValue = Source->mRefractionValue;
			Data.mRefractionState = Source->mRefractionState;
			Data.mWaveSizeMin = Source->mWaveSizeMin;
			Data.mWaveSizeMax = Source->mWaveSizeMax;
			Data.mWaveSize = Source->mWaveSize;
			Data.mWaveSizeState = Source->mWaveSizeState;
			Data.mFlatnessMin = Source->mFlatnessMin;
			Data.mFlatnessMax = Source->mFlatnessMax;
			Data.mFlatnessValue = Source->mFlatnessValue;
			Data.mFlatnessState = Source->mFlatnessState;
			Data.mAnimBox = Source->mAnimBox;
			Data.mAnimState = Source->mAnimState;
			Data.mAnimMin = Source->mAnimMin;
			Data.mAnimMax = Source->mAnimMax;
			Data.mAnimValue = Source->mAnimValue;
			Data.mEasyReflectionColorPopup = Source->mEasyReflectionColorPopup.Get();
			Data.mEasyReflectionColorPopupIndex = Source->mEasyReflectionColorPopupIndex;
			Data.mEasyReflectionColor = Source->mEasyReflectionColor;
			Data.mEasyShininessPopup = Source->mEasyShininessPopup.Get();
			Data.mEasyShininessPopupIndex = Source->mEasyShininessPopupIndex;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// Without a native block there is no write and no inspector call, and the result is
			// false.
			if (DataBase == null) { return false; }
			// This is set for every action, including those the switch does not list, so the
			// inspector always sees the current undo choice.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// kChangeAll writes every editable water value and the Base shader fields: the
				// actual shader, the three name strings, the manufacturer URL and the logo header.
				// The Min, Max and State fields are left as the native side set them.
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
					DataBase->mWaveSize = Data.mWaveSize;
					DataBase->mFlatnessValue = Data.mFlatnessValue;
					DataBase->mAnimBox = Data.mAnimBox;
					DataBase->mAnimValue = Data.mAnimValue;
					DataBase->mEasyReflectionColorPopupIndex = Data.mEasyReflectionColorPopupIndex;
					DataBase->mEasyReflectionColor = Data.mEasyReflectionColor;
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				// Both distortion size actions write mWaveSize, which is the field this shader
				// keeps that size in.
				case ShaderData.WEShaderAction.kChangeDistorsionSizeSlider:
					DataBase->mWaveSize = Data.mWaveSize;
					break;
				case ShaderData.WEShaderAction.kChangeDistorsionSizeValue:
					DataBase->mWaveSize = Data.mWaveSize;
					break;
				case ShaderData.WEShaderAction.kChangeFlatnessSlider:
					DataBase->mFlatnessValue = Data.mFlatnessValue;
					break;
				case ShaderData.WEShaderAction.kChangeFlatnessValue:
					DataBase->mFlatnessValue = Data.mFlatnessValue;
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
				case ShaderData.WEShaderAction.kChangeRefractionPopup:
					DataBase->mRefractionIndex = Data.mRefractionIndex;
					break;
				case ShaderData.WEShaderAction.kChangeRefractionValue:
					DataBase->mRefractionValue = Data.mRefractionValue;
					break;
				// Shininess has two native fields. The slider action writes mShininessSliderValue
				// and the value action writes mShininessValue, so a slider move leaves
				// mShininessValue as the native side last set it.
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
				// The animation checkbox is its own action. The animation slider and the animation
				// value both write mAnimValue.
				case ShaderData.WEShaderAction.kChangeWaterAnimBox:
					DataBase->mAnimBox = Data.mAnimBox;
					break;
				case ShaderData.WEShaderAction.kChangeWaterAnimSlider:
					DataBase->mAnimValue = Data.mAnimValue;
					break;
				case ShaderData.WEShaderAction.kChangeWaterAnimValue:
					DataBase->mAnimValue = Data.mAnimValue;
					break;
				// The Easy setup actions send only the popup index; the popup contents that
				// ToManaged read are not written.
				case ShaderData.WEShaderAction.kChangeEasyReflectionColorSetup:
					DataBase->mEasyReflectionColorPopupIndex = Data.mEasyReflectionColorPopupIndex;
					break;
				case ShaderData.WEShaderAction.kChangeEasyReflectionColor:
					DataBase->mEasyReflectionColor = Data.mEasyReflectionColor;
					break;
				case ShaderData.WEShaderAction.kChangeEasyShininessSetup:
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					break;
			}
			// The action reaches the native inspector as its integer value, after all the writes,
			// so the inspector sees the updated fields.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
