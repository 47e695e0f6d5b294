/*
 * Holds the settings of a render-parameters dialog as public auto-properties, plus enums for
 * renderer choices, change kinds, dialog kinds, denoiser presets and easy size presets.
 * RenderParamBase keeps one instance and exposes it through Data, and its ValidateChange takes a
 * WEChangedWhat value naming which setting moved. No property validates its input or is linked to
 * another. Lists and their indexes, values and their sliders, and each value with its Min and Max
 * are stored independently, so keeping them consistent falls to whatever code writes them.
 */
using System.Runtime.InteropServices;
using System.Collections;

namespace Renderer
{
/// <summary>
/// No constructor or initializer sets anything. A new instance therefore starts with every
/// ArrayList and the string null, numbers at zero, bools false, and mDialogType at eViewpoint.
/// </summary>
public class RenderParamData
    {
        /// <summary>
        /// The values are pinned to 0 and 1, so reordering the members does not change their
        /// numbers.
        /// </summary>
        public enum WERendererType
        {
            kSolrator_Physical_Index = 0,
            kSolrator_WhiteModel_Index = 1
        }

        /// <summary>
        /// Only the first two members are numbered explicitly; the rest count up by one. So
        /// eChangedPredefinedDimensions is 2, eChangedWidth 3, eChangedRenderer 23 and
        /// eChangedUseExtraGIAccuracy 65. Inserting a member shifts every value after it, which
        /// changes any number stored or exchanged elsewhere.
        /// </summary>
        public enum WEChangedWhat
        {
            /// <summary>
            /// Being 0, eChangedNothing is also what default(WEChangedWhat) yields.
            /// </summary>
            eChangedNothing = 0,
            eChangedAll = 1,
            eChangedPredefinedDimensions,
            eChangedWidth,
            eChangedHeight,
            eChangedHWLinked,
            eChangedAntialiasFlag,
            eChangedAntialiasPopup,
            eChangedStartFrame,
            eChangedEndFrame,
            eChangedRenderAllFrames,
            eChangedPrintingSizeLinked,
            eChangedDPI,
            eChangedPrintingSizeWidth,
            eChangedPrintingSizeHeight,
            eChangedScaleValue,
            eChangedPanoRenderedImageSize,
            eChangedSize,
            eChangedUsePhysicalCamera,
            eChangedISOValue,
            eChangedISOSliderValue,
            eChangedShutterSpeedValue,
            eChangedShutterSpeedSliderValue,
            eChangedRenderer,
            eChangedUseAmbientOcclusion,
            eChangedAmbientOcclusionSizeValue,
            eChangedAmbientOcclusionSizeSlider,
            eChangedAmbientOcclusionIntensityValue,
            eChangedAmbientOcclusionIntensitySlider,
            eChangedUsePhysicalSky,
            eChangedUseWhiteBalance,
            eChangedWhiteBalanceAuto,
            eChangedWhiteBalanceColor,
            eChangedToneMappingExposureValue,
            eChangedToneMappingExposureSlider,
            eChangedDebug1Value,
            eChangedDebug1,
            eChangedDebug2Value,
            eChangedDebug2,
            eChangedDebug3Value,
            eChangedDebug3,
            eChangedAmbianceValue,
            eChangedSettingsValue,
            eChangedFastQualityRatio,
            eChangedAccuracyValue,
            eChangedAccuracySlider,
            eChangedHemisphereSamplingValue,
            eChangedHemisphereSamplingSlider,
            eChangedInterpolationValue,
            eChangedInterpolationSlider,
            eChangedLightsSamplingValue,
            eChangedLightsSamplingSlider,
            eChangedMaterialsSamplingValue,
            eChangedMaterialsSamplingSlider,
            eChangedUploadToTwinlinker,
            eChangedPortalSetup,
            eChangedUseDenoiser,
            eChangedDenoiserSizeValue,
            eChangedDenoiserSizeSlider,
            eChangedDenoiserIntensityValue,
            eChangedDenoiserIntensitySlider,
            eChangedEasyDenoiserSetup,
            eChangedEasyShadowsSetup,
            eChangedEasyRenderingSize,
            eChangedIsEasyLandscapeOrientation,
            eChangedUseExtraGIAccuracy
        }

