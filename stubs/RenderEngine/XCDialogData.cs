// Stands in for the render engine's data of the dialogs and of the camera: the XC*Data that the containers
// read and write through pointers. Each mirrors its managed Data class field for field; strings, lists
// and arrays are the stand-in's AString, AStringArray, AByteArray and ABoolArray.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The native AnimationParameterData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCAnimationParametersData
	{
		public AnimationParameterData.WEAnimationParametersType mType;
	}

	/// <summary>
	/// The native BackForegroundData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCBackForegroundData
	{
		public int mRenderingWidth;
		public int mRenderingHeight;
		public int mGradientColorARed;
		public int mGradientColorAGreen;
		public int mGradientColorABlue;
		public int mGradientColorBRed;
		public int mGradientColorBGreen;
		public int mGradientColorBBlue;
		public int mGradientColorCRed;
		public int mGradientColorCGreen;
		public int mGradientColorCBlue;
		public int mGradientColorDRed;
		public int mGradientColorDGreen;
		public int mGradientColorDBlue;
		public double mGradientHorizonRoll;
		public bool mBackgroundAdvancedMode;
		public AString mBackgroundUrl;
		public bool mBackgroundPositionState;
		public BackForegroundData.WESnapPosition mBackgroundPosition;
		public int mBackgroundWidth;
		public int mBackgroundHeight;
		public bool mBackgroundSizeKeepProportions;
		public int mBackgroundOriginalWidth;
		public int mBackgroundOriginalHeight;
		public bool mBackgroundOriginalSizeButtonState;
		public bool mBackgroundAdjustRenderingSizeButtonState;
		public double mBackgroundBrightnessMin;
		public double mBackgroundBrightnessMax;
		public double mBackgroundBrightnessValue;
		public double mBackgroundBrightnessSliderMin;
		public double mBackgroundBrightnessSliderMax;
		public double mBackgroundBrightnessSliderValue;
		public int mBackgroundHOffset;
		public int mBackgroundVOffset;
		public bool mForegroundSizeState;
		public AString mForegroundUrl;
		public AString mRealForegroundUrl;
		public bool mForegroundPositionState;
		public BackForegroundData.WESnapPosition mForegroundPosition;
		public int mForegroundWidth;
		public int mForegroundHeight;
		public bool mForegroundSizeKeepProportions;
		public int mForegroundOriginalWidth;
		public int mForegroundOriginalHeight;
		public bool mForegroundOriginalSizeButtonState;
		public int mForegroundBrightnessMin;
		public int mForegroundBrightnessMax;
		public int mForegroundBrightnessValue;
		public bool mForegroundAdjustRenderingSizeButtonState;
		public int mForegroundHOffset;
		public int mForegroundVOffset;
		public bool mUseHDRILighting;
		public bool mHDRILightingState;
		public int mHDRILightingMin;
		public int mHDRILightingMax;
		public int mHDRILightingValue;
		public BackForegroundData.WEBackgroundType mBackgroundType;
		public BackForegroundData.WEDialogType mDialogType;
	}

	/// <summary>
	/// The native BackgroundExifData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCBackgroundExifData
	{
		public bool mInitialized;
		public bool mValid;
		public int mYear;
		public int mMonth;
		public int mDay;
		public int mHours;
		public int mMinutes;
		public int mSeconds;
		public int mGMTOffset;
		public double mLongitude;
		public double mLatitude;
	}

	/// <summary>
	/// The native CloudData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCCloudData
	{
		public bool mCloudFlag;
		public bool mCloudsMaskSunFlag;
		public double mCloudsRandomValue;
		public double mCloudSizeMin;
		public double mCloudSizeMax;
		public double mCirrusSizeValue;
		public double mCirroCumulusSizeValue;
		public double mCumulusSizeValue;
		public double mStratusSizeValue;
		public AString mCirrus_Clouds;
		public AString mStratus_Clouds;
		public AString mCumulus_Clouds;
		public AString mCirroCumulus_Clouds;
		public double mPollutionMin;
		public double mPollutionMax;
		public double mPollutionValue;
		public bool mSkyMixFlag;
		public int mSkyMixColorRed;
		public int mSkyMixColorGreen;
		public int mSkyMixColorBlue;
	}

	/// <summary>
	/// The native CreateObjectData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCCreateObjectData
	{
		public CreateObjectData.WESelectionMode mCurrentMode;
		public AStringArray mLayerList;
		public int mLayerListIndex;
		public AStringArray mLightList;
		public int mLightListIndex;
		public Document.WEObjectType mObjectTypeListIndex;
		public AStringArray mObjectTypeList;
		public Document.WEObjectPlacement mObjectPlacement;
		public AString mCurrentName;
		public AString mFilePath;
		public bool mOkState;
		public bool mCancelState;
		public bool mIsInternalObject;
	}

	/// <summary>
	/// The native CreateShaderData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCCreateShaderDialogData
	{
		public bool mSaveState;
		public AString mShaderURL;
		public AString mShaderPath;
		public AString mShaderTextOne;
		public AString mShaderTextTwo;
		public AString mMainPreviewURL;
		public AByteArray mMainPreview;
		public bool mPreviewHasChanged;
		public AString mDiffusePreview;
		public AByteArray mMainDiffuse;
		public AString mBumpPreview;
		public AString mNormalPreview;
		public AString mReflectionPreview;
		public AString mShininessPreview;
		public AString mAlphaPreview;
		public AString mReliefPreview;
		public bool mMirrorVBox;
		public bool mMirrorHBox;
		public bool mFlipVBox;
		public bool mFlipHBox;
		public bool mUVMappingBox;
		public bool mUVMappingBoxState;
		public CreateShaderData.WEBumpType mBumpNormalRadioBox;
		public double mBumpSliderMin;
		public double mBumpSliderMax;
		public double mBumpSliderValue;
		public double mBumpMinEdit;
		public double mBumpMaxEdit;
		public double mBumpValueEdit;
		public double mNormalSliderMin;
		public double mNormalSliderMax;
		public double mNormalSliderValue;
		public double mNormalMinEdit;
		public double mNormalMaxEdit;
		public double mNormalValueEdit;
		public double mReflectionSliderMin;
		public double mReflectionSliderMax;
		public double mReflectionSliderValue;
		public double mReflectionMinEdit;
		public double mReflectionMaxEdit;
		public double mReflectionValueEdit;
		public double mSpecularSliderMin;
		public double mSpecularSliderMax;
		public double mSpecularSliderValue;
		public double mSpecularMinEdit;
		public double mSpecularMaxEdit;
		public double mSpecularValueEdit;
		public double mShininessSliderMin;
		public double mShininessSliderMax;
		public double mShininessSliderValue;
		public double mShininessMinEdit;
		public double mShininessMaxEdit;
		public double mShininessValueEdit;
		public double mMainWidthEdit;
		public double mDiffuseWidthEdit;
		public double mReflectionLimitEdit;
		public bool mAddFresnelEffect;
		public double mReliefSliderMin;
		public double mReliefSliderMax;
		public double mReliefSliderValue;
		public double mReliefMinEdit;
		public double mReliefMaxEdit;
		public double mReliefValueEdit;
		public bool mReliefState;
		public CreateShaderData.WECreateShaderAction mViewChangedWhat;
	}

	/// <summary>
	/// The native FilterData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCFilterData
	{
		public bool mDofFlag;
		public int mDofSliderMin;
		public int mDofSliderMax;
		public int mDofSliderValue;
		public bool mDofPickingFlag;
		public bool mDofState;
		public bool mSaturationFlag;
		public double mSaturationMin;
		public double mSaturationMax;
		public double mSaturationValue;
		public double mContrastMin;
		public double mContrastMax;
		public double mContrastValue;
		public double mBrightnessMin;
		public double mBrightnessMax;
		public double mBrightnessValue;
		public bool mMixColorFlag;
		public int mMixColorRed;
		public int mMixColorGreen;
		public int mMixColorBlue;
		public bool mImageSettingsState;
		public bool mExposureFlag;
		public double mExposureMin;
		public double mExposureMax;
		public double mExposureValue;
		public double mExposureSizeMin;
		public double mExposureSizeMax;
		public double mExposureSizeValue;
		public bool mExposureState;
		public bool mVignettingFlag;
		public double mVignettingMin;
		public double mVignettingMax;
		public double mVignettingValue;
		public bool mVignettingState;
		public bool mHatchingFlag;
		public double mHatchingLineMin;
		public double mHatchingLineMax;
		public double mHatchingLineValue;
		public double mHatchingTresholdMin;
		public double mHatchingTresholdMax;
		public double mHatchingTresholdValue;
		public double mHatchingTransparencyMin;
		public double mHatchingTransparencyMax;
		public double mHatchingTransparencyValue;
		public bool mHatchingState;
		public uint mLUTIndex;
		public double mLUTMin;
		public double mLUTMax;
		public double mLUTValue;
		public AString mLUTFilePath;
		public AString mLUTPreviewPath;
		public AString mTooltipLUTPath;
		public AStringArray mLUTPreviewPaths;
		public bool mLUTEnabled;
	}

	/// <summary>
	/// The native FogData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCFogData
	{
		public bool mFlag;
		public bool mFogPickingFlag;
		public byte mColorRed;
		public byte mColorGreen;
		public byte mColorBlue;
		public double mStartDistanceValue;
		public double mEndDistanceValue;
		public double mEndDistanceSliderValue;
		public double mEndDistanceSliderMin;
		public double mEndDistanceSliderMax;
		public double mAltitudeValue;
		public double mAltitudeSliderMin;
		public double mAltitudeSliderMax;
		public double mAltitudeSliderValue;
	}

	/// <summary>
	/// The native GrassFallOffPickingData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCGrassFallOffPickingData
	{
		public double mFallOffStartValue;
		public double mFallOffEndValue;
	}

	/// <summary>
	/// The native GroundData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCGroundData
	{
		public bool mShowInfiniteGround;
		public bool mGroundPickingState;
		public double mGroundAltitudeValue;
	}

	/// <summary>
	/// The native HeliodonAnimationData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCHeliodonAnimationData
	{
		public bool mWindBox;
		public double mWindPowerSliderMin;
		public double mWindPowerSliderMax;
		public double mWindPowerSliderValue;
		public double mWinDirectionDegree;
	}

	/// <summary>
	/// The native HeliodonData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCHeliodonData
	{
		public AStringArray mTownPopup;
		public int mTownPopupIndex;
		public bool mUndoable;
		public AString mName;
		public HeliodonData.HeliodonPlacement mLocationType;
		public double mPhiAngle;
		public double mPhiAngleDegree;
		public double mThetaAngle;
		public double mThetaAngleDegree;
		public int mDateSliderMin;
		public int mDateSliderMax;
		public int mDateSliderValue;
		public AString mDateAsString;
		public int mDateDay;
		public int mDateMonth;
		public int mDateYear;
		public int mSecondsFromGMT;
		public int mDayTimeMin;
		public int mDayTimeMax;
		public int mDayTimeValue;
		public AString mTimeAsString;
		public double mSunSaturationMin;
		public double mSunSaturationMax;
		public double mSunSaturationValue;
		public double mSunPowerMin;
		public double mSunPowerMax;
		public double mSunPowerValue;
		public double mSkySaturationMin;
		public double mSkySaturationMax;
		public double mSkySaturationValue;
		public double mSkyPowerMin;
		public double mSkyPowerMax;
		public double mSkyPowerValue;
		public bool mShadowFlag;
		public int mEasyCloudsSetupIndex;
		public AStringArray mEasyCloudsSetup;
		public int mEasySunBeamSetupIndex;
		public AStringArray mEasySunBeamSetup;
		public int mEasyLensflareSetupIndex;
		public AStringArray mEasyLensflareSetup;
		public bool mShowAnimationButton;
		public bool mCloudFlag;
		public bool mFogFlag;
		public bool mLensflareFlag;
		public HeliodonData.WELensFlareType mLensflareType;
		public double mLensflareSizeMin;
		public double mLensflareSizeMax;
		public double mLensflareSizeValue;
		public bool mGodRayFlag;
		public double mGodRayValue;
		public double mGodRayMax;
		public double mGodRayMin;
		public bool mHDRILightingOn;
	}

	/// <summary>
	/// The native InsertionData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCInsertionData
	{
		public InsertionData.WEInsertionSizeAxis mScaleDefinedBy;
		public bool mScaleDefinedByState;
		public bool mShow3DModelBox;
		public InsertionData.WEInsertionStep mStep;
		public bool mShowOkCancel;
		public bool mShowNextCancel;
		public AString mBackgroundUrl;
		public bool mBackgroundPositionState;
		public double mBackgroundBrightnessMin;
		public double mBackgroundBrightnessMax;
		public double mBackgroundBrightnessValue;
		public double mBackgroundBrightnessSliderMin;
		public double mBackgroundBrightnessSliderMax;
		public double mBackgroundBrightnessSliderValue;
		public XCBackgroundExifData mBackgroundExif;
	}

	/// <summary>
	/// The native KeyServerData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCKeyServerData
	{
		public uint mIPPart1;
		public uint mIPPart2;
		public uint mIPPart3;
		public uint mIPPart4;
		public uint mPort;
	}

	/// <summary>
	/// The native LaserData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLaserData
	{
		public double mDistanceToPlane;
		public bool mActiveFlag;
		public bool mEditEnableState;
		public bool mPickingPlaneState;
		public bool mPickingDistanceState;
	}

	/// <summary>
	/// The native WCLaserFlagData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLaserFlagData
	{
		public bool mActiveFlag;
	}

	/// <summary>
	/// The native LayerData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLayerData
	{
		public bool mUndoable;
		public bool mLayerInfoState;
		public bool mIsActiveState;
		public bool mVisibleForCurrentView;
		public bool mShowHideButtonState;
		public bool mDefaultForTypeState;
		public AString mShowHideButtonTitle;
		public AString mLayerName;
		public int mNumberOfInstances;
		public int mNumberOfTriangles;
		public bool mIsActive;
		public LayerData.WEDefaultForType mDefaultForType;
		public AStringArray mActivateViewPopup;
		public int mActivateViewPopupIndex;
		public bool mShowShadersButton;
		public bool mShowLightsButton;
	}

	/// <summary>
	/// The native LightCoordinatesData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLightCoordinatesDialogData
	{
		public bool mAltitudeState;
		public bool mLockCoordinates;
		public bool mLockerState;
		public AString mPositionLabel;
		public AString mTransitionLabel;
		public bool mPositionState;
		public double mPositionX;
		public double mPositionY;
		public double mPositionZ;
		public bool mTargetKindState;
		public bool mTargetCoordState;
		public double mTargetX;
		public double mTargetY;
		public double mTargetZ;
		public double mUIPositionZ;
		public bool mDrawLinkedLine;
		public bool mMultipleLightsSelected;
		public double mTranslationX;
		public double mTranslationY;
		public double mTranslationZ;
		public bool mTranslationState;
		public LightCoordinatesData.WETargetType mTargetType;
		public AStringArray mTargetPopup;
		public AStringArray mTargetPopupFirstItems;
		public uint mTargetTypeIndex;
		public int mTargetObjectListChangeCounter;
		public ABoolArray mUseUndefinedValue;
		public bool mPickingState;
		public float mAltitude;
	}

	/// <summary>
	/// The native LightData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLightData
	{
		public int mEasyLensFlareSizeSetupIndex;
		public AStringArray mEasyLensFlareSizeSetup;
		public int mEasyPowerSetupIndex;
		public AStringArray mEasyPowerSetup;
		public int mEasyColorSetupIndex;
		public AStringArray mEasyColorSetup;
		public int mEasyShadowsSetupIndex;
		public AStringArray mEasyShadowsSetup;
		public bool mUndoable;
		public AString mPositionLabel;
		public AString mTransitionLabel;
		public AString mName;
		public bool mNameState;
		public bool mOnOffState;
		public bool mOnOff;
		public bool mLightColorState;
		public byte mLightColorRed;
		public byte mLightColorGreen;
		public byte mLightColorBlue;
		public bool mPowerState;
		public double mPowerMin;
		public double mPowerMax;
		public double mPowerValue;
		public double mPowerSliderValue;
		public double mPowerSliderMin;
		public double mPowerSliderMax;
		public bool mShadowBoxState;
		public bool mShadowBox;
		public bool mShadowDensityState;
		public double mShadowDensityMin;
		public double mShadowDensityMax;
		public double mShadowDensityValue;
		public bool mSpotAngleState;
		public double mSpotAngleSlider;
		public double mSpotAngleSliderMin;
		public double mSpotAngleSliderMax;
		public double mSpotAngleValue;
		public bool mFallofState;
		public double mFallofMin;
		public double mFallofMax;
		public double mFallofValue;
		public bool mLensflareFlagState;
		public bool mLensflareFlag;
		public LightData.WELensFlareType mLensflareType;
		public bool mLensflareState;
		public double mLensflareSizeMin;
		public double mLensflareSizeMax;
		public double mLensflareSizeValue;
		public bool mPositionState;
		public double mPositionX;
		public double mPositionY;
		public double mPositionZ;
		public AStringArray mTargetPopup;
		public int mTargetPopupIndex;
		public LightData.WETargetType mTargetType;
		public bool mTargetState;
		public double mTargetX;
		public double mTargetY;
		public double mTargetZ;
		public bool mLockerState;
		public bool mLockCoordinates;
		public bool mNearFarDistanceState;
		public double mFarDistance;
		public double mNearDistance;
		public bool mLightConeFlag;
		public double mLightConeMin;
		public double mLightConeMax;
		public double mLightConeValue;
		public bool mLightConeState;
		public bool mLightConeBoxState;
		public bool mAIESConfigurationState;
		public uint mAIESIndex;
		public AString mIESName;
		public AString mIESPath;
		public AByteArray mAIESPreviewImage;
		public AStringArray mAIESPreviewImages;
		public int mTargetObjectListChangeCounter;
		public ABoolArray mUseUndefinedValue;
		public bool mMultipleLightsSelected;
	}

	/// <summary>
	/// The native LocationData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLocationData
	{
		public AStringArray mTownPopup;
		public int mTownPopupIndex;
		public bool mDeleteAvailable;
		public bool mEditFlag;
		public AString mTown;
		public AString mLongitude;
		public AString mLatitude;
		public AString mTimeZone;
		public bool mDaylightSaving;
		public double mNorthAngleUI;
		public double mWorldMapX;
		public double mWorldMapY;
	}

	/// <summary>
	/// The native ModelInfoDialogData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCModelInfoDialogData
	{
		public double mPositionX;
		public double mPositionY;
		public double mPositionZ;
		public double mRotationXRelative;
		public double mRotationYRelative;
		public double mRotationZRelative;
		public double mWidth;
		public double mDepth;
		public double mHeight;
		public bool mSizeState;
		public bool mSizeLinked;
		public bool mSizeLinkedState;
		public bool mModelOriginState;
		public ModelInfoDialogData.WEModelOrigin mModelOrigin;
		public AStringArray mModelOriginPopup;
		public uint mNbLayers;
		public uint mNbTriangles;
		public uint mNbTrianglesOfObjects;
		public uint mNbInstances;
		public uint mNbLightGroups;
		public uint mNbLights;
		public uint mNbHeliodons;
		public uint mNbProperties;
		public bool mEnableQuickAnchorPointSetUp;
	}

	/// <summary>
	/// The native WCPhysicalCameraData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPhysicalCameraData
	{
		public WCPhysicalCameraData.WEChangedWhat mViewChangedWhat;
		public bool mUsePhysicalCamera;
		public uint mISOValue;
		public uint mISOSliderValue;
		public uint mISOMin;
		public uint mISOMax;
		public uint mShutterSpeedValue;
		public uint mShutterSpeedSliderValue;
		public uint mShutterSpeedMin;
		public uint mShutterSpeedMax;
		public double mExposureValue;
		public double mExposureMin;
		public double mExposureMax;
	}

	/// <summary>
	/// The native PreferencesData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPreferencesData
	{
		public WEUnit mEditFieldUnits;
		public AStringArray mUnitsPopup;
		public AString mLocationTownName;
		public AStringArray mLocationPopup;
		public PreferencesData.WERenderPathConvention mDefaultPath;
		public AString mRenderToPath;
		public PreferencesData.WERenderNamingConvention mRenderName;
		public AString mFileType;
		public AStringArray mFileTypePopup;
		public bool mFocalInDegrees;
		public bool mUseManualCamera;
		public int mPreviewDisplayMode;
		public int mOpenGLDisplayMode;
		public AStringArray mOpenGLDisplayModes;
		public AString mMediaFolderPath;
		public AString mRALColorsPath;
		public bool mAutoSaveActive;
		public int mAutoSaveFrequency;
		public int mAutoSaveNbrFile;
		public bool mAutoSaveUseDocumentFolder;
		public AString mAutoSavePath;
		public AStringArray mAutoSaveFrequencies;
		public AStringArray mAutoSaveNbrFiles;
		public bool mCollectorActive;
		public bool mEnableHardwareAcceleration;
		public AString mMelravanID_Username;
		public AString mMelravanID_Password;
		public double mInfiniteGroundDefaultHeight;
		public int mListDefaultOrder;
		public AStringArray mListDefaultOrderMenu;
		public int mInterfaceMode;
		public AStringArray mAvailableInterfaceModes;
	}

	/// <summary>
	/// The native ReaffectMaterialData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCReaffectMaterialData
	{
		public bool mMaterialNameState;
		public bool mOKState;
		public bool mCancelState;
		public bool mCancelSelectionState;
		public bool mMaterialPopupState;
		public bool mDuplicateOrNotState;
		public AString mNewMaterialName;
		public bool mDuplicateMaterial;
		public ReaffectMaterialData.WESelectionMode mSelectionMode;
		public AStringArray mMaterialList;
		public int mMaterialListIndex;
	}

	/// <summary>
	/// The native RenderParamData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCRenderParameter
	{
		public AStringArray mRendererIdentifierPopup;
		public int mRendererIdentifierPopupIndex;
		public AStringArray mPredefinedDimensions;
		public int mPredefinedDimensionIndex;
		public int mHeight;
		public int mWidth;
		public bool mHWLinked;
		public bool mHWLinkedState;
		public AStringArray mEasyRenderingSizes;
		public int mEasyRenderingSizeIndex;
		public bool mIsEasyLanscapeOrientation;
		public bool mAntialiasFlag;
		public AStringArray mAntialiasPopup;
		public int mAntialiasPopupIndex;
		public bool mAntialiasPopupState;
		public bool mUsePhysicalCamera;
		public uint mISOValue;
		public uint mISOSliderValue;
		public uint mISOMin;
		public uint mISOMax;
		public uint mShutterSpeedValue;
		public uint mShutterSpeedSliderValue;
		public uint mShutterSpeedMin;
		public uint mShutterSpeedMax;
		public int mNBImages;
		public int mStartFrame;
		public int mEndFrame;
		public bool mRenderAllFrames;
		public int mDPI;
		public AString mPrintingSize;
		public double mPrintingSizeWidth;
		public double mPrintingSizeHeight;
		public AStringArray mScaleCombo;
		public int mScaleValue;
		public AStringArray mPanoRenderedImageSize;
		public int mPanoRenderedImageSizeIndex;
		public RenderParamData.WEDialogType mDialogType;
		public AStringArray mEasyShadowsSetupPopup;
		public int mEasyShadowsSetupPopupIndex;
		public bool mUseAmbientOcclusion;
		public bool mAmbientOcclusionState;
		public uint mAmbientOcclusionSize;
		public uint mAmbientOcclusionSizeMin;
		public uint mAmbientOcclusionSizeMax;
		public bool mAmbientOcclusionSizeState;
		public double mAmbientOcclusionIntensity;
		public double mAmbientOcclusionIntensityMin;
		public double mAmbientOcclusionIntensityMax;
		public bool mAmbientOcclusionIntensityState;
		public bool mUsePhysicalSky;
		public bool mUseWhiteBalance;
		public bool mUseWhiteBalanceState;
		public bool mAutoWhiteBalanceIsHighlighted;
		public bool mPickWhiteBalanceIsHighlighted;
		public byte mWhiteBalanceColorRed;
		public byte mWhiteBalanceColorGreen;
		public byte mWhiteBalanceColorBlue;
		public double mExposureValue;
		public double mExposureMin;
		public double mExposureMax;
		public bool mExposureState;
		public AStringArray mAmbiancePopup;
		public int mAmbiancePopupIndex;
		public AStringArray mSettingsPopup;
		public int mSettingsPopupIndex;
		public uint mAccuracy;
		public uint mAccuracyMax;
		public uint mAccuracyMin;
		public uint mHemisphereSampling;
		public uint mHemisphereSamplingMax;
		public uint mHemisphereSamplingMin;
		public uint mInterpolation;
		public uint mInterpolationMax;
		public uint mInterpolationMin;
		public uint mLightsSampling;
		public uint mLightsSamplingMax;
		public uint mLightsSamplingMin;
		public uint mMaterialsSampling;
		public uint mMaterialsSamplingMax;
		public uint mMaterialsSamplingMin;
		public AStringArray mPortalSetupPopup;
		public int mPortalSetupPopupIndex;
		public bool mPortalSetupPopupState;
		public AStringArray mDenoiserSetupPopup;
		public int mDenoiserSetupPopupIndex;
		public bool mUseDenoiser;
		public uint mDenoiserSize;
		public uint mDenoiserSizeMin;
		public uint mDenoiserSizeMax;
		public double mDenoiserIntensity;
		public double mDenoiserIntensityMin;
		public double mDenoiserIntensityMax;
		public bool mDenoiserState;
		public bool mDenoiserSizeState;
		public bool mDenoiserIntensityState;
		public bool mUploadToTwinlinker;
		public AStringArray mFastQualityRatioPopup;
		public int mFastQualityRatioPopupIndex;
		public bool mUseExtraGIAccuracy;
	}

	/// <summary>
	/// The native TestData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCTestData
	{
		public AString mConfigName;
		public double mSliderValue1;
		public double mSliderValue2;
		public double mSliderValue3;
		public double mSliderValue4;
		public double mSliderValue5;
		public double mSliderValue6;
		public double mSliderValue7;
		public double mSliderValue8;
		public double mSliderValue9;
		public double mSliderValue10;
		public double mSliderValue11;
		public double mSliderValue12;
		public double mSliderMin1;
		public double mSliderMax1;
		public double mSliderMin2;
		public double mSliderMax2;
		public double mSliderMin3;
		public double mSliderMax3;
		public double mSliderMin4;
		public double mSliderMax4;
		public double mSliderMin5;
		public double mSliderMax5;
		public double mSliderMin6;
		public double mSliderMax6;
		public double mSliderMin7;
		public double mSliderMax7;
		public double mSliderMin8;
		public double mSliderMax8;
		public double mSliderMin9;
		public double mSliderMax9;
		public double mSliderMin10;
		public double mSliderMax10;
		public double mSliderMin11;
		public double mSliderMax11;
		public double mSliderMin12;
		public double mSliderMax12;
		public bool mCheckBoxValue1;
		public bool mCheckBoxValue2;
		public bool mCheckBoxValue3;
		public bool mCheckBoxValue4;
		public AString mTextFieldStringValue1;
		public AString mTextFieldStringValue2;
		public AString mTextFieldStringValue3;
		public AString mTextFieldStringValue4;
		public byte mColor1Red;
		public byte mColor1Green;
		public byte mColor1Blue;
		public byte mColor2Red;
		public byte mColor2Green;
		public byte mColor2Blue;
		public byte mColor3Red;
		public byte mColor3Green;
		public byte mColor3Blue;
		public byte mColor4Red;
		public byte mColor4Green;
		public byte mColor4Blue;
	}

	/// <summary>
	/// The native TMDimensionData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCTextureMappingData
	{
		public bool mSizeState;
		public double mWidth;
		public double mHeight;
		public bool mWidthHeightLinked;
		public double mScaleMin;
		public double mScaleMax;
		public double mScaleValue;
		public bool mScaleSliderState;
		public bool mAutoAdjustState;
		public bool mHRepeat;
		public bool mVRepeat;
		public bool mRepeatState;
		public bool mXMirror;
		public bool mYMirror;
		public bool mXMirrorState;
		public bool mYMirrorState;
		public bool mHFlip;
		public bool mVFlip;
		public bool mFlipState;
		public double mHSpacing;
		public double mVSpacing;
		public bool mSpacingLinked;
		public bool mSpacingState;
	}

	/// <summary>
	/// The native ToneSettingsData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCToneSettingsData
	{
		public double mLightTonesMin;
		public double mLightTonesMax;
		public double mLightTonesValue;
		public double mDarkTonesMin;
		public double mDarkTonesMax;
		public double mDarkTonesValue;
	}

	/// <summary>
	/// The native ViewCoordinateData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCViewCoordinatesDialogData
	{
		public bool mCoordinatesState;
		public bool mLockCoordinates;
		public bool mLockerState;
		public double mPositionX;
		public double mPositionY;
		public double mPositionUIZ;
		public bool mUseOnPathTargetValues;
		public bool mShowTargetValues;
		public bool mShowTargetMenu;
		public bool mShowTargetLabel;
		public AStringArray mTargetPopupFirstItems;
		public AStringArray mTargetPopup;
		public uint mTargetTypeIndex;
		public double mTargetX;
		public double mTargetY;
		public double mTargetZ;
		public AString mTargetXLabel;
		public AString mTargetYLabel;
		public AString mTargetZLabel;
		public double mTargetAngleH;
		public double mTargetAngleV;
		public double mTargetDistance;
		public bool mPickingState;
		public float mAltitude;
	}
}
