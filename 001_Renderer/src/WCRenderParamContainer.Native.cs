/*
 * Moves render parameters between a native XCRenderParameter block and the managed Data. ToManaged
 * copies every field, including slider limits, control states and popup text, and keeps the
 * block's address in DataBase. ValidateChange uses the WEChangedWhat code to choose what Data
 * sends back: eChangedAll sends every user-settable value, each other listed code sends the one to
 * three fields it covers, and an unlisted code sends nothing. The same code then goes to the
 * native inspector, whose answer is the result; with DataBase null, nothing is written and false
 * is returned.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCRenderParamContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCRenderParameter* Source)
		{
			// Kept so that ValidateChange can write back into this same block; the managed copy
			// below reflects this moment and is not refreshed unless ToManaged runs again.
			DataBase = Source;
			// Popup contents arrive as text through Get, while the chosen entry travels separately
			// as an index; only the indices are ever written back.
			Data.mRendererIdentifierPopup = Source->mRendererIdentifierPopup.Get();
			Data.mRendererIdentifierPopupIndex = Source->mRendererIdentifierPopupIndex;
			Data.mPredefinedDimensions = Source->mPredefinedDimensions.Get();
			Data.mPredefinedDimensionIndex = Source->mPredefinedDimensionIndex;
			// Height and width are copied as separate values; ValidateChange can later return
			// either one alone (eChangedHeight, eChangedWidth) or both at once (eChangedSize).
			Data.mHeight = Source->mHeight;
			Data.mWidth = Source->mWidth;
			Data.mHWLinked = Source->mHWLinked;
			// Fields ending in State are read here only; no case in ValidateChange writes a State
			// field back.
			Data.mHWLinkedState = Source->mHWLinkedState;
			Data.mEasyRenderingSizes = Source->mEasyRenderingSizes.Get();
			Data.mEasyRenderingSizeIndex = Source->mEasyRenderingSizeIndex;
			Data.mIsEasyLanscapeOrientation = Source->mIsEasyLanscapeOrientation;
			Data.mAntialiasFlag = Source->mAntialiasFlag;
			Data.mAntialiasPopup = Source->mAntialiasPopup.Get();
			Data.mAntialiasPopupIndex = Source->mAntialiasPopupIndex;
			Data.mAntialiasPopupState = Source->mAntialiasPopupState;
			Data.mUsePhysicalCamera = Source->mUsePhysicalCamera;
			// ISO, like shutter speed, keeps a typed value and a slider value apart, plus Min and
			// Max limits; the limits come from the native side and are never written back.
			Data.mISOValue = Source->mISOValue;
			Data.mISOSliderValue = Source->mISOSliderValue;
			Data.mISOMin = Source->mISOMin;
			Data.mISOMax = Source->mISOMax;
			Data.mShutterSpeedValue = Source->mShutterSpeedValue;
			Data.mShutterSpeedSliderValue = Source->mShutterSpeedSliderValue;
			Data.mShutterSpeedMin = Source->mShutterSpeedMin;
			Data.mShutterSpeedMax = Source->mShutterSpeedMax;
			// mStartFrame, mEndFrame and mRenderAllFrames each have their own change code in
			// ValidateChange.
			Data.mNBImages = Source->mNBImages;
			Data.mStartFrame = Source->mStartFrame;
			Data.mEndFrame = Source->mEndFrame;
			Data.mRenderAllFrames = Source->mRenderAllFrames;
			Data.mDPI = Source->mDPI;
			// mPrintingSize is text copied through Get; it is written back, through Set, only
			// under eChangedAll.
			Data.mPrintingSize = Source->mPrintingSize.Get();
			Data.mPrintingSizeWidth = Source->mPrintingSizeWidth;
			Data.mPrintingSizeHeight = Source->mPrintingSizeHeight;
			Data.mScaleCombo = Source->mScaleCombo.Get();
			Data.mScaleValue = Source->mScaleValue;
			Data.mPanoRenderedImageSize = Source->mPanoRenderedImageSize.Get();
			Data.mPanoRenderedImageSizeIndex = Source->mPanoRenderedImageSizeIndex;
			// mDialogType is likewise returned only with eChangedAll; no single-field code covers
			// it.
			Data.mDialogType = Source->mDialogType;
			Data.mEasyShadowsSetupPopup = Source->mEasyShadowsSetupPopup.Get();
			Data.mEasyShadowsSetupPopupIndex = Source->mEasyShadowsSetupPopupIndex;
			Data.mUseAmbientOcclusion = Source->mUseAmbientOcclusion;
			Data.mAmbientOcclusionState = Source->mAmbientOcclusionState;
			// Ambient occlusion size and intensity each carry one value and a Min/Max pair; unlike
			// ISO, the typed value and the slider share this single field.
			Data.mAmbientOcclusionSize = Source->mAmbientOcclusionSize;
			Data.mAmbientOcclusionSizeMin = Source->mAmbientOcclusionSizeMin;
			Data.mAmbientOcclusionSizeMax = Source->mAmbientOcclusionSizeMax;
			Data.mAmbientOcclusionSizeState = Source->mAmbientOcclusionSizeState;
			Data.mAmbientOcclusionIntensity = Source->mAmbientOcclusionIntensity;
			Data.mAmbientOcclusionIntensityMin = Source->mAmbientOcclusionIntensityMin;
			Data.mAmbientOcclusionIntensityMax = Source->mAmbientOcclusionIntensityMax;
			Data.mAmbientOcclusionIntensityState = Source->mAmbientOcclusionIntensityState;
			Data.mUsePhysicalSky = Source->mUsePhysicalSky;
			Data.mUseWhiteBalance = Source->mUseWhiteBalance;
			Data.mUseWhiteBalanceState = Source->mUseWhiteBalanceState;
			Data.mAutoWhiteBalanceIsHighlighted = Source->mAutoWhiteBalanceIsHighlighted;
			Data.mPickWhiteBalanceIsHighlighted = Source->mPickWhiteBalanceIsHighlighted;
			// The three white balance channels are read separately but are always written back
			// together under eChangedWhiteBalanceColor.
			Data.mWhiteBalanceColorRed = Source->mWhiteBalanceColorRed;
			Data.mWhiteBalanceColorGreen = Source->mWhiteBalanceColorGreen;
			Data.mWhiteBalanceColorBlue = Source->mWhiteBalanceColorBlue;
			// Exposure has a single value field with limits; both exposure change codes write this
			// same field.
			Data.mExposureValue = Source->mExposureValue;
			Data.mExposureMin = Source->mExposureMin;
			Data.mExposureMax = Source->mExposureMax;
			Data.mExposureState = Source->mExposureState;
			Data.mAmbiancePopup = Source->mAmbiancePopup.Get();
			Data.mAmbiancePopupIndex = Source->mAmbiancePopupIndex;
			Data.mSettingsPopup = Source->mSettingsPopup.Get();
			Data.mSettingsPopupIndex = Source->mSettingsPopupIndex;
			// The five sampling settings from here on follow one pattern: a value with Max and Min
			// limits, of which only the value is ever written back.
			Data.mAccuracy = Source->mAccuracy;
			Data.mAccuracyMax = Source->mAccuracyMax;
			Data.mAccuracyMin = Source->mAccuracyMin;
			Data.mHemisphereSampling = Source->mHemisphereSampling;
			Data.mHemisphereSamplingMax = Source->mHemisphereSamplingMax;
			Data.mHemisphereSamplingMin = Source->mHemisphereSamplingMin;
			Data.mInterpolation = Source->mInterpolation;
			Data.mInterpolationMax = Source->mInterpolationMax;
			Data.mInterpolationMin = Source->mInterpolationMin;
			Data.mLightsSampling = Source->mLightsSampling;
			Data.mLightsSamplingMax = Source->mLightsSamplingMax;
			Data.mLightsSamplingMin = Source->mLightsSamplingMin;
			Data.mMaterialsSampling = Source->mMaterialsSampling;
			Data.mMaterialsSamplingMax = Source->mMaterialsSamplingMax;
			Data.mMaterialsSamplingMin = Source->mMaterialsSamplingMin;
			// Portal and denoiser setup popups return only their index, through
			// eChangedPortalSetup and eChangedEasyDenoiserSetup.
			Data.mPortalSetupPopup = Source->mPortalSetupPopup.Get();
			Data.mPortalSetupPopupIndex = Source->mPortalSetupPopupIndex;
			Data.mPortalSetupPopupState = Source->mPortalSetupPopupState;
			Data.mDenoiserSetupPopup = Source->mDenoiserSetupPopup.Get();
			Data.mDenoiserSetupPopupIndex = Source->mDenoiserSetupPopupIndex;
			Data.mUseDenoiser = Source->mUseDenoiser;
			// Denoiser size and intensity follow the ambient occlusion pattern: one value field
			// each, with limits that are read but never returned.
			Data.mDenoiserSize = Source->mDenoiserSize;
			Data.mDenoiserSizeMin = Source->mDenoiserSizeMin;
			Data.mDenoiserSizeMax = Source->mDenoiserSizeMax;
			Data.mDenoiserIntensity = Source->mDenoiserIntensity;
			Data.mDenoiserIntensityMin = Source->mDenoiserIntensityMin;
			Data.mDenoiserIntensityMax = Source->mDenoiserIntensityMax;
			Data.mDenoiserState = Source->mDenoiserState;
			Data.mDenoiserSizeState = Source->mDenoiserSizeState;
			Data.mDenoiserIntensityState = Source->mDenoiserIntensityState;
			Data.mUploadToTwinlinker = Source->mUploadToTwinlinker;
			Data.mFastQualityRatioPopup = Source->mFastQualityRatioPopup.Get();
			Data.mFastQualityRatioPopupIndex = Source->mFastQualityRatioPopupIndex;
			// Data is updated field by field rather than replaced, so any field not copied here
			// keeps its previous managed value.
			Data.mUseExtraGIAccuracy = Source->mUseExtraGIAccuracy;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(RenderParamData.WEChangedWhat Action)
		{
			// Without a block from ToManaged there is nowhere to write, so the method reports
			// false and the native inspector is not called at all.
			if (DataBase == null) { return false; }
			// Each case copies only the fields its code names, and every other native value keeps
			// what it held; for example, eChangedDPI with Data.mDPI at 300 writes 300 and touches
			// nothing else.
			switch (Action)
			{
				// Writes every user-settable value in one pass but leaves limits, State fields and
				// popup lists exactly as the native side has them.
				case RenderParamData.WEChangedWhat.eChangedAll:
					DataBase->mRendererIdentifierPopupIndex = Data.mRendererIdentifierPopupIndex;
					DataBase->mPredefinedDimensionIndex = Data.mPredefinedDimensionIndex;
					DataBase->mHeight = Data.mHeight;
					DataBase->mWidth = Data.mWidth;
					DataBase->mHWLinked = Data.mHWLinked;
					DataBase->mEasyRenderingSizeIndex = Data.mEasyRenderingSizeIndex;
					DataBase->mIsEasyLanscapeOrientation = Data.mIsEasyLanscapeOrientation;
					DataBase->mAntialiasFlag = Data.mAntialiasFlag;
					DataBase->mAntialiasPopupIndex = Data.mAntialiasPopupIndex;
					DataBase->mUsePhysicalCamera = Data.mUsePhysicalCamera;
					DataBase->mISOValue = Data.mISOValue;
					DataBase->mISOSliderValue = Data.mISOSliderValue;
					DataBase->mShutterSpeedValue = Data.mShutterSpeedValue;
					DataBase->mShutterSpeedSliderValue = Data.mShutterSpeedSliderValue;
					DataBase->mNBImages = Data.mNBImages;
					DataBase->mStartFrame = Data.mStartFrame;
					DataBase->mEndFrame = Data.mEndFrame;
					DataBase->mRenderAllFrames = Data.mRenderAllFrames;
					DataBase->mDPI = Data.mDPI;
					// The only text written back; Set stores the managed string into the native
					// string field.
					DataBase->mPrintingSize.Set(Data.mPrintingSize);
					DataBase->mPrintingSizeWidth = Data.mPrintingSizeWidth;
					DataBase->mPrintingSizeHeight = Data.mPrintingSizeHeight;
					DataBase->mScaleValue = Data.mScaleValue;
					DataBase->mPanoRenderedImageSizeIndex = Data.mPanoRenderedImageSizeIndex;
					DataBase->mDialogType = Data.mDialogType;
					DataBase->mEasyShadowsSetupPopupIndex = Data.mEasyShadowsSetupPopupIndex;
					DataBase->mUseAmbientOcclusion = Data.mUseAmbientOcclusion;
					DataBase->mAmbientOcclusionSize = Data.mAmbientOcclusionSize;
					DataBase->mAmbientOcclusionIntensity = Data.mAmbientOcclusionIntensity;
					DataBase->mUsePhysicalSky = Data.mUsePhysicalSky;
					DataBase->mUseWhiteBalance = Data.mUseWhiteBalance;
					DataBase->mAutoWhiteBalanceIsHighlighted = Data.mAutoWhiteBalanceIsHighlighted;
					DataBase->mPickWhiteBalanceIsHighlighted = Data.mPickWhiteBalanceIsHighlighted;
					DataBase->mWhiteBalanceColorRed = Data.mWhiteBalanceColorRed;
					DataBase->mWhiteBalanceColorGreen = Data.mWhiteBalanceColorGreen;
					DataBase->mWhiteBalanceColorBlue = Data.mWhiteBalanceColorBlue;
					DataBase->mExposureValue = Data.mExposureValue;
					DataBase->mAmbiancePopupIndex = Data.mAmbiancePopupIndex;
					DataBase->mSettingsPopupIndex = Data.mSettingsPopupIndex;
					DataBase->mAccuracy = Data.mAccuracy;
					DataBase->mHemisphereSampling = Data.mHemisphereSampling;
					DataBase->mInterpolation = Data.mInterpolation;
					DataBase->mLightsSampling = Data.mLightsSampling;
					DataBase->mMaterialsSampling = Data.mMaterialsSampling;
					DataBase->mPortalSetupPopupIndex = Data.mPortalSetupPopupIndex;
					DataBase->mDenoiserSetupPopupIndex = Data.mDenoiserSetupPopupIndex;
					DataBase->mUseDenoiser = Data.mUseDenoiser;
					DataBase->mDenoiserSize = Data.mDenoiserSize;
					DataBase->mDenoiserIntensity = Data.mDenoiserIntensity;
					DataBase->mUploadToTwinlinker = Data.mUploadToTwinlinker;
					DataBase->mFastQualityRatioPopupIndex = Data.mFastQualityRatioPopupIndex;
					DataBase->mUseExtraGIAccuracy = Data.mUseExtraGIAccuracy;
					break;
				// Only the index of the chosen predefined dimension goes back; this case does not
				// copy mWidth or mHeight.
				case RenderParamData.WEChangedWhat.eChangedPredefinedDimensions:
					DataBase->mPredefinedDimensionIndex = Data.mPredefinedDimensionIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedWidth:
					DataBase->mWidth = Data.mWidth;
					break;
				case RenderParamData.WEChangedWhat.eChangedHeight:
					DataBase->mHeight = Data.mHeight;
					break;
				// Only the flag itself is written; mWidth and mHeight stay as the native block
				// holds them.
				case RenderParamData.WEChangedWhat.eChangedHWLinked:
					DataBase->mHWLinked = Data.mHWLinked;
					break;
				case RenderParamData.WEChangedWhat.eChangedAntialiasFlag:
					DataBase->mAntialiasFlag = Data.mAntialiasFlag;
					break;
				case RenderParamData.WEChangedWhat.eChangedAntialiasPopup:
					DataBase->mAntialiasPopupIndex = Data.mAntialiasPopupIndex;
					break;
				// Start and end frames are written by separate codes, so changing one leaves the
				// other as the native block holds it.
				case RenderParamData.WEChangedWhat.eChangedStartFrame:
					DataBase->mStartFrame = Data.mStartFrame;
					break;
				case RenderParamData.WEChangedWhat.eChangedEndFrame:
					DataBase->mEndFrame = Data.mEndFrame;
					break;
				case RenderParamData.WEChangedWhat.eChangedRenderAllFrames:
					DataBase->mRenderAllFrames = Data.mRenderAllFrames;
					break;
				case RenderParamData.WEChangedWhat.eChangedDPI:
					DataBase->mDPI = Data.mDPI;
					break;
				// Printing width and height have separate codes and no combined one, unlike mWidth
				// and mHeight.
				case RenderParamData.WEChangedWhat.eChangedPrintingSizeWidth:
					DataBase->mPrintingSizeWidth = Data.mPrintingSizeWidth;
					break;
				case RenderParamData.WEChangedWhat.eChangedPrintingSizeHeight:
					DataBase->mPrintingSizeHeight = Data.mPrintingSizeHeight;
					break;
				case RenderParamData.WEChangedWhat.eChangedScaleValue:
					DataBase->mScaleValue = Data.mScaleValue;
					break;
				case RenderParamData.WEChangedWhat.eChangedPanoRenderedImageSize:
					DataBase->mPanoRenderedImageSizeIndex = Data.mPanoRenderedImageSizeIndex;
					break;
				// Writes both dimensions in one call: with Data at 1920 by 1080 the block gets
				// 1920 and 1080, whereas eChangedWidth alone would write 1920 and leave the native
				// height unchanged.
				case RenderParamData.WEChangedWhat.eChangedSize:
					DataBase->mWidth = Data.mWidth;
					DataBase->mHeight = Data.mHeight;
					break;
				case RenderParamData.WEChangedWhat.eChangedUsePhysicalCamera:
					DataBase->mUsePhysicalCamera = Data.mUsePhysicalCamera;
					break;
				// ISO value and ISO slider are separate fields, so each code writes only its own;
				// a slider change does not copy mISOValue.
				case RenderParamData.WEChangedWhat.eChangedISOValue:
					DataBase->mISOValue = Data.mISOValue;
					break;
				case RenderParamData.WEChangedWhat.eChangedISOSliderValue:
					DataBase->mISOSliderValue = Data.mISOSliderValue;
					break;
				case RenderParamData.WEChangedWhat.eChangedShutterSpeedValue:
					DataBase->mShutterSpeedValue = Data.mShutterSpeedValue;
					break;
				case RenderParamData.WEChangedWhat.eChangedShutterSpeedSliderValue:
					DataBase->mShutterSpeedSliderValue = Data.mShutterSpeedSliderValue;
					break;
				case RenderParamData.WEChangedWhat.eChangedRenderer:
					DataBase->mRendererIdentifierPopupIndex = Data.mRendererIdentifierPopupIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedUseAmbientOcclusion:
					DataBase->mUseAmbientOcclusion = Data.mUseAmbientOcclusion;
					break;
				// The Value and Slider codes for ambient occlusion size copy the same field, so
				// the native side can tell a typed entry from a slider change only by the code
				// passed at the end.
				case RenderParamData.WEChangedWhat.eChangedAmbientOcclusionSizeValue:
					DataBase->mAmbientOcclusionSize = Data.mAmbientOcclusionSize;
					break;
				case RenderParamData.WEChangedWhat.eChangedAmbientOcclusionSizeSlider:
					DataBase->mAmbientOcclusionSize = Data.mAmbientOcclusionSize;
					break;
				case RenderParamData.WEChangedWhat.eChangedAmbientOcclusionIntensityValue:
					DataBase->mAmbientOcclusionIntensity = Data.mAmbientOcclusionIntensity;
					break;
				case RenderParamData.WEChangedWhat.eChangedAmbientOcclusionIntensitySlider:
					DataBase->mAmbientOcclusionIntensity = Data.mAmbientOcclusionIntensity;
					break;
				case RenderParamData.WEChangedWhat.eChangedUsePhysicalSky:
					DataBase->mUsePhysicalSky = Data.mUsePhysicalSky;
					break;
				case RenderParamData.WEChangedWhat.eChangedUseWhiteBalance:
					DataBase->mUseWhiteBalance = Data.mUseWhiteBalance;
					break;
				// All three channels go back together, so a change to one channel also rewrites
				// the other two with Data's current values.
				case RenderParamData.WEChangedWhat.eChangedWhiteBalanceColor:
					DataBase->mWhiteBalanceColorRed = Data.mWhiteBalanceColorRed;
					DataBase->mWhiteBalanceColorGreen = Data.mWhiteBalanceColorGreen;
					DataBase->mWhiteBalanceColorBlue = Data.mWhiteBalanceColorBlue;
					break;
				// Exposure value and slider likewise share mExposureValue.
				case RenderParamData.WEChangedWhat.eChangedToneMappingExposureValue:
					DataBase->mExposureValue = Data.mExposureValue;
					break;
				case RenderParamData.WEChangedWhat.eChangedToneMappingExposureSlider:
					DataBase->mExposureValue = Data.mExposureValue;
					break;
				// The ambiance, settings and fast quality ratio popups each return only their
				// index and leave the popup text unchanged on the native side.
				case RenderParamData.WEChangedWhat.eChangedAmbianceValue:
					DataBase->mAmbiancePopupIndex = Data.mAmbiancePopupIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedSettingsValue:
					DataBase->mSettingsPopupIndex = Data.mSettingsPopupIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedFastQualityRatio:
					DataBase->mFastQualityRatioPopupIndex = Data.mFastQualityRatioPopupIndex;
					break;
				// Each of the five sampling settings has a Value code and a Slider code that write
				// the same field, as with ambient occlusion.
				case RenderParamData.WEChangedWhat.eChangedAccuracyValue:
					DataBase->mAccuracy = Data.mAccuracy;
					break;
				case RenderParamData.WEChangedWhat.eChangedAccuracySlider:
					DataBase->mAccuracy = Data.mAccuracy;
					break;
				case RenderParamData.WEChangedWhat.eChangedHemisphereSamplingValue:
					DataBase->mHemisphereSampling = Data.mHemisphereSampling;
					break;
				case RenderParamData.WEChangedWhat.eChangedHemisphereSamplingSlider:
					DataBase->mHemisphereSampling = Data.mHemisphereSampling;
					break;
				case RenderParamData.WEChangedWhat.eChangedInterpolationValue:
					DataBase->mInterpolation = Data.mInterpolation;
					break;
				case RenderParamData.WEChangedWhat.eChangedInterpolationSlider:
					DataBase->mInterpolation = Data.mInterpolation;
					break;
				case RenderParamData.WEChangedWhat.eChangedLightsSamplingValue:
					DataBase->mLightsSampling = Data.mLightsSampling;
					break;
				case RenderParamData.WEChangedWhat.eChangedLightsSamplingSlider:
					DataBase->mLightsSampling = Data.mLightsSampling;
					break;
				case RenderParamData.WEChangedWhat.eChangedMaterialsSamplingValue:
					DataBase->mMaterialsSampling = Data.mMaterialsSampling;
					break;
				case RenderParamData.WEChangedWhat.eChangedMaterialsSamplingSlider:
					DataBase->mMaterialsSampling = Data.mMaterialsSampling;
					break;
				case RenderParamData.WEChangedWhat.eChangedUploadToTwinlinker:
					DataBase->mUploadToTwinlinker = Data.mUploadToTwinlinker;
					break;
				case RenderParamData.WEChangedWhat.eChangedPortalSetup:
					DataBase->mPortalSetupPopupIndex = Data.mPortalSetupPopupIndex;
					break;
				// The denoiser toggle, size and intensity each have their own codes, while its
				// setup popup uses eChangedEasyDenoiserSetup further down.
				case RenderParamData.WEChangedWhat.eChangedUseDenoiser:
					DataBase->mUseDenoiser = Data.mUseDenoiser;
					break;
				case RenderParamData.WEChangedWhat.eChangedDenoiserSizeValue:
					DataBase->mDenoiserSize = Data.mDenoiserSize;
					break;
				case RenderParamData.WEChangedWhat.eChangedDenoiserSizeSlider:
					DataBase->mDenoiserSize = Data.mDenoiserSize;
					break;
				case RenderParamData.WEChangedWhat.eChangedDenoiserIntensityValue:
					DataBase->mDenoiserIntensity = Data.mDenoiserIntensity;
					break;
				case RenderParamData.WEChangedWhat.eChangedDenoiserIntensitySlider:
					DataBase->mDenoiserIntensity = Data.mDenoiserIntensity;
					break;
				// The easy shadows, easy rendering size and orientation codes that follow each
				// write a single field.
				case RenderParamData.WEChangedWhat.eChangedEasyDenoiserSetup:
					DataBase->mDenoiserSetupPopupIndex = Data.mDenoiserSetupPopupIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedEasyShadowsSetup:
					DataBase->mEasyShadowsSetupPopupIndex = Data.mEasyShadowsSetupPopupIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedEasyRenderingSize:
					DataBase->mEasyRenderingSizeIndex = Data.mEasyRenderingSizeIndex;
					break;
				case RenderParamData.WEChangedWhat.eChangedIsEasyLandscapeOrientation:
					DataBase->mIsEasyLanscapeOrientation = Data.mIsEasyLanscapeOrientation;
					break;
				case RenderParamData.WEChangedWhat.eChangedUseExtraGIAccuracy:
					DataBase->mUseExtraGIAccuracy = Data.mUseExtraGIAccuracy;
					break;
			}
			// Every code, including one with no case above, reaches the native inspector as its
			// integer value; the native answer is returned as a one-byte bool through the
			// MarshalAs attribute.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