        /// <summary>
        /// Values follow position from 0 to 5, so eCylindrical is 5 and eViewpoint, at 0, is what
        /// an unset mDialogType holds.
        /// </summary>
        public enum WEDialogType
        {
            eViewpoint = 0,
            eParallelView,
            ePanorama,
            eViewObject,
            eAnimation,
            // A cylindrical final render, for which the final render window opens its own help.
            eCylindrical
        }

        /// <summary>
        /// Numbered 0 through 4, so casting the int 2 gives eDenoiserSetupMedium. A value outside
        /// 0..4 still casts without error but matches no member.
        /// </summary>
        public enum WEDenoiserSetup
        {
            eDenoiserSetupNone = 0,
            eDenoiserSetupLow = 1, 
            eDenoiserSetupMedium = 2, 
            eDenoiserSetupHigh = 3, 
            eDenoiserSetupCustom = 4
        }

        /// <summary>
        /// Numbered 0 through 6, with eEasyRenderingSizeCustom at 6 after the six fixed presets.
        /// </summary>
        public enum WEEasyRenderigSize
        {
            eEasyRenderingSizeA5 = 0, 
            eEasyRenderingSizeA4 = 1, 
            eEasyRenderingSizeA3 = 2, 
            eEasyRenderingSizeHD = 3, 
            eEasyRenderingSizeFullHD = 4, 
            eEasyRenderingSizeUltraHD = 5,
            eEasyRenderingSizeCustom = 6
        }

