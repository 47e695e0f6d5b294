/*
 * Moves multi-texture shader settings between a native struct and the managed Data copy. ToManaged
 * first hands the embedded Base part to ShaderContainer, then copies this shader's own fields.
 * ValidateChange writes the fields an action names back through the stored DataBase pointer,
 * including the shared base-shader fields on kChangeAll, and then passes the action to the native
 * inspector. Slider bounds, state flags and popup contents only travel from native to managed; the
 * write-back carries values, slider positions and popup indexes.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCMultiTextureShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCMultiTextureShaderData* Source)
		{
			// Saved first so that later write-backs target this struct. Every read below
			// dereferences Source, so it must be valid.
			DataBase = Source;
			// &Source->Base is the address of the embedded base struct inside the same native
			// memory. The base container therefore works on the memory this class later writes
			// through DataBase->Base.
			ShaderContainer.ToManaged(&Source->Base);
			// The merging flag and the colour channels travel on separate actions,
			// kChangeUseMixColor and kChangeMixColor.
			Data.mUseColorMerging = Source->mUseColorMerging;
			Data.mColorRed = Source->mColorRed;
			Data.mColorGreen = Source->mColorGreen;
			Data.mColorBlue = Source->mColorBlue;
			Data.mColorMergingState = Source->mColorMergingState;
			Data.mRotation = Source->mRotation;
			Data.mRotationDegree = Source->mRotationDegree;
			Data.mRotationState = Source->mRotationState;
			// Min and max bound the size slider. Only the value, the slider position and
			// mSizeValueChanged are ever written back.
			Data.mSizeMin = Source->mSizeMin;
			Data.mSizeMax = Source->mSizeMax;
			Data.mSizeValue = Source->mSizeValue;
			Data.mSizeValueChanged = Source->mSizeValueChanged;
			Data.mSizeSliderValue = Source->mSizeSliderValue;
			Data.mSizeState = Source->mSizeState;
			Data.mReflectionMin = Source->mReflectionMin;
			Data.mReflectionMax = Source->mReflectionMax;
			Data.mReflectionValue = Source->mReflectionValue;
			Data.mReflectionSliderValue = Source->mReflectionSliderValue;
			Data.mReflectionState = Source->mReflectionState;
			Data.mReflectionLimit = Source->mReflectionLimit;
			Data.mShininessMin = Source->mShininessMin;
			Data.mShininessMax = Source->mShininessMax;
			Data.mShininessSliderValue = Source->mShininessSliderValue;
			Data.mShininessValue = Source->mShininessValue;
			Data.mShininessState = Source->mShininessState;
			Data.mBumpMin = Source->mBumpMin;
			Data.mBumpMax = Source->mBumpMax;
			Data.mBumpValue = Source->mBumpValue;
			Data.mBumpState = Source->mBumpState;
			Data.mNormalMin = Source->mNormalMin;
			Data.mNormalMax = Source->mNormalMax;
			Data.mNormalValue = Source->mNormalValue;
			Data.mNormalState = Source->mNormalState;
			// Threshold, seed, scale and transition each come as a value plus bounds. Only the
			// values are written back, through their own actions or kChangeAll.
			Data.mThreshold1Value = Source->mThreshold1Value;
			Data.mThreshold1Min = Source->mThreshold1Min;
			Data.mThreshold1Max = Source->mThreshold1Max;
			Data.mThreshold1State = Source->mThreshold1State;
			Data.mThreshold2Value = Source->mThreshold2Value;
			Data.mThreshold2Min = Source->mThreshold2Min;
			Data.mThreshold2Max = Source->mThreshold2Max;
			Data.mThreshold2State = Source->mThreshold2State;
			Data.mRandomSeedValue = Source->mRandomSeedValue;
			Data.mRandomSeedMin = Source->mRandomSeedMin;
			Data.mRandomSeedMax = Source->mRandomSeedMax;
			Data.mScaleValue = Source->mScaleValue;
			Data.mScaleMin = Source->mScaleMin;
			Data.mScaleMax = Source->mScaleMax;
			Data.mTransitionValue = Source->mTransitionValue;
			Data.mTransitionMin = Source->mTransitionMin;
			Data.mTransitionMax = Source->mTransitionMax;
			Data.mTransitionState = Source->mTransitionState;
			// Popup lists are read with Get(); only their selected indexes go back in
			// ValidateChange.
			Data.mProjection = Source->mProjection.Get();
			Data.mProjectionIndex = Source->mProjectionIndex;
			Data.mEasyReflectionPopupIndex = Source->mEasyReflectionPopupIndex;
			Data.mEasyReflectionPopup = Source->mEasyReflectionPopup.Get();
			Data.mEasyShininessPopupIndex = Source->mEasyShininessPopupIndex;
			Data.mEasyShininessPopup = Source->mEasyShininessPopup.Get();
			Data.mEasyReliefPopupIndex = Source->mEasyReliefPopupIndex;
			Data.mEasyReliefPopup = Source->mEasyReliefPopup.Get();
			// mEasyReliefPositif has its own action, kChangeEasyReliefPositif, apart from the
			// relief popup index.
			Data.mEasyReliefPositif = Source->mEasyReliefPositif;
			Data.mEasyReliefState = Source->mEasyReliefState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// With no stored struct, nothing is written and the inspector is not called.
			if (DataBase == null) { return false; }
			// Written before the switch, so every action carries the current undo flag, including
			// one with no matching case.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Besides this shader's values, kChangeAll sets the base shader's actual shader,
				// its real, material and texture names, manufacturer URL (via Set) and logo
				// header.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mUseColorMerging = Data.mUseColorMerging;
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					DataBase->mRotation = Data.mRotation;
					DataBase->mRotationDegree = Data.mRotationDegree;
					DataBase->mSizeValue = Data.mSizeValue;
					DataBase->mSizeValueChanged = Data.mSizeValueChanged;
					DataBase->mSizeSliderValue = Data.mSizeSliderValue;
					DataBase->mReflectionValue = Data.mReflectionValue;
					DataBase->mReflectionSliderValue = Data.mReflectionSliderValue;
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					DataBase->mShininessValue = Data.mShininessValue;
					DataBase->mBumpValue = Data.mBumpValue;
					DataBase->mNormalValue = Data.mNormalValue;
					DataBase->mThreshold1Value = Data.mThreshold1Value;
					DataBase->mThreshold2Value = Data.mThreshold2Value;
					DataBase->mRandomSeedValue = Data.mRandomSeedValue;
					DataBase->mScaleValue = Data.mScaleValue;
					DataBase->mTransitionValue = Data.mTransitionValue;
					DataBase->mProjectionIndex = Data.mProjectionIndex;
					DataBase->mEasyReflectionPopupIndex = Data.mEasyReflectionPopupIndex;
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					DataBase->mEasyReliefPopupIndex = Data.mEasyReliefPopupIndex;
					DataBase->mEasyReliefPositif = Data.mEasyReliefPositif;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				// kChangeAngle carries the degree value and kChangeAngleSlider carries the
				// rotation field, so each edit updates only its own field.
				case ShaderData.WEShaderAction.kChangeAngle:
					DataBase->mRotationDegree = Data.mRotationDegree;
					break;
				case ShaderData.WEShaderAction.kChangeAngleSlider:
					DataBase->mRotation = Data.mRotation;
					break;
				// Both the bump slider and bump value actions write mBumpValue, since this data
				// has no separate bump slider field. The normal pair below works the same way.
				case ShaderData.WEShaderAction.kChangeBumpSlider:
					DataBase->mBumpValue = Data.mBumpValue;
					break;
				case ShaderData.WEShaderAction.kChangeBumpValue:
					DataBase->mBumpValue = Data.mBumpValue;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeMaterialProjectionType:
					DataBase->mProjectionIndex = Data.mProjectionIndex;
					break;
				// The mix colour goes as one red, green and blue triple, so a change to one
				// channel also resends the other two.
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
				case ShaderData.WEShaderAction.kChangeReflectionLimit:
					DataBase->mReflectionLimit = Data.mReflectionLimit;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionSlider:
					DataBase->mReflectionSliderValue = Data.mReflectionSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeReflectionValue:
					DataBase->mReflectionValue = Data.mReflectionValue;
					break;
				case ShaderData.WEShaderAction.kChangeShininessSlider:
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeShininessValue:
					DataBase->mShininessValue = Data.mShininessValue;
					break;
				case ShaderData.WEShaderAction.kChangeSizeSlider:
					DataBase->mSizeSliderValue = Data.mSizeSliderValue;
					break;
				case ShaderData.WEShaderAction.kChangeSizeValue:
					DataBase->mSizeValue = Data.mSizeValue;
					break;
				case ShaderData.WEShaderAction.kChangeUseMixColor:
					DataBase->mUseColorMerging = Data.mUseColorMerging;
					break;
				// kChangeRandomSeedValue and kChangeMultiTextureRandomSeedValue both write
				// mRandomSeedValue, so either action code updates the same seed.
				case ShaderData.WEShaderAction.kChangeRandomSeedValue:
					DataBase->mRandomSeedValue = Data.mRandomSeedValue;
					break;
				case ShaderData.WEShaderAction.kChangeThreshod1Value:
					DataBase->mThreshold1Value = Data.mThreshold1Value;
					break;
				case ShaderData.WEShaderAction.kChangeThreshod2Value:
					DataBase->mThreshold2Value = Data.mThreshold2Value;
					break;
				case ShaderData.WEShaderAction.kChangeMultiTextureScaleValue:
					DataBase->mScaleValue = Data.mScaleValue;
					break;
				case ShaderData.WEShaderAction.kChangeMultiTextureRandomSeedValue:
					DataBase->mRandomSeedValue = Data.mRandomSeedValue;
					break;
				case ShaderData.WEShaderAction.kChangeMultiTextureTransitionValue:
					DataBase->mTransitionValue = Data.mTransitionValue;
					break;
				// The easy setup actions send only the popup index; the popup list itself stays as
				// read in ToManaged.
				case ShaderData.WEShaderAction.kChangeEasyReflectionSetup:
					DataBase->mEasyReflectionPopupIndex = Data.mEasyReflectionPopupIndex;
					break;
				case ShaderData.WEShaderAction.kChangeEasyShininessSetup:
					DataBase->mEasyShininessPopupIndex = Data.mEasyShininessPopupIndex;
					break;
				case ShaderData.WEShaderAction.kChangeEasyReliefSetup:
					DataBase->mEasyReliefPopupIndex = Data.mEasyReliefPopupIndex;
					break;
				case ShaderData.WEShaderAction.kChangeEasyReliefPositif:
					DataBase->mEasyReliefPositif = Data.mEasyReliefPositif;
					break;
			}
			// The action reaches the inspector as its integer code, and the bool result is
			// marshalled as one byte.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
