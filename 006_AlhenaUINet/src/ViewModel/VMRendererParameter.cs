using System;
using System.Windows;
using Renderer;
using System.Collections;
using WindowsStyle.Commands;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Interop;

namespace AlhenaUINet.ViewModel
{
    /// <summary>
    /// View model for the rendering-settings panel. Every property reads from or writes to the
    /// engine's current container. Every edit is reported with its own change code, and the panel
    /// refreshes when the engine raises UIUpdateRenderParam.
    /// </summary>
    public class VMRendererParameter : VMBase
    {
        /// <summary>
        /// Stays null until the first update arrives with mIsOpen set, and is null again after
        /// Dispose. Getters fall back to 0, false, "" or null while it is null. Setters and
        /// commands dereference it without a check, so they need an update to have arrived first.
        /// </summary>
        WCRenderParamContainer _RPContainer = null;

        /// <summary>
        /// Cached copy built from the container's RGB bytes on each engine update. The
        /// WhiteBalanceColor getter returns this copy rather than reading the container.
        /// </summary>
        System.Windows.Media.Color _WhiteBalanceColor;


        /// <summary>
        /// Rebuilt on every engine update with two localized labels. RendererIdentifierPopupIndex
        /// selects by position, so the order of the Add calls in the update handler defines what
        /// each index means.
        /// </summary>
        ArrayList _RendererIdentifierPopup = new ArrayList();
        /// <summary>
        /// Returns null until a container is known, even though the list exists from construction,
        /// so the popup stays empty before the first update.
        /// </summary>
        public ArrayList RendererIdentifierPopup { get { return _RPContainer!=null ? _RendererIdentifierPopup : null; } }
        /// <summary>
        /// Gets or sets the index of the renderer identifier popup.
        /// </summary>
        /// <value>The index of the renderer identifier popup.</value>
        public int RendererIdentifierPopupIndex
        {
            get { return _RPContainer != null ? _RPContainer.Data.mRendererIdentifierPopupIndex : 0; }
            // Every setter returns early while _UpdateInProgress is set. During a refresh, the
            // bindings may push the freshly read values back. Without this guard, each of those
            // writes would reach ValidateChange and be reported to the engine as a user edit.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mRendererIdentifierPopupIndex = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedRenderer); }
        }