        /// <summary>
        /// ArrayList elements are object-typed, so readers must cast each entry. Each list and its
        /// int index are separate properties, and no index is checked against its list's Count, so
        /// -1 or a value past the end is stored as given.
        /// </summary>
        public ArrayList mRendererIdentifierPopup { get; set; }
        public int mRendererIdentifierPopupIndex { get; set; }
        public ArrayList mPredefinedDimensions { get; set; }
        public int mPredefinedDimensionIndex { get; set; }
        public int mHeight { get; set; }
        public int mWidth { get; set; }
        /// <summary>
        /// The U1 attributes ask for a one-byte boolean when a bool accessor is marshaled to native
        /// code; managed callers see an ordinary bool.
        /// </summary>
        public bool mHWLinked { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        /// <summary>
        /// mHWLinked and mHWLinkedState are independent flags; setting one leaves the other
        /// unchanged.
        /// </summary>
        public bool mHWLinkedState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public ArrayList mEasyRenderingSizes { get; set; }
        public int mEasyRenderingSizeIndex { get; set; }
        public bool mIsEasyLanscapeOrientation { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mAntialiasFlag { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public ArrayList mAntialiasPopup { get; set; }
        public int mAntialiasPopupIndex { get; set; }
        public bool mAntialiasPopupState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mUsePhysicalCamera { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        /// <summary>
        /// Each uint value and its Min and Max are stored as given, with no clamping, so mISOValue
        /// may exceed mISOMax. Being unsigned, none of them can hold a negative number.
        /// </summary>
        public uint mISOValue { get; set; }
        /// <summary>
        /// The slider value is a separate field from mISOValue, and nothing here keeps the two in
        /// step.
        /// </summary>
        public uint mISOSliderValue { get; set; }
        public uint mISOMin { get; set; }
        public uint mISOMax { get; set; }
        public uint mShutterSpeedValue { get; set; }
        public uint mShutterSpeedSliderValue { get; set; }
        public uint mShutterSpeedMin { get; set; }
        public uint mShutterSpeedMax { get; set; }

        /// <summary>
        /// Frame numbers are signed ints with no ordering check. A start of 10 with an end of 5, or
        /// negative frames, are accepted.
        /// </summary>
        public int mNBImages { get; set; }
        public int mStartFrame { get; set; }
        public int mEndFrame { get; set; }
        public bool mRenderAllFrames { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        public int mDPI { get; set; }
        /// <summary>
        /// mPrintingSize is a string beside the numeric width and height, and stays null until
        /// assigned.
        /// </summary>
        public System.String mPrintingSize { get; set; }
        public double mPrintingSizeWidth { get; set; }
        public double mPrintingSizeHeight { get; set; }
        public ArrayList mScaleCombo { get; set; }
        public int mScaleValue { get; set; }

        public ArrayList mPanoRenderedImageSize { get; set; }
        public int mPanoRenderedImageSizeIndex { get; set; }
        public WEDialogType mDialogType { get; set; }

        public ArrayList mEasyShadowsSetupPopup { get; set; }
        public int mEasyShadowsSetupPopupIndex { get; set; }
        public bool mUseAmbientOcclusion { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mAmbientOcclusionState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public uint mAmbientOcclusionSize { get; set; }
        public uint mAmbientOcclusionSizeMin { get; set; }
        public uint mAmbientOcclusionSizeMax { get; set; }
        public bool mAmbientOcclusionSizeState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        /// <summary>
        /// Double ranges such as this intensity and its bounds can also hold NaN, which compares
        /// false against any Min or Max.
        /// </summary>
        public double mAmbientOcclusionIntensity { get; set; }
        public double mAmbientOcclusionIntensityMin { get; set; }
        public double mAmbientOcclusionIntensityMax { get; set; }
        public bool mAmbientOcclusionIntensityState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        public bool mUsePhysicalSky { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mUseWhiteBalance { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mUseWhiteBalanceState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mAutoWhiteBalanceIsHighlighted { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mPickWhiteBalanceIsHighlighted { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        /// <summary>
        /// Each colour channel is a byte, 0 through 255. An unchecked cast from a larger int wraps,
        /// so 256 becomes 0 and 300 becomes 44.
        /// </summary>
        public byte mWhiteBalanceColorRed { get; set; }
        public byte mWhiteBalanceColorGreen { get; set; }
        public byte mWhiteBalanceColorBlue { get; set; }
        /// <summary>
        /// Unlike the uint groups, exposure and its bounds are doubles and may be negative.
        /// </summary>
        public double mExposureValue { get; set; }
        public double mExposureMin { get; set; }
        public double mExposureMax { get; set; }
        public bool mExposureState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public ArrayList mAmbiancePopup { get; set; }
        public int mAmbiancePopupIndex { get; set; }
        public ArrayList mSettingsPopup { get; set; }
        public int mSettingsPopupIndex { get; set; }
        /// <summary>
        /// Accuracy and the four sampling groups that follow share the value, Max and Min pattern
        /// with no clamping; here Max is simply declared before Min.
        /// </summary>
        public uint mAccuracy { get; set; }
        public uint mAccuracyMax { get; set; }
        public uint mAccuracyMin { get; set; }
        public uint mHemisphereSampling { get; set; }
        public uint mHemisphereSamplingMax { get; set; }
        public uint mHemisphereSamplingMin { get; set; }
        public uint mInterpolation { get; set; }
        public uint mInterpolationMax { get; set; }
        public uint mInterpolationMin { get; set; }
        public uint mLightsSampling { get; set; }
        public uint mLightsSamplingMax { get; set; }
        public uint mLightsSamplingMin { get; set; }
        public uint mMaterialsSampling { get; set; }
        public uint mMaterialsSamplingMax { get; set; }
        public uint mMaterialsSamplingMin { get; set; }
        public ArrayList mPortalSetupPopup { get; set; }
        public int mPortalSetupPopupIndex { get; set; }
        /// <summary>
        /// The popup, its index and this state flag are three unlinked properties.
        /// </summary>
        public bool mPortalSetupPopupState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        public ArrayList mDenoiserSetupPopup { get; set; }
        public int mDenoiserSetupPopupIndex { get; set; }

        public bool mUseDenoiser { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public uint mDenoiserSize { get; set; }
        public uint mDenoiserSizeMin { get; set; }
        public uint mDenoiserSizeMax { get; set; }
        public double mDenoiserIntensity { get; set; }
        public double mDenoiserIntensityMin { get; set; }
        public double mDenoiserIntensityMax { get; set; }
        /// <summary>
        /// mDenoiserState, mDenoiserSizeState and mDenoiserIntensityState are separate from
        /// mUseDenoiser; none is derived from another in this class.
        /// </summary>
        public bool mDenoiserState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mDenoiserSizeState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        public bool mDenoiserIntensityState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        public bool mUploadToTwinlinker { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        public ArrayList mFastQualityRatioPopup { get; set; }
        public int mFastQualityRatioPopupIndex { get; set; }

        public bool mUseExtraGIAccuracy { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
	};
}
