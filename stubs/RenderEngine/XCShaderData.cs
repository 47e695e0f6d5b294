// Stands in for the render engine's shader data: the XC*Data that the containers
// read and write through pointers. Each mirrors its managed Data class field for field; strings, lists
// and arrays are the stand-in's AString, AStringArray, AByteArray and ABoolArray.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The native AltitudeShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCAltitudeShaderData
	{
		public XCBaseShaderData Base;
		public bool mUseColorMerging;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorMergingState;
		public double mRotation;
		public double mRotationDegree;
		public bool mRotationState;
		public double mMedStartValue;
		public double mMedStartMin;
		public double mMedStartMax;
		public double mHighStartValue;
		public double mHighStartMin;
		public double mHighStartMax;
		public double mSizeMin;
		public double mSizeMax;
		public double mSizeValue;
		public bool mSizeValueChanged;
		public double mSizeSliderValue;
		public bool mSizeState;
		public double mSmoothnessValue;
		public double mSmoothnessMin;
		public double mSmoothnessMax;
		public double mSlopeValue;
		public double mSlopeMin;
		public double mSlopeMax;
		public double mSlopeAmplifyValue;
		public double mSlopeAmplifyMin;
		public double mSlopeAmplifyMax;
		public double mRandomSeedValue;
		public double mRandomSeedMin;
		public double mRandomSeedMax;
		public double mContrastValue;
		public double mContrastMin;
		public double mContrastMax;
		public double mBumpMin;
		public double mBumpMax;
		public double mBumpValue;
		public bool mBumpState;
		public double mNormalMin;
		public double mNormalMax;
		public double mNormalValue;
		public bool mNormalState;
	}

	/// <summary>
	/// The native ShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCBaseShaderData
	{
		public bool mUndoable;
		public WEUISubMessage mActualShader;
		public AString mShaderRealName;
		public AString mMaterialName;
		public AString mTextureName;
		public AByteArray mPreviewImage;
		public bool mPreviewState;
		public bool mPreviousUserTextureState;
		public bool mNextUserTextureState;
		public AByteArray mManufacturerLogo;
		public AString mManufacturerURL;
		public int mManufacturerLogoHeader;
	}

	/// <summary>
	/// The native BillboardTextureMappingData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCBillboardTextureMappingData
	{
		public XCBaseShaderData Base;
		public AString mMappingImageURL;
		public double mReferencePointX;
		public double mReferencePointY;
		public bool mSizeState;
		public double mWidth;
		public double mHeight;
		public bool mWidthHeightLinked;
		public bool mUseColorMerging;
		public bool mColorState;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mHFlip;
		public bool mVFlip;
		public bool mFlipState;
		public double mBrightnessValue;
		public double mTransparencySliderMin;
		public double mTransparencySliderMax;
		public double mTransparencySliderValue;
		public int mTransparencyEditValue;
		public bool mTransparencyState;
		public double mBrightnessSliderMin;
		public double mBrightnessSliderMax;
		public double mContrastValue;
		public double mContrastSliderMin;
		public double mContrastSliderMax;
	}

	/// <summary>
	/// The native DefaultShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCDefaultShaderData
	{
		public XCBaseShaderData Base;
		public byte mDiffuseColorRed;
		public byte mDiffuseColorGreen;
		public byte mDiffuseColorBlue;
		public double mAmbientMin;
		public double mAmbientMax;
		public double mAmbientValue;
		public bool mAmbientState;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public byte mNeonColorRed;
		public byte mNeonColorGreen;
		public byte mNeonColorBlue;
		public double mNeonPowerMin;
		public double mNeonPowerMax;
		public double mNeonPowerSliderValue;
		public double mNeonPowerValue;
		public AStringArray mEasyReflectionColorPopup;
		public int mEasyReflectionColorPopupIndex;
		public int mEasyReflectionColor;
		public AStringArray mEasyShininessPopup;
		public int mEasyShininessPopupIndex;
	}

	/// <summary>
	/// The native DiffusFresnelShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCDiffusFresnelShaderData
	{
		public XCBaseShaderData Base;
		public byte mDiffuseColorRed;
		public byte mDiffuseColorGreen;
		public byte mDiffuseColorBlue;
		public bool mDiffuseColorState;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public bool mReflectionState;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessValue;
		public double mShininessSliderValue;
		public bool mShininessState;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public AStringArray mEasyReflectionColorPopup;
		public int mEasyReflectionColorPopupIndex;
		public int mEasyReflectionColor;
		public AStringArray mEasyShininessPopup;
		public int mEasyShininessPopupIndex;
	}

	/// <summary>
	/// The native DoschFresnelShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCDoschFresnelShaderData
	{
		public XCBaseShaderData Base;
		public bool mUseColorMerging;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorMergingState;
		public double mRotation;
		public double mRotationDegree;
		public bool mRotationState;
		public double mSizeMin;
		public double mSizeMax;
		public double mSizeValue;
		public bool mSizeValueChanged;
		public double mSizeSliderValue;
		public bool mSizeState;
		public double mReflectionMin;
		public double mReflectionMax;
		public double mReflectionValue;
		public double mReflectionSliderValue;
		public bool mReflectionState;
		public double mReflectionLimit;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public double mBumpMin;
		public double mBumpMax;
		public double mBumpValue;
		public bool mBumpState;
		public double mNormalMin;
		public double mNormalMax;
		public double mNormalValue;
		public bool mNormalState;
		public double mTransparencyMin;
		public double mTransparencyMax;
		public double mTransparencyValue;
		public bool mTransparencyValueState;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public double mAmbientMin;
		public double mAmbientMax;
		public double mAmbientValue;
		public bool mAmbientState;
		public bool mProjectionState;
		public AStringArray mProjection;
		public int mProjectionIndex;
		public int mUVProjectionIndex;
		public bool mUVProjectionState;
		public double mReliefMin;
		public double mReliefMax;
		public double mReliefValue;
		public bool mReliefState;
		public int mEasyReflectionPopupIndex;
		public AStringArray mEasyReflectionPopup;
		public int mEasyShininessPopupIndex;
		public AStringArray mEasyShininessPopup;
		public int mEasyReliefPopupIndex;
		public AStringArray mEasyReliefPopup;
		public bool mEasyReliefPositif;
		public bool mEasyReliefState;
	}

	/// <summary>
	/// The native DoschShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCDoschShaderData
	{
		public XCBaseShaderData Base;
		public bool mUseColorMerging;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorMergingState;
		public double mRotation;
		public double mRotationDegree;
		public bool mRotationState;
		public double mSizeMin;
		public double mSizeMax;
		public double mSizeValue;
		public bool mSizeValueChanged;
		public double mSizeSliderValue;
		public bool mSizeState;
		public double mReflectionMin;
		public double mReflectionMax;
		public double mReflectionValue;
		public double mReflectionSliderValue;
		public bool mReflectionState;
		public double mReflectionLimit;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public double mBumpMin;
		public double mBumpMax;
		public double mBumpValue;
		public bool mBumpState;
		public double mNormalMin;
		public double mNormalMax;
		public double mNormalValue;
		public bool mNormalState;
		public double mTransparencyMin;
		public double mTransparencyMax;
		public double mTransparencyValue;
		public bool mTransparencyValueState;
		public double mAmbientMin;
		public double mAmbientMax;
		public double mAmbientValue;
		public bool mAmbientState;
		public bool mProjectionState;
		public AStringArray mProjection;
		public int mProjectionIndex;
		public int mUVProjectionIndex;
		public bool mUVProjectionState;
		public double mReliefMin;
		public double mReliefMax;
		public double mReliefValue;
		public bool mReliefState;
		public int mEasyReflectionPopupIndex;
		public AStringArray mEasyReflectionPopup;
		public int mEasyShininessPopupIndex;
		public AStringArray mEasyShininessPopup;
		public int mEasyReliefPopupIndex;
		public AStringArray mEasyReliefPopup;
		public bool mEasyReliefPositif;
		public bool mEasyReliefState;
	}

	/// <summary>
	/// The native ExpertShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCExpertShaderData
	{
		public XCBaseShaderData Base;
		public byte mDiffuseColorRed;
		public byte mDiffuseColorGreen;
		public byte mDiffuseColorBlue;
		public bool mDiffuseColorState;
		public double mAmbientMin;
		public double mAmbientMax;
		public double mAmbientValue;
		public bool mAmbientState;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public bool mReflectionColorState;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public bool mTransparencyColorState;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public byte mNeonColorRed;
		public byte mNeonColorGreen;
		public byte mNeonColorBlue;
		public bool mNeonColorState;
		public double mNeonPowerMin;
		public double mNeonPowerMax;
		public double mNeonPowerSliderValue;
		public double mNeonPowerValue;
		public bool mNeonPowerState;
		public int mEasyShininessPopupIndex;
		public AStringArray mEasyShininessPopup;
	}

	/// <summary>
	/// The native FresnelWaterShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCFresnelWaterShaderData
	{
		public XCBaseShaderData Base;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public bool mReflectionState;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessValue;
		public double mShininessSliderValue;
		public bool mShininessState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public bool mTransparencyState;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public double mWaveSizeMin;
		public double mWaveSizeMax;
		public double mWaveSize;
		public bool mWaveSizeState;
		public double mFlatnessMin;
		public double mFlatnessMax;
		public double mFlatnessValue;
		public bool mFlatnessState;
		public bool mAnimBox;
		public bool mAnimState;
		public double mAnimMin;
		public double mAnimMax;
		public double mAnimValue;
		public AStringArray mEasyReflectionColorPopup;
		public int mEasyReflectionColorPopupIndex;
		public int mEasyReflectionColor;
		public AStringArray mEasyShininessPopup;
		public int mEasyShininessPopupIndex;
	}

	/// <summary>
	/// The native GlazingShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCGlazingShaderData
	{
		public XCBaseShaderData Base;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public bool mReflectionState;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessValue;
		public double mShininessSliderValue;
		public bool mShininessState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public bool mTransparencyState;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public double mDistorsionSize;
		public bool mDistortionSizeState;
		public bool mWindowPaneAutoDetection;
		public bool mWindowsPaneAutoDetectionState;
		public double mXYProportionMin;
		public double mXYProportionMax;
		public double mXYProportionValue;
		public bool mXYProportionState;
		public double mFlatnessMin;
		public double mFlatnessMax;
		public double mFlatnessValue;
		public bool mFlatnessState;
		public AStringArray mEasyReflectionColorPopup;
		public int mEasyReflectionColorPopupIndex;
		public int mEasyReflectionColor;
		public AStringArray mEasyShininessPopup;
		public int mEasyShininessPopupIndex;
	}

	/// <summary>
	/// The native GranulatedGlassShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCGranulatedGlassShaderData
	{
		public XCBaseShaderData Base;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public bool mTransparencyColorState;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public bool mReflectionColorState;
		public double mReflectionShininessMin;
		public double mReflectionShininessMax;
		public double mReflectionShininessSliderValue;
		public double mReflectionShininessValue;
		public bool mReflectionShininessSliderState;
		public double mRefractionShininessMin;
		public double mRefractionShininessMax;
		public double mRefractionShininessSliderValue;
		public double mRefractionShininessValue;
		public bool mRefractionShininessSliderState;
		public AStringArray mEasyReflectionColorPopup;
		public int mEasyReflectionColorPopupIndex;
		public int mEasyReflectionColor;
		public AStringArray mEasyRefractionShininessPopup;
		public int mEasyRefractionShininessPopupIndex;
		public bool mEasyRefractionShininessState;
	}

	/// <summary>
	/// The native GrassShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCGrassShaderData
	{
		public XCBaseShaderData Base;
		public double mColorTintMin;
		public double mColorTintMax;
		public double mColorTintValue;
		public bool mColorTintState;
		public byte mColorTintColorRed;
		public byte mColorTintColorGreen;
		public byte mColorTintColorBlue;
		public byte mGradientColor1Red;
		public byte mGradientColor1Green;
		public byte mGradientColor1Blue;
		public byte mGradientColor2Red;
		public byte mGradientColor2Green;
		public byte mGradientColor2Blue;
		public byte mGradientColor3Red;
		public byte mGradientColor3Green;
		public byte mGradientColor3Blue;
		public byte mGradientColor4Red;
		public byte mGradientColor4Green;
		public byte mGradientColor4Blue;
		public byte mGradientColor5Red;
		public byte mGradientColor5Green;
		public byte mGradientColor5Blue;
		public byte mGradientColor6Red;
		public byte mGradientColor6Green;
		public byte mGradientColor6Blue;
		public double mFallOffValue;
		public bool mFallOffState;
		public double mBladeLengthMin;
		public double mBladeLengthMax;
		public double mBladeLengthValue;
		public bool mBladeLengthState;
		public int mSeedValue;
		public bool mSeedState;
		public double mDensityFactorMin;
		public double mDensityFactorMax;
		public double mDensityFactorValue;
		public bool mDensityFactorState;
		public double mColorFactorMin;
		public double mColorFactorMax;
		public double mColorFactorValue;
		public bool mColorFactorState;
	}

	/// <summary>
	/// The native MatteShadowShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCMatteShadowShaderData
	{
		public XCBaseShaderData Base;
		public double mShadowTransparencyMin;
		public double mShadowTransparencyMax;
		public double mShadowTransparencyValue;
		public bool mShadowTransparencyState;
	}

	/// <summary>
	/// The native MaxwellShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCMaxwellShaderData
	{
		public XCBaseShaderData Base;
		public AString mShaderName;
		public byte mDiffuseColorRed;
		public byte mDiffuseColorGreen;
		public byte mDiffuseColorBlue;
		public bool mDiffuseState;
		public byte mReflexionColorRed;
		public byte mReflexionColorGreen;
		public byte mReflexionColorBlue;
		public bool mReflexionState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public bool mTransparencyState;
		public double mMetallicityMin;
		public double mMetallicityMax;
		public double mMetallicityValue;
		public double mMetallicitySliderValue;
		public bool mMetallicityState;
		public double mGlossyMin;
		public double mGlossyMax;
		public double mGlossyValue;
		public double mGlossySliderValue;
		public bool mGlossyState;
		public double mReflexionPercentMin;
		public double mReflexionPercentMax;
		public double mReflexionPercentValue;
		public double mReflexionPercentSliderValue;
		public bool mReflexionPercentState;
		public double mAttenuationDistanceValue;
		public bool mAttenuationDistanceState;
	}

	/// <summary>
	/// The native MultiTextureShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCMultiTextureShaderData
	{
		public XCBaseShaderData Base;
		public bool mUseColorMerging;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorMergingState;
		public double mRotation;
		public double mRotationDegree;
		public bool mRotationState;
		public double mSizeMin;
		public double mSizeMax;
		public double mSizeValue;
		public bool mSizeValueChanged;
		public double mSizeSliderValue;
		public bool mSizeState;
		public double mReflectionMin;
		public double mReflectionMax;
		public double mReflectionValue;
		public double mReflectionSliderValue;
		public bool mReflectionState;
		public double mReflectionLimit;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public double mBumpMin;
		public double mBumpMax;
		public double mBumpValue;
		public bool mBumpState;
		public double mNormalMin;
		public double mNormalMax;
		public double mNormalValue;
		public bool mNormalState;
		public double mThreshold1Value;
		public double mThreshold1Min;
		public double mThreshold1Max;
		public bool mThreshold1State;
		public double mThreshold2Value;
		public double mThreshold2Min;
		public double mThreshold2Max;
		public bool mThreshold2State;
		public double mRandomSeedValue;
		public double mRandomSeedMin;
		public double mRandomSeedMax;
		public double mScaleValue;
		public double mScaleMin;
		public double mScaleMax;
		public double mTransitionValue;
		public double mTransitionMin;
		public double mTransitionMax;
		public bool mTransitionState;
		public AStringArray mProjection;
		public int mProjectionIndex;
		public int mEasyReflectionPopupIndex;
		public AStringArray mEasyReflectionPopup;
		public int mEasyShininessPopupIndex;
		public AStringArray mEasyShininessPopup;
		public int mEasyReliefPopupIndex;
		public AStringArray mEasyReliefPopup;
		public bool mEasyReliefPositif;
		public bool mEasyReliefState;
	}

	/// <summary>
	/// The native NeonGlassShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCNeonGlassShaderData
	{
		public XCBaseShaderData Base;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorState;
		public double mLightingPowerMin;
		public double mLightingPowerMax;
		public double mLightingPowerValue;
		public double mLightingPowerSliderValue;
		public bool mLightingPowerState;
		public bool mTransparencyState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
		public double mReflectionSliderMin;
		public double mReflectionSliderMax;
		public double mReflectionSliderValue;
		public double mReflectionValue;
		public double mReflectionLimit;
		public bool mReflectionState;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public int mEasyReflectionPopupIndex;
		public AStringArray mEasyReflectionPopup;
		public int mEasyShininessPopupIndex;
		public AStringArray mEasyShininessPopup;
	}

	/// <summary>
	/// The native NeonLightShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCNeonLightShaderData
	{
		public XCBaseShaderData Base;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorState;
		public double mLightingPowerMin;
		public double mLightingPowerMax;
		public double mLightingPowerValue;
		public double mLightingPowerSliderValue;
		public bool mLightingPowerState;
	}

	/// <summary>
	/// The native TransparentFresnelShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCTransparentFresnelShaderData
	{
		public XCBaseShaderData Base;
		public byte mReflectionColorRed;
		public byte mReflectionColorGreen;
		public byte mReflectionColorBlue;
		public double mReflectionLimit;
		public bool mReflectionState;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessValue;
		public double mShininessSliderValue;
		public bool mShininessState;
		public byte mTransparencyColorRed;
		public byte mTransparencyColorGreen;
		public byte mTransparencyColorBlue;
		public bool mTransparencyState;
		public AStringArray mRefractionPopup;
		public int mRefractionIndex;
		public double mRefractionValue;
		public bool mRefractionState;
	}

	/// <summary>
	/// The native WangTilesShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCWangTilesShaderData
	{
		public XCBaseShaderData Base;
		public bool mUseColorMerging;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public bool mColorMergingState;
		public double mRotation;
		public double mRotationDegree;
		public bool mRotationState;
		public double mSizeMin;
		public double mSizeMax;
		public double mSizeValue;
		public bool mSizeValueChanged;
		public double mSizeSliderValue;
		public bool mSizeState;
		public double mReflectionMin;
		public double mReflectionMax;
		public double mReflectionSliderValue;
		public double mReflectionValue;
		public bool mReflectionState;
		public double mReflectionLimit;
		public double mShininessMin;
		public double mShininessMax;
		public double mShininessSliderValue;
		public double mShininessValue;
		public bool mShininessState;
		public double mBumpMin;
		public double mBumpMax;
		public double mBumpValue;
		public bool mBumpState;
		public double mNormalMin;
		public double mNormalMax;
		public double mNormalValue;
		public bool mNormalState;
		public double mTransparencyMin;
		public double mTransparencyMax;
		public double mTransparencyValue;
		public bool mTransparencyValueState;
		public double mAmbientMin;
		public double mAmbientMax;
		public double mAmbientValue;
		public bool mAmbientState;
		public bool mProjectionState;
		public AStringArray mProjection;
		public int mProjectionIndex;
		public double mRandomSeedValue;
		public double mRandomSeedMin;
		public double mRandomSeedMax;
		public int mEasyReflectionPopupIndex;
		public AStringArray mEasyReflectionPopup;
		public int mEasyShininessPopupIndex;
		public AStringArray mEasyShininessPopup;
		public int mEasyReliefPopupIndex;
		public AStringArray mEasyReliefPopup;
		public bool mEasyReliefPositif;
		public bool mEasyReliefState;
	}
}
