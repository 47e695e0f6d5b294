/*
 * Holds physical camera settings: a change code, ISO, shutter speed and exposure values with their
 * ranges, and a raw pointer to native XCPhysicalCameraData. Every member is a plain field behind a
 * get/set property. Nothing validates, links fields or raises events, so keeping the values
 * consistent is up to whoever fills the object. A fresh instance reports eChangedNothing and has
 * zero values and zero-width ranges.
 */
namespace Renderer
{
	public class WCPhysicalCameraData
	{
		#region ENUMS
		/// <summary>
		/// After eChangedNothing = 0 the members count up by one, ending at
		/// eChangedUseExtraGIAccuracy = 65, so inserting a member renumbers every later one. These
		/// are not bit flags: eChangedWidth (3) | eChangedHeight (4) gives 7, which is
		/// eChangedAntialiasPopup.
		/// </summary>
		public enum WEChangedWhat
			{
			eChangedNothing = 0,
			eChangedAll,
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

		#endregion

		#region ATTRIBUTES
		/// <summary>
		/// Backs mViewChangedWhat; setting it has no side effects, and readers get whatever value
		/// was stored last.
		/// </summary>
		private WEChangedWhat m_WhatChanged = WEChangedWhat.eChangedNothing;
		public WEChangedWhat mViewChangedWhat
		{
			get
			{
				return m_WhatChanged;
			}
			set
			{
				m_WhatChanged = value;
			}
		}
		private bool m_UsePhysicalCamera = false;
		public bool mUsePhysicalCamera
		{
			get
			{
				return m_UsePhysicalCamera;
			}
			set
			{
				m_UsePhysicalCamera = value;
			}
		}
		/// <summary>
		/// The value and the slider value are stored separately, and nothing here derives one from
		/// the other or keeps either within mISOMin..mISOMax. The shutter speed group below works
		/// the same way. Being uint, none of these can go below 0.
		/// </summary>
		private uint m_ISOValue = 0;
		public uint mISOValue
		{
			get
			{
				return m_ISOValue;
			}
			set
			{
				m_ISOValue = value;
			}
		}
		private uint m_ISOSliderValue = 0;
		public uint mISOSliderValue
		{
			get
			{
				return m_ISOSliderValue;
			}
			set
			{
				m_ISOSliderValue = value;
			}
		}
		private uint m_ISOMin = 0;
		public uint mISOMin
		{
			get
			{
				return m_ISOMin;
			}
			set
			{
				m_ISOMin = value;
			}
		}
		private uint m_ISOMax = 0;
		public uint mISOMax
		{
			get
			{
				return m_ISOMax;
			}
			set
			{
				m_ISOMax = value;
			}
		}
		private uint m_ShutterSpeedValue = 0;
		public uint mShutterSpeedValue
		{
			get
			{
				return m_ShutterSpeedValue;
			}
			set
			{
				m_ShutterSpeedValue = value;
			}
		}
		private uint m_ShutterSpeedSliderValue = 0;
		public uint mShutterSpeedSliderValue
		{
			get
			{
				return m_ShutterSpeedSliderValue;
			}
			set
			{
				m_ShutterSpeedSliderValue = value;
			}
		}
		private uint m_ShutterSpeedMin = 0;
		public uint mShutterSpeedMin
		{
			get
			{
				return m_ShutterSpeedMin;
			}
			set
			{
				m_ShutterSpeedMin = value;
			}
		}
		private uint m_ShutterSpeedMax = 0;
		public uint mShutterSpeedMax
		{
			get
			{
				return m_ShutterSpeedMax;
			}
			set
			{
				m_ShutterSpeedMax = value;
			}
		}
		/// <summary>
		/// Exposure uses double, so it can hold fractional and negative values; its min and max are
		/// stored but not enforced.
		/// </summary>
		private double m_ExposureValue = 0.0;
		public double mExposureValue
		{
			get
			{
				return m_ExposureValue;
			}
			set
			{
				m_ExposureValue = value;
			}
		}
		private double m_ExposureMin = 0.0;
		public double mExposureMin
		{
			get
			{
				return m_ExposureMin;
			}
			set
			{
				m_ExposureMin = value;
			}
		}
		private double m_ExposureMax = 0.0;
		public double mExposureMax
		{
			get
			{
				return m_ExposureMax;
			}
			set
			{
				m_ExposureMax = value;
			}
		}
		/// <summary>
		/// This class neither allocates nor frees the pointed-to data, so that data must outlive
		/// any use through Base.
		/// </summary>
		private unsafe XCPhysicalCameraData* m_Base;
		public unsafe XCPhysicalCameraData* Base
		{
			get
			{
				return m_Base;
			}
			set
			{
				m_Base = value;
			}
		}
		#endregion
	}
}