        /// <summary>
        /// Gets the perspective visibility.
        /// </summary>
        /// <value>The perspective visibility.</value>
        public Visibility PerspectiveVisibility
        {
            get
            {
                // With no container, every section is visible. Once a container is known, only the
                // section matching mDialogType is visible and the other four collapse.
                if (_RPContainer == null || _RPContainer.Data.mDialogType == RenderParamData.WEDialogType.eViewpoint)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the paralleles visibility.
        /// </summary>
        /// <value>The paralleles visibility.</value>
        public Visibility ParalleleVisibility
        {
            get
            {
                if (_RPContainer == null || _RPContainer.Data.mDialogType == RenderParamData.WEDialogType.eParallelView)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the animation visibility.
        /// </summary>
        /// <value>The animation visibility.</value>
        public Visibility AnimationVisibility
        {
            get
            {
                if (_RPContainer == null || _RPContainer.Data.mDialogType == RenderParamData.WEDialogType.eAnimation)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the panorama visibility.
        /// </summary>
        /// <value>The panorama visibility.</value>
        public Visibility PanoramaVisibility
        {
            get
            {
                if (_RPContainer == null || _RPContainer.Data.mDialogType == RenderParamData.WEDialogType.ePanorama)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the VR object visibility.
        /// </summary>
        /// <value>The VR object visibility.</value>
        public Visibility VRObjectVisibility
        {
            get
            {
                if (_RPContainer == null || _RPContainer.Data.mDialogType == RenderParamData.WEDialogType.eViewObject)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Gets or sets the upload to twinlinker.
        /// </summary>
        /// <value>The upload to twinlinker.</value>
        public bool UploadToTwinlinker
        {
            get { return _RPContainer != null ? _RPContainer.Data.mUploadToTwinlinker : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mUploadToTwinlinker = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedUploadToTwinlinker); }
        }

        /// <summary>
        /// Gets the upload to twinlinker visibility.
        /// </summary>
        /// <value>The upload to twinlinker visibility.</value>
        public Visibility UploadToTwinlinkerVisibility
        {
            get
            {

                // This test is the inverse of the section tests: the upload option is hidden only
                // in the VR object dialog and shown in every other mode, including when no
                // container is known.
                if (_RPContainer == null || _RPContainer.Data.mDialogType != RenderParamData.WEDialogType.eViewObject)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }




        /// <summary>
        /// Gets the predefined dimensions.
        /// </summary>
        /// <value>The predefined dimensions.</value>
        public ArrayList PredefinedDimensions { get { return _RPContainer != null ? _RPContainer.Data.mPredefinedDimensions : null; } }
        /// <summary>
        /// Gets or sets the index of the predefined dimension.
        /// </summary>
        /// <value>The index of the predefined dimension.</value>
        public int PredefinedDimensionIndex
        {
            get { return _RPContainer != null ? _RPContainer.Data.mPredefinedDimensionIndex : 0; }
            // Only the index is stored here. Width and height for the preset are left to the
            // engine, which answers through the next update.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mPredefinedDimensionIndex = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedPredefinedDimensions); }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get { return _RPContainer != null ? _RPContainer.Data.mHeight : 0; }
            // Height and Width are reported with separate change codes, so the engine can tell
            // which side was edited when HWLinked keeps the ratio.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mHeight = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedHeight); }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            get { return _RPContainer != null ? _RPContainer.Data.mWidth : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mWidth = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedWidth); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [HW linked].
        /// </summary>
        /// <value><c>true</c> if [HW linked]; otherwise, <c>false</c>.</value>
        public bool HWLinked
        {
            get { return _RPContainer != null ? _RPContainer.Data.mHWLinked : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mHWLinked = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedHWLinked); }
        }

        /// <summary>
        /// Gets a value indicating whether [HW linked state].
        /// </summary>
        /// <value><c>true</c> if [HW linked state]; otherwise, <c>false</c>.</value>
        public bool HWLinkedState
        {
            // Read-only; the engine decides whether the link control is enabled, and the panel
            // only mirrors it.
            get { return _RPContainer != null ? _RPContainer.Data.mHWLinkedState : false; }
        }




        /// <summary>
        /// Gets or sets a value indicating whether [antialias flag].
        /// </summary>
        /// <value><c>true</c> if [antialias flag]; otherwise, <c>false</c>.</value>
        public bool AntialiasFlag
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAntialiasFlag : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAntialiasFlag = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAntialiasFlag); }
        }


        /// <summary>
        /// Gets the antialias popup.
        /// </summary>
        /// <value>The antialias popup.</value>
        public ArrayList AntialiasPopup { get { return _RPContainer != null ? _RPContainer.Data.mAntialiasPopup : null; } }
        /// <summary>
        /// Gets or sets the index of the antialias popup.
        /// </summary>
        /// <value>The index of the antialias popup.</value>
        public int AntialiasPopupIndex
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAntialiasPopupIndex : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAntialiasPopupIndex = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAntialiasPopup); }
        }
        /// <summary>
        /// Gets a value indicating whether [antialias popup state].
        /// </summary>
        /// <value><c>true</c> if [antialias popup state]; otherwise, <c>false</c>.</value>
        public bool AntialiasPopupState
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAntialiasPopupState : false; }
        }




        /// <summary>
        /// Gets or sets a value indicating whether [use physical camera].
        /// </summary>
        /// <value><c>true</c> if [use physical camera]; otherwise, <c>false</c>.</value>
        public bool UsePhysicalCamera
        {
            get { return _RPContainer != null ? _RPContainer.Data.mUsePhysicalCamera : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mUsePhysicalCamera = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedUsePhysicalCamera); }
        }




        /// <summary>
        /// Gets or sets the ISO value.
        /// </summary>
        /// <value>The ISO value.</value>
        public double ISOValue
        {
            get { return _RPContainer == null ? 0 : _RPContainer.Data.mISOValue; }
            // The engine field is a uint, so the fraction is dropped when the value is stored. For
            // example, 400.9 from a slider is stored as 400. The property is a double so it can
            // bind directly to controls that produce doubles.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mISOValue = (uint)value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedISOValue); }
        }
        /// <summary>
        /// Gets or sets the ISO slider value.
        /// </summary>
        /// <value>The ISO slider value.</value>
        public uint ISOSliderValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mISOSliderValue : 0; }
            // Writes a different field from ISOValue and sends its own change code. Any link
            // between the slider position and the ISO value is kept by the engine and comes back
            // through the next update.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mISOSliderValue = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedISOSliderValue); }
        }
        /// <summary>
        /// Gets the ISO min.
        /// </summary>
        /// <value>The ISO min.</value>
        public uint ISOMin { get { return _RPContainer != null ? _RPContainer.Data.mISOMin : 0; } }
        /// <summary>
        /// Gets the ISO max.
        /// </summary>
        /// <value>The ISO max.</value>
        public uint ISOMax { get { return _RPContainer != null ? _RPContainer.Data.mISOMax : 0; } }


