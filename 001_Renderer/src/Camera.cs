using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// Bridges native camera and preview notifications to the interface; every emitter below raises
    /// its event only when a handler is attached, so calls with no subscriber are silently dropped.
    /// </summary>
    public partial class Camera : EventWatcher
    {
        #region  enum definitions

        /// <summary>
        /// Values are single bits (1, 2, 4, 8), so they can be combined as flags;
        /// UpdateDisplayLabel casts a native display mode straight to this type, so the numbers
        /// must stay equal to the native ones.
        /// </summary>
        public enum WEDisplayMode : int
        {
            eAutoSwitch = 1,
            eStandard = 2,
            eDraft = 4,
            eOpenGL = 8
        };


        #endregion

        #region nested delegate definitions ------------------------------------

        /// <delegate_description>
        /// \brief
        /// Value change handler for model change in interface mode.
        /// </delegate_description>
        unsafe public delegate void ModelChangedInterfaceModeHandler();

        #endregion

        #region event definitions ----------------------------------------------
        /// <event_description>
        /// Event for model change in interface mode
        /// </event_description>
        unsafe public event ModelChangedInterfaceModeHandler UIModelChangedInterfaceMode;

        /// <summary>
        /// Emit event for model change in interface mode.
        /// </summary>
        unsafe public void ModelChangedInterfaceMode()
        {
            // Calling an event with no subscribers would throw a NullReferenceException, hence the
            // null check here and in every emitter below.
            if (UIModelChangedInterfaceMode != null)
                UIModelChangedInterfaceMode();
        }

        #endregion

        #region model operations


        unsafe public delegate void SwapPreviewHandler();

        /// <event_description>
        /// Event that is raised when preview shall be swapped with main image
        /// </event_description>
        unsafe public event SwapPreviewHandler UISwapPreview;

        /// <summary>
        /// Emit event to Swap preview
        /// </summary>
        unsafe public void SwapPreview()
        {
            if (UISwapPreview != null)
                UISwapPreview();
        }

        public unsafe delegate void UpdatePreviewSizeHandler(int Width, int Height);

        /// <event_description>
        /// Event that is raised when the preview width and height change
        /// </event_description>
        unsafe public event UpdatePreviewSizeHandler UIUpdatePreviewSize;

        /// <summary>
        /// Emit event to update preview width and height
        /// </summary>
        /// <int1>Width</int1>
        /// <int2>Height</int2>
        unsafe public void UpdatePreviewSize(int Width, int Height)
        {
            // The stored size is updated before handlers run, so a handler reading Width and
            // Height already sees the new values, and the size is kept even when nobody listens.
            _width = Width;
            _height = Height;

            if (UIUpdatePreviewSize != null)
                UIUpdatePreviewSize(Width, Height);
        }

        public unsafe delegate void UpdateToggleOff(WEUISubMessage Message);

        /// <event_description>
        /// Event that is raised when Preview shall be toggled off
        /// </event_description>
        unsafe public event UpdateToggleOff UIUpdateToggleOff;

        /// <summary>
        /// Emit event to Toggle Off
        /// </summary>
        /// <UISubMessage1>Message</UISubMessage1>
        unsafe public void ToggleOff(WEUISubMessage Message)
        {
            if (UIUpdateToggleOff != null)
                UIUpdateToggleOff(Message);
        }

        public unsafe delegate void UpdateToggleOn(WEUISubMessage Message);

        /// <event_description>
        /// Event that is raised when Preview shall be toggled on
        /// </event_description>
        unsafe public event UpdateToggleOn UIUpdateToggleOn;

        /// <summary>
        /// Emit event to Toggle On
        /// </summary>
        /// <UISubMessage1>Message</UISubMessage1>
        unsafe public void ToggleOn(WEUISubMessage Message)
        {
            if (UIUpdateToggleOn != null)
                UIUpdateToggleOn(Message);
        }

        unsafe public delegate void UpdatePhysicalCameraDataHandler(WCPhysicalCameraData PhysicalCameraData);


        /// <summary>
        /// The physical camera as the engine last sent it (UpdatePhysicalCameraData, Camera.Native.cs).
        /// </summary>
        private WCPhysicalCameraData PhysicalCameraData;

        unsafe public event UpdatePhysicalCameraDataHandler UIUpdatePhysicalCameraData;

        unsafe public delegate void UpdateLaserFlagDataHandler(WCLaserFlagData LaserFlagData);

        private WCLaserFlagData LaserFlagData;

        /// <event_description>
        /// Event for laser flag data update.
        /// </event_description>
        unsafe public event UpdateLaserFlagDataHandler UIUpdateLaserFlagData;

        unsafe public delegate void UpdateDisplayLabelHandler(WEDisplayMode DisplayLabel);

        /// <event_description>
        /// Event for display label change
        /// </event_description>
        unsafe public event UpdateDisplayLabelHandler UIUpdateDisplayLabel;

        /// <summary>
        /// Emit event to update the display label.
        /// </summary>

        unsafe public void UpdateDisplayLabel(XC3DView.EDisplayMode inDisplayLabel)
        {
            // Plain integer cast: values not defined in WEDisplayMode pass through unchanged
            // instead of failing.
            if (UIUpdateDisplayLabel != null)
                UIUpdateDisplayLabel((WEDisplayMode)inDisplayLabel);
        }
        /// <summary>
        /// U1 marshals the flag as a single byte, matching a one-byte native bool rather than the
        /// four-byte Win32 BOOL default.
        /// </summary>
        public unsafe delegate void UpdateIsRenderingHandler([MarshalAs(UnmanagedType.U1)] bool IsRendering);

        /// <event_description>
        /// Event raised when the rendering state changes
        /// </event_description>
        unsafe public event UpdateIsRenderingHandler UIUpdateIsRendering;

        /// <summary>
        /// Emit event telling whether rendering is happening.
        /// </summary>
        /// <UpdateIsRendering1>IsRendering</UpdateIsRendering1>
        unsafe public void IsRendering([MarshalAs(UnmanagedType.U1)] bool isRendering)
        {
            if (UIUpdateIsRendering != null)
                UIUpdateIsRendering(isRendering);
        }

        /// <summary>
        /// Requested change of preview size; eNoChange leaves the size as it is.
        /// </summary>
        public enum WEChangePreviewSize
        {
            eEnlarge,
            eReduce,
            eBestSize,
            eNoChange
        }

        #endregion

        #region Method
        public unsafe void SpaceBallClose()
        {
            // Dereferences the handle as a 64-bit value, so WinModel must be set and
            // SpaceBallDeviceHandle must point to a valid handle, or this reads invalid memory.
            // The device is closed before the library is terminated.
            Module1.SiClose(*(Int64*)WinModel.SpaceBallDeviceHandle);
            Module1.SiTerminate();
        }
        #endregion

        #region properties

        /// <summary>
        /// Zero until the first UpdatePreviewSize call; the public setter changes the cached value
        /// without raising any event.
        /// </summary>
        private Int32 _width = 0;
        public Int32 Width
        {
            [DebuggerHidden]
            get { return _width; }
            [DebuggerHidden]
            set { _width = value; }
        }

        private Int32 _height = 0;
        public Int32 Height
        {
            [DebuggerHidden]
            get { return _height; }
            [DebuggerHidden]
            set { _height = value; }
        }


        #endregion
        #region attributes
        private unsafe WCApplication4* Application;
        private NativeWinModel WinModel;


        #endregion
    }
}
