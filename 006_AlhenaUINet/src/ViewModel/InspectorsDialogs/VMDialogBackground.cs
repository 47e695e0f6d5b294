/*
 * View model for the background dialog that mirrors one WCBackForegroundContainer received from
 * the renderer's sub-inspector and writes user edits back into it. Initialise subscribes to
 * UIUpdateBackForegroundParam. When an open background container arrives, the handler stores it,
 * raises notifications while _UpdateInProgress is set, and then opens the dialog. Each editable
 * property writes into the container's Data and calls ValidateChange with the action for that
 * field; until a container is held, each getter returns a fixed default. Commands either send an
 * action with no data or, like Browse, go through a property setter, and Dispose drops the
 * container and unsubscribes.
 */
using System;
using System.ComponentModel;
using System.IO;
using SubInspectorType = Renderer.SubInspector.SubInspectorType;
using WParamEvent = Renderer.WParamEvent;
using WCBackForegroundContainer = Renderer.WCBackForegroundContainer;
using ICommand = System.Windows.Input.ICommand;
using RelayCommand = WindowsStyle.Commands.RelayCommand;
using WHelpType = Renderer.WHelpType;
using Ext = WCTools.ExtensionTool;
using WindowDialogTools = WindowsStyle.Tools.WindowDialogTools;
using AppManager = AlhenaUINet.Wrapper.AppManager;
using WEDialogType = Renderer.BackForegroundData.WEDialogType;
using WEViewAction = Renderer.BackForegroundData.WEViewAction;
using WEBackgroundType = Renderer.BackForegroundData.WEBackgroundType;
using WESnapPosition = Renderer.BackForegroundData.WESnapPosition;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogBackground : VMBaseDialog
    {
        #region private datas
        /// <summary>
        /// Assigned only by the update handler and cleared in Dispose; it is null until the first
        /// matching container arrives, which is why every getter checks it.
        /// </summary>
        WCBackForegroundContainer _BFContainer = null;
        /// <summary>
        /// Derived from the background file's extension on each update rather than read from the
        /// container.
        /// </summary>
        bool _IsHdr = false;
        #endregion

        #region Properties

        public bool IsHdr
        {
        get { return _IsHdr; }
        set { _IsHdr = value; OnPropertyChanged("IsHdr"); }
        }

        /// <summary>
        /// Defaults to a 2D image when no container is held. Every setter in this class follows one
        /// pattern: it returns early while _UpdateInProgress is set, so values pushed back by
        /// bindings during a refresh are neither stored nor re-validated; otherwise it stores the
        /// value in Data and calls ValidateChange with the matching action.
        /// </summary>
        public WEBackgroundType BackgroundType
        {
            get { return _BFContainer == null ? WEBackgroundType.kBackgroundType2DImage : _BFContainer.Data.mBackgroundType; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundType = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundImageType); }
        }

        public bool UseHDRILighting
        {
            get { return _BFContainer != null && _BFContainer.Data.mUseHDRILighting; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mUseHDRILighting = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundUseHDRILighting); }
        }

        /// <summary>
        /// The state, minimum and maximum are read-only here; they come from the container and this
        /// class never writes them.
        /// </summary>
        public bool HDRILightingState
        {
            get { return _BFContainer != null && _BFContainer.Data.mHDRILightingState; }
        }

        public double HDRILightingMin
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mHDRILightingMin; }
        }

        public double HDRILightingMax
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mHDRILightingMax; }
        }

        /// <summary>
        /// The setter truncates to int before storing, so 12.7 from a slider is stored as 12;
        /// BackgroundHeight and BackgroundWidth do the same.
        /// </summary>
        public double HDRILightingValue
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mHDRILightingValue; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mHDRILightingValue = (int)value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundHDRILightingValue); }
        }

        public int RenderingHeight
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mRenderingHeight; }
        }

        public int RenderingWidth
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mRenderingWidth; }
        }

        public string BackgroundUrl
        {
            get { return _BFContainer == null ? "" : _BFContainer.Data.mBackgroundUrl; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundUrl = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundImage); }
        }

        public WESnapPosition BackgroundPosition
        {
            get { return _BFContainer == null ? WESnapPosition.kPositionMiddleMiddle : _BFContainer.Data.mBackgroundPosition; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundPosition = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundImagePosition); }
        }

        public bool BackgroundPositionState
        {
            get { return _BFContainer != null && _BFContainer.Data.mBackgroundPositionState; }
        }

        public double BackgroundHeight
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundHeight; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundHeight = (int)value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundHeight); }
        }

        public double BackgroundWidth
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundWidth; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundWidth = (int)value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundWidth); }
        }

        public bool BackgroundSizeKeepProportions
        {
            get { return _BFContainer != null && _BFContainer.Data.mBackgroundSizeKeepProportions; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundSizeKeepProportions = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundKeepProportions); }
        }

        /// <summary>
        /// These button states are read-only flags from the container; the matching actions are
        /// sent by the RenderingSizeToBackgroundSize and BackgroundSizeToOriginalSize commands.
        /// </summary>
        public bool BackgroundAdjustRenderingSizeButtonState
        {
            get { return _BFContainer != null && _BFContainer.Data.mBackgroundAdjustRenderingSizeButtonState; }
        }

        public bool BackgroundOriginalSizeButtonState
        {
            get { return _BFContainer != null && _BFContainer.Data.mBackgroundOriginalSizeButtonState; }
        }

        public double BackgroundBrightnessValue
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundBrightnessValue; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundBrightnessValue = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundBrightness); }
        }

        public double BackgroundBrightnessMin
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundBrightnessMin; }
        }

        public double BackgroundBrightnessMax
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundBrightnessMax; }
        }

        public double BackgroundBrightnessSliderValue
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundBrightnessSliderValue; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundBrightnessSliderValue = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundBrightnessSlider); }
        }

        public double BackgroundBrightnessSliderMin
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundBrightnessSliderMin; }
        }

        public double BackgroundBrightnessSliderMax
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundBrightnessSliderMax; }
        }

        public int BackgroundHOffset
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundHOffset; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundHOffset = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundHOffset); }
        }

        public int BackgroundVOffset
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundVOffset; }
            set
            { if (_UpdateInProgress) return; _BFContainer.Data.mBackgroundVOffset = value;_BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundVOffset); }
        }
        #endregion

        #region Commands
        public ICommand HelpClick
        {
            // Each get builds a new RelayCommand; none of these commands uses its parameter or has
            // a can-execute check.
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.htUI_Back_Image)); }
        } 

        public ICommand RenderingSizeToBackgroundSize
        {
            // No field is written here; only the action is passed to ValidateChange, as in the
            // other size commands.
            get { return new RelayCommand(p => _BFContainer.ValidateChange(WEViewAction.kChangeViewRenderingSizeToBackgroundSize)); }
        } 

        public ICommand BackgroundSizeToOriginalSize
        {
            get { return new RelayCommand(p => _BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundSizeToOriginalSize)); }
        } 

        public ICommand Browse
        {
            // Assigns through the BackgroundUrl setter, so a chosen path is stored and validated
            // like a typed one; a null or empty result leaves the URL unchanged.
            get { return new RelayCommand(x => { string path = WindowDialogTools.GetOpenFileDialog(Ext.GetImageExtensionIn(true, true)); if (!string.IsNullOrEmpty(path)) BackgroundUrl = path; }); }
        }

        public ICommand MultiplySize
        {
            get { return new RelayCommand(p => _BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundMultiplySize)); }
        }

        public ICommand DivideSize
        {
            get { return new RelayCommand(p => _BFContainer.ValidateChange(WEViewAction.kChangeViewBackgroundDivideSize)); }
        }
        #endregion

        public override void Initialise()
        {
            base.Initialise();

            // The subscription made here is removed by Dispose with the same handler.
            _InspectorType = SubInspectorType.Background;
            Renderer.Engine.Instance.WSubInspector.UIUpdateBackForegroundParam += WSubInspector_UIUpdateBackForegroundParam;
        }

        public override void Dispose()
        {
            base.Dispose();
            // With the container dropped, the getters fall back to their defaults.
            _BFContainer = null;
            Renderer.Engine.Instance.WSubInspector.UIUpdateBackForegroundParam -= WSubInspector_UIUpdateBackForegroundParam;
        }

        private void WSubInspector_UIUpdateBackForegroundParam(WCBackForegroundContainer Container)
        {
            // Accepts only background-dialog containers that are open and not of the heliodon
            // type; any other update leaves the current container and IsOpen untouched.
            if (Container.Data.mDialogType == WEDialogType.eBackground && Container.Data.mBackgroundType != WEBackgroundType.kBackgroundTypeHeliodon && Container.mIsOpen)
            {
                // Set before the container is swapped, so setters triggered by the notifications
                // below return early; it is cleared again after OnPropertyChanged.
                _UpdateInProgress = true;
                _BFContainer = Container;

                if (Container.Data.mBackgroundType == WEBackgroundType.kBackgroundTypeNone)
                {
                    // Written directly into Data with no ValidateChange call; the BackgroundType
                    // setter would return early here because the flag is already set.
                    Container.Data.mBackgroundType = WEBackgroundType.kBackgroundType2DImage;
                }

                if (!string.IsNullOrEmpty(_BFContainer.Data.mBackgroundUrl))
                {
                    // Case-insensitive extension check: "sky.HDR" gives true, while "sky.png" or a
                    // path with no extension gives false.
                    IsHdr = string.Equals(Path.GetExtension(_BFContainer.Data.mBackgroundUrl), ".hdr", StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    IsHdr = false;
                }

                // Raised without a property name once all data is in place, after which the
                // getters read the new container.
                OnPropertyChanged();

                _UpdateInProgress = false;

                // Set last, after the flag is cleared; IsOpen belongs to the base dialog.
                IsOpen = true;
            }
        }
    }
}
