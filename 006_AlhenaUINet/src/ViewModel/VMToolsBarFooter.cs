/*
 * Backs the footer toolbar under the preview: camera mode toggles, view restore and update, scene
 * info, help, the physical camera's ISO, shutter speed and exposure controls, and the preview size
 * and centre. Engine and camera events push state in: enable flags, the rendering flag, toggle on
 * and off messages, and the physical camera data object. The camera getters read that object, and
 * the setters write into it and then tell the camera which value changed. While toggle messages
 * from the camera are applied, _UpdateInProgress is raised so the setters do not send those
 * changes back. Initialise sets defaults and subscribes, and Dispose removes every subscription it
 * made.
 */
using AlhenaUINet.View;
using AlhenaUINet.ViewModel.InspectorsLists;
using AlhenaUINet.Wrapper;
using Renderer;
using System;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Input;
using System.Drawing;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.ViewModel.Helper;

namespace AlhenaUINet.ViewModel
{
    public class VMToolsBarFooter : VMBase
    {
        #region Members

        /// <summary>
        /// Physical camera data from the camera's update event; it is null until the first update,
        /// so until then every getter returns 0 or false and ChangeTypeCamera does nothing.
        /// </summary>
        private WCPhysicalCameraData _PCameraData;
        /// <summary>
        /// Preview centre as a percentage, 50 after Initialise.
        /// </summary>
        private double _ChangePreviewCenter;
        private bool _InterfaceEnabled;
        /// <summary>
        /// Preview size; a value taken from a PreviewCenter message is kept at or below 100.
        /// </summary>
        private double _PreviewSize;
        private bool _ToggleReturn;
        private bool _ToggleZoom;
        private bool _TogglePan;
        private bool _ToggleGoTo;
        private bool _ToggleInfo;
        private bool _ToggleUpdate;
        /// <summary>
        /// These two flags are each combined with _FooterBarButtonsEnabled to give
        /// BarManuallyStoreViewEnabled and BarMoveEnabled, so a bar button is active only when both
        /// flags are true.
        /// </summary>
        private bool _ManuallyStoreViewEnabled;
        private bool _MoveEnabled;
        private bool _FooterBarButtonsEnabled;
        private bool _IsRendering;
        #endregion

        #region Accessor

        /// <summary>
        /// Is the scene rerendering
        /// </summary>
        public bool IsRendering
        {
            get { return _IsRendering; }
            set
            {
                _IsRendering = value;
                OnPropertyChanged("IsRendering");
            }
        }

        /// <summary>
        /// true if camera physical
        /// </summary>
        public bool UsePhysicalCamera
        {
            get
            {
                // Reports false while no camera data has arrived.
                return _PCameraData != null ? _PCameraData.mUsePhysicalCamera : false;
            }
        }