        /// <summary>
        /// Gets or sets the shutter speed value.
        /// </summary>
        /// <value>The shutter speed value.</value>
        public double ShutterSpeedValue
        {
            get { return _RPContainer == null ? 0 : _RPContainer.Data.mShutterSpeedValue; }
            // Same truncation as ISOValue: 125.6 is stored as 125.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mShutterSpeedValue = (uint)value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedShutterSpeedValue); }
        }
        /// <summary>
        /// Gets or sets the shutter speed slider value.
        /// </summary>
        /// <value>The shutter speed slider value.</value>
        public uint ShutterSpeedSliderValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mShutterSpeedSliderValue : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mShutterSpeedSliderValue = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedShutterSpeedSliderValue); }
        }
        /// <summary>
        /// Gets the shutter speed min.
        /// </summary>
        /// <value>The shutter speed min.</value>
        public uint ShutterSpeedMin { get { return _RPContainer != null ? _RPContainer.Data.mShutterSpeedMin : 0; } }
        /// <summary>
        /// Gets the shutter speed max.
        /// </summary>
        /// <value>The shutter speed max.</value>
        public uint ShutterSpeedMax { get { return _RPContainer != null ? _RPContainer.Data.mShutterSpeedMax : 0; } }


        /// <summary>
        /// Gets or sets the exposure.
        /// </summary>
        /// <value>The exposure.</value>
        public double ExposureValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mExposureValue : 0; }
            // ExposureValue and ExposureSliderValue read and write the same field, mExposureValue.
            // Only the change code tells the engine which control the edit came from.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mExposureValue = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedToneMappingExposureValue); }
        }
        /// <summary>
        /// Gets or sets the exposure slider value.
        /// </summary>
        /// <value>The exposure slider value.</value>
        public double ExposureSliderValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mExposureValue : 0; }
            // Writes mExposureValue directly, with no conversion, unlike the ISO and shutter
            // pairs, which use separate slider fields.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mExposureValue = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedToneMappingExposureSlider); }
        }
        /// <summary>
        /// Gets the exposure min.
        /// </summary>
        /// <value>The exposure min.</value>
        public double ExposureMin { get { return _RPContainer != null ? _RPContainer.Data.mExposureMin : 0; } }
        /// <summary>
        /// Gets the exposure max.
        /// </summary>
        /// <value>The exposure max.</value>
        public double ExposureMax { get { return _RPContainer != null ? _RPContainer.Data.mExposureMax : 0; } }


        /// <summary>
        /// Gets the N images.
        /// </summary>
        /// <value>The N images.</value>
        public int NBImages { get { return _RPContainer != null ? _RPContainer.Data.mNBImages : 0; } }

        /// <summary>
        /// Gets or sets the start frame.
        /// </summary>
        /// <value>The start frame.</value>
        public double StartFrame
        {
            get { return _RPContainer == null ? 0 : _RPContainer.Data.mStartFrame; }
            // Truncated to int: 12.9 becomes frame 12. Whether StartFrame stays at or below
            // EndFrame is not checked here and is left to the engine's validation.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mStartFrame = (int)value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedStartFrame); }
        }
        /// <summary>
        /// Gets or sets the end frame.
        /// </summary>
        /// <value>The end frame.</value>
        public double EndFrame
        {
            get { return _RPContainer == null ? 0 : _RPContainer.Data.mEndFrame; }
            // Truncated the same way as StartFrame.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mEndFrame = (int)value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedEndFrame); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [render all frames].
        /// </summary>
        /// <value><c>true</c> if [render all frames]; otherwise, <c>false</c>.</value>
        public bool RenderAllFrames
        {
            get { return _RPContainer != null ? _RPContainer.Data.mRenderAllFrames : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mRenderAllFrames = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedRenderAllFrames); }
        }


        /// <summary>
        /// Gets or sets the DPI.
        /// </summary>
        /// <value>The DPI.</value>
        public double DPI
        {
            get { return _RPContainer == null ? 0 : _RPContainer.Data.mDPI; }
            // Truncated to int before storing, so 299.5 becomes 300 only if the engine rounds it
            // later; here it is stored as 299.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mDPI = (int)value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedDPI); }
        }
        /// <summary>
        /// Gets the size of the printing.
        /// </summary>
        /// <value>The size of the printing.</value>
        public string PrintingSize { get { return _RPContainer != null ? _RPContainer.Data.mPrintingSize : ""; } }
        /// <summary>
        /// Gets or sets the width of the printing size.
        /// </summary>
        /// <value>The width of the printing size.</value>
        public double PrintingSizeWidth
        {
            get { return _RPContainer != null ? _RPContainer.Data.mPrintingSizeWidth : 0; }
            // Stored as a double with no truncation, unlike DPI and ScaleValue.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mPrintingSizeWidth = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedPrintingSizeWidth); }
        }
        /// <summary>
        /// Gets or sets the height of the printing size.
        /// </summary>
        /// <value>The height of the printing size.</value>
        public double PrintingSizeHeight
        {
            get { return _RPContainer != null ? _RPContainer.Data.mPrintingSizeHeight : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mPrintingSizeHeight = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedPrintingSizeHeight); }
        }


        /// <summary>
        /// Gets the scale combo.
        /// </summary>
        /// <value>The scale combo.</value>
        public ArrayList ScaleCombo { get { return _RPContainer != null ? _RPContainer.Data.mScaleCombo : null; } }
        /// <summary>
        /// Gets or sets the scale value.
        /// </summary>
        /// <value>The scale value.</value>
        public double ScaleValue
        {
            get { return _RPContainer == null ? 0 : _RPContainer.Data.mScaleValue; }
            // Truncated to int, although the values come from ScaleCombo: 50.5 is stored as 50.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mScaleValue = (int)value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedScaleValue); }
        }


        /// <summary>
        /// Gets the pano rendered image size.
        /// </summary>
        /// <value>The pano rendered image size.</value>
        public ArrayList PanoRenderedImageSize { get { return _RPContainer != null ? _RPContainer.Data.mPanoRenderedImageSize : null; } }
        /// <summary>
        /// Gets or sets the index of the pano rendered image size.
        /// </summary>
        /// <value>The index of the pano rendered image size.</value>
        public int PanoRenderedImageSizeIndex
        {
            get { return _RPContainer != null ? _RPContainer.Data.mPanoRenderedImageSizeIndex : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mPanoRenderedImageSizeIndex = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedPanoRenderedImageSize); }
        }




        /// <summary>
        /// Gets or sets a value indicating whether [use ambient occlusion].
        /// </summary>
        /// <value><c>true</c> if [use ambient occlusion]; otherwise, <c>false</c>.</value>
        public bool UseAmbientOcclusion
        {
            get { return _RPContainer != null ? _RPContainer.Data.mUseAmbientOcclusion : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mUseAmbientOcclusion = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedUseAmbientOcclusion); }
        }


        /// <summary>
        /// Gets the ambient occlusion size min.
        /// </summary>
        /// <value>The ambient occlusion size min.</value>
        public uint AmbientOcclusionSizeMin { get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionSizeMin : 0; } }
        /// <summary>
        /// Gets the ambient occlusion size max.
        /// </summary>
        /// <value>The ambient occlusion size max.</value>
        public uint AmbientOcclusionSizeMax { get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionSizeMax : 0; } }
        /// <summary>
        /// Gets or sets the ambient occlusion size slider.
        /// </summary>
        /// <value>The ambient occlusion size slider.</value>
        public uint AmbientOcclusionSizeSlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionSize : 0; }
            // The slider and value properties for ambient occlusion size share
            // mAmbientOcclusionSize and differ only in the change code. The same pattern holds for
            // intensity, accuracy, hemisphere sampling, interpolation, lights sampling and
            // materials sampling.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAmbientOcclusionSize = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAmbientOcclusionSizeSlider); }
        }
        /// <summary>
        /// Gets or sets the ambient occlusion size value.
        /// </summary>
        /// <value>The ambient occlusion size value.</value>
        public uint AmbientOcclusionSizeValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionSize : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAmbientOcclusionSize = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAmbientOcclusionSizeValue); }
        }
        /// <summary>
        /// Gets a value indicating whether [ambient occlusion size state].
        /// </summary>
        /// <value><c>true</c> if [ambient occlusion size state]; otherwise, <c>false</c>.</value>
        public bool AmbientOcclusionSizeState
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionSizeState : false; }
        }


        /// <summary>
        /// Gets the ambient occlusion intensity min.
        /// </summary>
        /// <value>The ambient occlusion intensity min.</value>
        public double AmbientOcclusionIntensityMin { get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionIntensityMin : 0; } }
        /// <summary>
        /// Gets the ambient occlusion intensity max.
        /// </summary>
        /// <value>The ambient occlusion intensity max.</value>
        public double AmbientOcclusionIntensityMax { get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionIntensityMax : 0; } }
        /// <summary>
        /// Gets or sets the ambient occlusion intensity slider.
        /// </summary>
        /// <value>The ambient occlusion intensity slider.</value>
        public double AmbientOcclusionIntensitySlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionIntensity : 0; }
            // Shares mAmbientOcclusionIntensity with AmbientOcclusionIntensityValue. The change
            // code is the only difference.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAmbientOcclusionIntensity = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAmbientOcclusionIntensitySlider); }
        }
        /// <summary>
        /// Gets or sets the ambient occlusion intensity value.
        /// </summary>
        /// <value>The ambient occlusion intensity value.</value>
        public double AmbientOcclusionIntensityValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionIntensity : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAmbientOcclusionIntensity = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAmbientOcclusionIntensityValue); }
        }
        /// <summary>
        /// Gets a value indicating whether [ambient occlusion intensity state].
        /// </summary>
        /// <value><c>true</c> if [ambient occlusion intensity state]; otherwise, <c>false</c>.</value>
        public bool AmbientOcclusionIntensityState
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbientOcclusionIntensityState : false; }
        }


        /// <summary>
        /// Gets the ambiance popup.
        /// </summary>
        /// <value>The ambiance popup.</value>
        public ArrayList AmbiancePopup { get { return _RPContainer != null ? _RPContainer.Data.mAmbiancePopup : null; } }
        /// <summary>
        /// Gets or sets the index of the ambiance popup.
        /// </summary>
        /// <value>The index of the ambiance popup.</value>
        public int AmbiancePopupIndex
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAmbiancePopupIndex : 0; }
            // Only the index is sent. The contents of AmbiancePopup come from the engine and are
            // replaced on each update.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAmbiancePopupIndex = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAmbianceValue); }
        }




        /// <summary>
        /// Gets the settings popup.
        /// </summary>
        /// <value>The settings popup.</value>
        public ArrayList SettingsPopup { get { return _RPContainer != null ? _RPContainer.Data.mSettingsPopup : null; } }
        /// <summary>
        /// Gets or sets the index of the settings popup.
        /// </summary>
        /// <value>The index of the settings popup.</value>
        public int SettingsPopupIndex
        {
            get { return _RPContainer != null ? _RPContainer.Data.mSettingsPopupIndex : 0; }
            // A preset choice here may lead the engine to change accuracy, sampling and
            // interpolation. Those new values only appear after the next update, not from this
            // setter.
            set { if (_UpdateInProgress) return; _RPContainer.Data.mSettingsPopupIndex = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedSettingsValue); }
        }


        /// <summary>
        /// Gets the accuracy min.
        /// </summary>
        /// <value>The accuracy min.</value>
        public uint AccuracyMin { get { return _RPContainer != null ? _RPContainer.Data.mAccuracyMin : 0; } }
        /// <summary>
        /// Gets the accuracy max.
        /// </summary>
        /// <value>The accuracy max.</value>
        public uint AccuracyMax { get { return _RPContainer != null ? _RPContainer.Data.mAccuracyMax : 0; } }
        /// <summary>
        /// Gets or sets the accuracy slider.
        /// </summary>
        /// <value>The accuracy slider.</value>
        public uint AccuracySlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAccuracy : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAccuracy = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAccuracySlider); }
        }
        /// <summary>
        /// Gets or sets the accuracy value.
        /// </summary>
        /// <value>The accuracy value.</value>
        public uint AccuracyValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAccuracy : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mAccuracy = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedAccuracyValue); }
        }


        /// <summary>
        /// Gets the hemisphere sampling min.
        /// </summary>
        /// <value>The hemisphere sampling min.</value>
        public uint HemisphereSamplingMin { get { return _RPContainer != null ? _RPContainer.Data.mHemisphereSamplingMin : 0; } }
        /// <summary>
        /// Gets the hemisphere sampling max.
        /// </summary>
        /// <value>The hemisphere sampling max.</value>
        public uint HemisphereSamplingMax { get { return _RPContainer != null ? _RPContainer.Data.mHemisphereSamplingMax : 0; } }
        /// <summary>
        /// Gets or sets the hemisphere sampling slider.
        /// </summary>
        /// <value>The hemisphere sampling slider.</value>
        public uint HemisphereSamplingSlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mHemisphereSampling : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mHemisphereSampling = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedHemisphereSamplingSlider); }
        }
        /// <summary>
        /// Gets or sets the hemisphere sampling value.
        /// </summary>
        /// <value>The hemisphere sampling value.</value>
        public uint HemisphereSamplingValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mHemisphereSampling : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mHemisphereSampling = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedHemisphereSamplingValue); }
        }


        /// <summary>
        /// Gets the interpolation min.
        /// </summary>
        /// <value>The interpolation min.</value>
        public uint InterpolationMin { get { return _RPContainer != null ? _RPContainer.Data.mInterpolationMin : 0; } }
        /// <summary>
        /// Gets the interpolation max.
        /// </summary>
        /// <value>The interpolation max.</value>
        public uint InterpolationMax { get { return _RPContainer != null ? _RPContainer.Data.mInterpolationMax : 0; } }
        /// <summary>
        /// Gets or sets the interpolation slider.
        /// </summary>
        /// <value>The interpolation slider.</value>
        public uint InterpolationSlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mInterpolation : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mInterpolation = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedInterpolationSlider); }
        }
        /// <summary>
        /// Gets or sets the interpolation value.
        /// </summary>
        /// <value>The interpolation value.</value>
        public uint InterpolationValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mInterpolation : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mInterpolation = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedInterpolationValue); }
        }


        /// <summary>
        /// Gets the lights sampling min.
        /// </summary>
        /// <value>The lights sampling min.</value>
        public uint LightsSamplingMin { get { return _RPContainer != null ? _RPContainer.Data.mLightsSamplingMin : 0; } }
        /// <summary>
        /// Gets the lights sampling max.
        /// </summary>
        /// <value>The lights sampling max.</value>
        public uint LightsSamplingMax { get { return _RPContainer != null ? _RPContainer.Data.mLightsSamplingMax : 0; } }
        /// <summary>
        /// Gets or sets the lights sampling slider.
        /// </summary>
        /// <value>The lights sampling slider.</value>
        public uint LightsSamplingSlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mLightsSampling : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mLightsSampling = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedLightsSamplingSlider); }
        }
        /// <summary>
        /// Gets or sets the lights sampling value.
        /// </summary>
        /// <value>The lights sampling value.</value>
        public uint LightsSamplingValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mLightsSampling : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mLightsSampling = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedLightsSamplingValue); }
        }


        /// <summary>
        /// Gets the materials sampling min.
        /// </summary>
        /// <value>The materials sampling min.</value>
        public uint MaterialsSamplingMin { get { return _RPContainer != null ? _RPContainer.Data.mMaterialsSamplingMin : 0; } }
        /// <summary>
        /// Gets the materials sampling max.
        /// </summary>
        /// <value>The materials sampling max.</value>
        public uint MaterialsSamplingMax { get { return _RPContainer != null ? _RPContainer.Data.mMaterialsSamplingMax : 0; } }
        /// <summary>
        /// Gets or sets the materials sampling slider.
        /// </summary>
        /// <value>The materials sampling slider.</value>
        public uint MaterialsSamplingSlider
        {
            get { return _RPContainer != null ? _RPContainer.Data.mMaterialsSampling : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mMaterialsSampling = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedMaterialsSamplingSlider); }
        }
        /// <summary>
        /// Gets or sets the materials sampling value.
        /// </summary>
        /// <value>The materials sampling value.</value>
        public uint MaterialsSamplingValue
        {
            get { return _RPContainer != null ? _RPContainer.Data.mMaterialsSampling : 0; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mMaterialsSampling = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedMaterialsSamplingValue); }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [use physical sky].
        /// </summary>
        /// <value><c>true</c> if [use physical sky]; otherwise, <c>false</c>.</value>
        public bool UsePhysicalSky
        {
            get { return _RPContainer != null ? _RPContainer.Data.mUsePhysicalSky : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mUsePhysicalSky = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedUsePhysicalSky); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use white balance].
        /// </summary>
        /// <value><c>true</c> if [use white balance]; otherwise, <c>false</c>.</value>
        public bool UseWhiteBalance
        {
            get { return _RPContainer != null ? _RPContainer.Data.mUseWhiteBalance : false; }
            set { if (_UpdateInProgress) return; _RPContainer.Data.mUseWhiteBalance = value; _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedUseWhiteBalance); }
        }
        /// <summary>
        /// Gets a value indicating whether [use white balance state].
        /// </summary>
        /// <value><c>true</c> if [use white balance state]; otherwise, <c>false</c>.</value>
        public bool UseWhiteBalanceState
        {
            get { return _RPContainer != null ? _RPContainer.Data.mUseWhiteBalanceState : false; }
        }


        /// <summary>
        /// Gets a value indicating whether [automatic white balance is highlighted].
        /// </summary>
        /// <value><c>true</c> if [automatic white balance is highlighted]; otherwise, <c>false</c>.</value>
        public bool AutoWhiteBalanceIsHighlighted
        {
            get { return _RPContainer != null ? _RPContainer.Data.mAutoWhiteBalanceIsHighlighted : false; }
            // The setter ignores the value it is given and only raises the notification. The
            // engine data owns this flag, so a binding write just makes the UI re-read it. The
            // same applies to PickWhiteBalanceIsHighlighted.
            set { OnPropertyChanged("AutoWhiteBalanceIsHighlighted"); }
        }
        /// <summary>
        /// Gets a value indicating whether [pick white balance is highlighted].
        /// </summary>
        /// <value><c>true</c> if [pick white balance is highlighted]; otherwise, <c>false</c>.</value>
        public bool PickWhiteBalanceIsHighlighted
        {
            get { return _RPContainer != null ? _RPContainer.Data.mPickWhiteBalanceIsHighlighted : false; }
            set { OnPropertyChanged("PickWhiteBalanceIsHighlighted"); }
        }


        /// <summary>
        /// Gets or sets the color of the white balance.
        /// </summary>
        /// <value>The color of the white balance.</value>
        public System.Windows.Media.Color WhiteBalanceColor
        {
            // Returns the color cached at the last engine update, not the color last assigned.
            // After a set, the getter keeps returning the old color until the engine raises its
            // next update.
            get { return _WhiteBalanceColor; }
            set
            {
                if (_UpdateInProgress) return;
                // Only R, G and B are sent, and alpha is dropped. On the way back, FromRgb
                // rebuilds the cached color with full opacity.
                _RPContainer.Data.mWhiteBalanceColorRed = value.R;
                _RPContainer.Data.mWhiteBalanceColorGreen = value.G;
                _RPContainer.Data.mWhiteBalanceColorBlue = value.B;
                // The three channels are written before the single ValidateChange call, so the
                // engine sees one change with all components already updated.
                _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedWhiteBalanceColor);
            }
        }




        #region Commands
        /// <summary>
        /// A new RelayCommand is created on every read of the property. The command has no
        /// can-execute logic, so it is always enabled.
        /// </summary>
        public ICommand WhiteBalanceAuto { get { return new RelayCommand(new Action<object>(WhiteBalanceAuto_Exec)); } }
        private void WhiteBalanceAuto_Exec(object o)
        {
            // Guarded like the setters, so the auto button is ignored while a refresh is running.
            if (_UpdateInProgress) return;
            _RPContainer.ValidateChange(RenderParamData.WEChangedWhat.eChangedWhiteBalanceAuto);
        }

        /// <summary>
        /// Not guarded by _UpdateInProgress, and it needs a container to be present. The resulting
        /// size comes back through the engine's update, not from here.
        /// </summary>
        public ICommand NextResolution { get { return new RelayCommand((x) => _RPContainer.MultiplySize()); } }

        public ICommand PrevResolution { get { return new RelayCommand((x) => _RPContainer.DivideSize()); } }

        #endregion


        #region Overrides


        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            // Subscribes to the engine's render-parameter event. Until that event fires with an
            // open container, the panel shows only fallback values.
            Engine.Instance.WSubInspector.UIUpdateRenderParam += new SubInspector.UpdateRenderParamHandler(WSubInspector_UIUpdateRenderParam);
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // Clearing the container first means any binding read during teardown gets fallback
            // values instead of stale engine data.
            _RPContainer = null;
            // A new delegate over the same method and instance compares equal to the one added in
            // Initialise, so this removes that subscription.
            Engine.Instance.WSubInspector.UIUpdateRenderParam -= new SubInspector.UpdateRenderParamHandler(WSubInspector_UIUpdateRenderParam);
        }
        #endregion

        /// <summary>
        /// Updates the parameters.
        /// </summary>
        /// <param name="container">The container.</param>
        private void WSubInspector_UIUpdateRenderParam(WCRenderParamContainer container)
        {
            // Updates for a closed container are ignored, and the previously held container and
            // values stay in place.
            if (container.mIsOpen)
            {
                // Set before anything changes, so the binding writes triggered by the notification
                // below are dropped by the setters' guards. It is cleared only after the
                // notification returns.
                _UpdateInProgress = true;
                _RPContainer = container;

                // The color is rebuilt before the notification so a WhiteBalanceColor binding
                // reads the new value in the same refresh.
                _WhiteBalanceColor = System.Windows.Media.Color.FromRgb(_RPContainer.Data.mWhiteBalanceColorRed, _RPContainer.Data.mWhiteBalanceColorGreen, _RPContainer.Data.mWhiteBalanceColorBlue);

                // Cleared and refilled on every update. The labels are looked up again each time,
                // and the list object keeps the same identity throughout.
                _RendererIdentifierPopup.Clear();
                _RendererIdentifierPopup.Add(Engine.Instance.GetPlatformString("str_Label_RenderingParam_PhysicalEngine"));
                _RendererIdentifierPopup.Add(Engine.Instance.GetPlatformString("str_Label_RenderingParam_WhiteModel"));
               

                // A single notification after all state is in place, so no binding reads a
                // half-updated container.
                OnPropertyChanged();
                _UpdateInProgress = false;
            }
        }
    }
}