        /// <summary>
        /// Get or set the Iso Value
        /// </summary>
        public uint ISOValue
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mISOValue : 0;
            }
            set
            {
                // Writes are dropped while _UpdateInProgress is raised; otherwise the value is
                // stored on the shared camera data object, and the camera is told which field
                // changed through the matching WEChangedWhat value.
                if (!_UpdateInProgress)
                {
                    _PCameraData.mISOValue = value;
                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedISOValue);
                }
            }
        }

        /// <summary>
        /// Get or set the Iso Slider Value
        /// </summary>
        public uint ISOSliderValue
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mISOSliderValue : 0;

            }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The slider value is a separate field from ISOValue and is reported with its
                    // own change kind.
                    _PCameraData.mISOSliderValue = value;

                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedISOSliderValue);
                }
            }
        }

        /// <summary>
        /// Get the Iso Min value
        /// </summary>
        public uint ISOMin
        {
            get
            {
                // The bounds come from the same data object and are read-only here; with no data
                // both are 0, which gives an empty range.
                return _PCameraData != null ? _PCameraData.mISOMin : 0;
            }
        }

        /// <summary>
        /// Get the Iso Max value
        /// </summary>
        public uint ISOMax
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mISOMax : 0;
            }
        }

        /// <summary>
        /// Get or set the Shutter Speed Value
        /// </summary>
        public uint ShutterSpeedValue
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mShutterSpeedValue : 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _PCameraData.mShutterSpeedValue = value;
                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedShutterSpeedValue);
                }
            }
        }

        /// <summary>
        /// Get or set the Shutter Speed Slider Value
        /// </summary>
        public uint ShutterSpeedSliderValue
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mShutterSpeedSliderValue : 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _PCameraData.mShutterSpeedSliderValue = value;
                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedShutterSpeedSliderValue);
                }
            }
        }

        /// <summary>
        /// Get the Shutter Speed Min value
        /// </summary>
        public uint ShutterSpeedMin
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mShutterSpeedMin : 0;
            }
        }

        /// <summary>
        /// Get the Shutter Speed Max value
        /// </summary>
        public uint ShutterSpeedMax
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mShutterSpeedMax : 0;
            }
        }

        /// <summary>
        /// Get or set the Exposure value
        /// </summary>
        public double ExposureValue
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mExposureValue : 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _PCameraData.mExposureValue = value;
                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedToneMappingExposureValue);
                }
            }
        }

        /// <summary>
        /// Get or set the Exposure Slider value
        /// </summary>
        public double ExposureSliderValue
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mExposureValue : 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _PCameraData.mExposureValue = value;
                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedToneMappingExposureSlider);
                }
            }
        }

        /// <summary>
        /// Get the Exposure Min value
        /// </summary>
        public double ExposureMin
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mExposureMin : 0.0;
            }
        }

        /// <summary>
        /// Get the Exposure Max value
        /// </summary>
        public double ExposureMax
        {
            get
            {
                return _PCameraData != null ? _PCameraData.mExposureMax : 0.0;
            }
        }

        /// <summary>
        /// Can move the bar
        /// </summary>
        public bool BarMoveEnabled
        {
            get
            {
                // Derived, so it has no setter; MoveEnabled and FooterBarButtonsEnabled each raise
                // its change notification when they change.
                return MoveEnabled && FooterBarButtonsEnabled;
            }
        }        

        /// <summary>
        /// Can move the camera
        /// </summary>
        public bool MoveEnabled
        {
            get { return _MoveEnabled; }
            set
            {
                _MoveEnabled = value;
                OnPropertyChanged("MoveEnabled");
                OnPropertyChanged("BarMoveEnabled");
            }
        }

        /// <summary>
        /// Can save the current view
        /// </summary>
        public bool BarManuallyStoreViewEnabled
        {
            get
            {
                return ManuallyStoreViewEnabled && FooterBarButtonsEnabled;
            }
        }

        /// <summary>
        /// Can save the current view
        /// </summary>
        public bool ManuallyStoreViewEnabled
        {
            get { return _ManuallyStoreViewEnabled; }
            set
            {
                _ManuallyStoreViewEnabled = value;
                OnPropertyChanged("ManuallyStoreViewEnabled");
                OnPropertyChanged("BarManuallyStoreViewEnabled");
            }
        }

        /// <summary>
        /// Can click the toolbar footer
        /// </summary>
        public bool InterfaceEnabled
        {
            get { return _InterfaceEnabled; }
            set
            {
                _InterfaceEnabled = value;
                OnPropertyChanged("InterfaceEnabled");
            }
        }

        public bool FooterBarButtonsEnabled
        {
            get { return _FooterBarButtonsEnabled; }
            set
            {
                _FooterBarButtonsEnabled = value;
                OnPropertyChanged("FooterBarButtonsEnabled");
                // Both Bar properties depend on this flag, so their notifications are raised here
                // as well.
                OnPropertyChanged("BarMoveEnabled");
                OnPropertyChanged("BarManuallyStoreViewEnabled");
            }
        }
        /// <summary>
        /// Get or set the Preview size
        /// </summary>
        public double PreviewSize
        {
            get { return _PreviewSize; }
            set
            {
                _PreviewSize = value;
                OnPropertyChanged("PreviewSize");
            }
        }

        /// <summary>
        /// Update view on
        /// </summary>
        public bool ToggleUpdate
        {
            get { return _ToggleUpdate; }
            set
            {
                _ToggleUpdate = value;
                OnPropertyChanged("ToggleUpdate");
            }
        }

        /// <summary>
        /// Scene Info on
        /// </summary>
        public bool ToggleInfo
        {
            get { return _ToggleInfo; }
            set
            {
                _ToggleInfo = value;
                OnPropertyChanged("ToggleInfo");
            }
        }

        /// <summary>
        /// Return on
        /// </summary>
        public bool ToggleReturn
        {
            get { return _ToggleReturn; }
            set
            {
                _ToggleReturn = value;
                OnPropertyChanged("ToggleReturn");
            }
        }

        /// <summary>
        /// Goto on
        /// </summary>
        public bool ToggleGoTo
        {
            get { return _ToggleGoTo; }
            set
            {
                _ToggleGoTo = value;
                // The field and the notification always update, but the camera mode is switched
                // only when _UpdateInProgress is down. During a camera toggle message the call is
                // skipped, and TogglePan and ToggleZoom follow the same rule.
                if (!_UpdateInProgress)
                {
                    Engine.Instance.WCamera.ModeGoToPlan(value);
                }
                OnPropertyChanged("ToggleGoTo");
            }
        }

        /// <summary>
        /// Pan on
        /// </summary>
        public bool TogglePan
        {
            get { return _TogglePan; }
            set
            {
                _TogglePan = value;
                if (!_UpdateInProgress)
                {
                    Engine.Instance.WCamera.ModePan(value);
                }
                OnPropertyChanged("TogglePan");
            }
        }

        /// <summary>
        /// Toggle zoom on
        /// </summary>
        public bool ToggleZoom
        {
            get { return _ToggleZoom; }
            set
            {
                _ToggleZoom = value;
                if (!_UpdateInProgress)
                {
                    Engine.Instance.WCamera.ModeZoom(value);
                }
                OnPropertyChanged("ToggleZoom");
            }
        }

        /// <summary>
        /// Get or set preview center %age
        /// </summary>
        public double ChangePreviewCenter
        {
            get { return _ChangePreviewCenter; }
            set
            {
                _ChangePreviewCenter = value;
                // Every assignment, including the one in Initialise, broadcasts the new centre
                // with the current PreviewSize as a PreviewCenter message. This view model also
                // listens to that message, so its listener compares values before assigning back.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.PreviewCenter, new EventPreviewSizeChanged(value, PreviewSize), true));
                OnPropertyChanged("ChangePreviewCenter");
            }
        }

        /// <summary>
        /// Change type camera
        /// </summary>
        public ICommand ChangeTypeCamera
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Nothing to toggle before the camera has sent its data.
                    if (_PCameraData == null)
                    {
                        return;
                    }
                    // Flips the mode on the shared data object, then tells the camera that the
                    // use-physical-camera flag changed.
                    _PCameraData.mUsePhysicalCamera = !_PCameraData.mUsePhysicalCamera;
                    Engine.Instance.WCamera.ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat.eChangedUsePhysicalCamera);
                });
            }
        }

        /// <summary>
        /// Restore the view
        /// </summary>
        public ICommand RestoreView
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Engine.Instance.WCamera.RestoreView();
                    // After the one-shot camera action the toggle is reset so the button does not
                    // stay pressed; Update and SceneInfo reset their toggles the same way.
                    ToggleReturn = false;
                });
            }
        }

        /// <summary>
        /// Update the current view
        /// </summary>
        public ICommand Update
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Engine.Instance.WCamera.UpdateView();
                    ToggleUpdate = false;
                });
            }
        }

        /// <summary>
        /// Get the Scene Info
        /// </summary>
        public ICommand SceneInfo
        {
            get
            {
                return new RelayCommand(x =>
                {
                    ToggleInfo = false;
                    AppManager.Instance.OpenWindow(AppManager.WEWindowType.SceneInfo);
                });
            }
        }

        public ICommand HelpCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Always opens the same help topic, whatever the camera state.
                    AppManager.Instance.LaunchHelp(WHelpType.eLabelPreviewBar);
                });
            }
        }
        #endregion

        #region Overload methods

        /// <summary>
        /// Load and update datas
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            // Going through the property also publishes an initial PreviewCenter message.
            ChangePreviewCenter = 50.0;
            PreviewSize = 10.0;

            // Written to the field, so no change notification is raised for the initial value.
            _InterfaceEnabled = true;
            // Starts true and is afterwards driven only by the camera's UIUpdateIsRendering event.
            IsRendering = true;

            // Going through the property also raises notifications for both Bar properties.
            FooterBarButtonsEnabled = true;

            Messager<EActionType>.Subscribe(EActionType.LockCoordinate, this, delegate(MessagerArg<EActionType> arg)
            {
                if (arg.Arg is bool)
                {
                    // A bool payload becomes MoveEnabled directly; other payloads are ignored.
                    MoveEnabled = (bool)arg.Arg;
                }
            });

            Messager<EActionType>.Subscribe(EActionType.ModalWindowOpen, this, delegate(MessagerArg<EActionType> arg)
            {
                // Any modal window opening disables the footer, whatever the payload.
                InterfaceEnabled = false;
            });

            Messager<EActionType>.Subscribe(EActionType.ModalWindowClose, this, delegate(MessagerArg<EActionType> arg)
            {
                // On close the footer state is taken from AppManager rather than simply set back
                // to true.
                InterfaceEnabled = AppManager.Instance.CanInterfaceEnabledModal();
            });

            Messager<EActionType>.Subscribe(EActionType.PreviewCenter, this, delegate(MessagerArg<EActionType> arg)
            {
                EventPreviewSizeChanged lSizeChanged = arg.Arg as EventPreviewSizeChanged;

                if (lSizeChanged != null)
                {
                    // Only a differing centre is assigned, because the setter publishes again; an
                    // unconditional assignment would republish every message received.
                    if (ChangePreviewCenter != lSizeChanged.Center)
                    {
                        ChangePreviewCenter = lSizeChanged.Center;
                    }
                    // A size below 100 is taken when it differs; otherwise a current size of 100
                    // or more is reset to 100. For example, a message of 120 while the size is 10
                    // leaves it at 10, a message of 40 sets it to 40, and a message of 120 while
                    // the size is 150 sets it to 100.
                    if (PreviewSize != lSizeChanged.Size && lSizeChanged.Size < 100.0)
                    {
                        PreviewSize = lSizeChanged.Size;
                    }
                    else if (PreviewSize >= 100.0)
                    {
                        PreviewSize = 100.0;
                    }
                }
            });

            // Engine and camera events are wired to named handler methods so that Dispose can
            // remove them with equal delegates.
            Engine.Instance.UIChangeEnableManuallyStoreView += new Engine.ChangeEnableManuallyStoreViewHandler(Instance_UIChangeEnableManuallyStoreView);
            Engine.Instance.UIChangeEnableFooterBarButtons += new Engine.ChangeEnableFooterBarButtonsHandler(Instance_UIChangeEnableFooterBarButtons);
            Engine.Instance.WCamera.UIUpdateIsRendering += new Camera.UpdateIsRenderingHandler(WCamera_UIUpdateIsRendering);
            Engine.Instance.WCamera.UIUpdateToggleOff += new Camera.UpdateToggleOff(WCamera_UIUpdateToggleOff);
            Engine.Instance.WCamera.UIUpdateToggleOn += new Camera.UpdateToggleOn(WCamera_UIUpdateToggleOn);
            Engine.Instance.WCamera.UIUpdatePhysicalCameraData += new Camera.UpdatePhysicalCameraDataHandler(WCamera_UIUpdatePhysicalCameraData);
        }

        public override void Dispose()
        {
            base.Dispose();

            Messager<EActionType>.Unsubscribe(EActionType.LockCoordinate, this);
            Messager<EActionType>.Unsubscribe(EActionType.ModalWindowOpen, this);
            Messager<EActionType>.Unsubscribe(EActionType.ModalWindowClose, this);
            Messager<EActionType>.Unsubscribe(EActionType.PreviewCenter, this);

            Engine.Instance.UIChangeEnableManuallyStoreView -= new Engine.ChangeEnableManuallyStoreViewHandler(Instance_UIChangeEnableManuallyStoreView);
            Engine.Instance.WCamera.UIUpdateIsRendering -= new Camera.UpdateIsRenderingHandler(WCamera_UIUpdateIsRendering);
            Engine.Instance.WCamera.UIUpdateToggleOff -= new Camera.UpdateToggleOff(WCamera_UIUpdateToggleOff);
            Engine.Instance.WCamera.UIUpdateToggleOn -= new Camera.UpdateToggleOn(WCamera_UIUpdateToggleOn);
            Engine.Instance.WCamera.UIUpdatePhysicalCameraData -= new Camera.UpdatePhysicalCameraDataHandler(WCamera_UIUpdatePhysicalCameraData);
            Engine.Instance.UIChangeEnableFooterBarButtons -= new Engine.ChangeEnableFooterBarButtonsHandler(Instance_UIChangeEnableFooterBarButtons);
        }
        #endregion

        #region Private methods

        private void WCamera_UIUpdateIsRendering(bool Rendering)
        {
            IsRendering = Rendering;
        }

        /// <summary>
        /// Update Camera Physique
        /// </summary>
        /// <param name="PhysicalCameraData"></param>
        private void WCamera_UIUpdatePhysicalCameraData(WCPhysicalCameraData PhysicalCameraData)
        {
            // The received object is kept by reference; the property setters above write into it
            // before notifying the camera.
            _PCameraData = PhysicalCameraData;
            OnPropertyChanged();
        }

        /// <summary>
        /// Toggle On commands in the view
        /// </summary>
        /// <param name="Message"></param>
        private void WCamera_UIUpdateToggleOn(WEUISubMessage Message)
        {
            // Raising the flag makes the toggle setters update only the button state, without
            // calling ModeGoToPlan, ModePan or ModeZoom back on the camera. Pan mode drives
            // ToggleGoTo, rotate mode drives TogglePan and zoom mode drives ToggleZoom, and any
            // other message changes nothing.
            _UpdateInProgress = true;
            
            switch (Message)
            {
                case WEUISubMessage.ePanCameraMode:
                    ToggleGoTo = true;
                    break;
                case WEUISubMessage.eRotateCameraMode:
                    TogglePan = true;
                    break;
                case WEUISubMessage.eZoomCameraMode:
                    ToggleZoom = true;
                    break;
            }
            _UpdateInProgress = false;
        }

        /// <summary>
        /// Toggle Off commands in the view
        /// </summary>
        /// <param name="Message"></param>
        private void WCamera_UIUpdateToggleOff(WEUISubMessage Message)
        {
            // Mirrors the toggle-on handler with the same message-to-toggle mapping, clearing the
            // button instead of setting it.
            _UpdateInProgress = true;
            switch (Message)
            {
                case WEUISubMessage.ePanCameraMode:
                    ToggleGoTo = false;
                    break;
                case WEUISubMessage.eRotateCameraMode:
                    TogglePan = false;
                    break;
                case WEUISubMessage.eZoomCameraMode:
                    ToggleZoom = false;
                    break;
            }
            _UpdateInProgress = false;
        }

        private void Instance_UIChangeEnableManuallyStoreView(bool IsEnabled)
        {
            ManuallyStoreViewEnabled = IsEnabled;
        }

        private void Instance_UIChangeEnableFooterBarButtons(bool IsEnabled)
        {
            FooterBarButtonsEnabled = IsEnabled;
        }

        #endregion
    }
}
