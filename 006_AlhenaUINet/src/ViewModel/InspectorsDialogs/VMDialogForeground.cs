using AlhenaUINet.Wrapper;
using Renderer;
using System.Windows.Input;
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using WCTools;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    #region VMDialogForeground
    /// <summary>
    /// ViewModel for the UCDialogForeground DialogView: the foreground image of the shared
    /// background/foreground dialog
    /// </summary>
    public class VMDialogForeground : VMBaseDialog
    {
        #region Attributes
        /// <summary>
        /// The BF Container
        /// </summary>
        private WCBackForegroundContainer _BFContainer;

        #endregion

        #region Properties
        /// <summary>
        ///Gets or sets the foreground URL and after assigning its value it sends actions to edit mode
        /// </summary>
        public string ForegroundUrl
        {
            // An empty string is returned while no container is set, so a bound text box does not
            // get null.
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundUrl : ""; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundUrl = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundImage);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the foreground and after assigning its value it sends actions to edit mode
        /// </summary>
        public BackForegroundData.WESnapPosition ForegroundPosition
        {
            // Without a container the position reads as top left.
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundPosition : BackForegroundData.WESnapPosition.kPositionTopLeft; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundPosition = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundImagePosition);
                }
            }
        }

        /// <summary>
        /// Gets the foreground position state.
        /// </summary>
        public bool ForegroundPositionState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundPositionState : false; }
        }

        /// <summary>
        /// Gets the foreground size state.
        /// </summary>
        public bool ForegroundSizeState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundSizeState : false; }
        }

        /// <summary>
        /// Gets or sets the height of the foreground and after assigning its value it sends actions to edit mode
        /// </summary>
        public double ForegroundHeight
        {
            // The engine stores the size as an integer; the double exists for binding.
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mForegroundHeight; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundHeight = (int)value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundHeight);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the foreground and after assigning its value it sends actions to edit mode
        /// </summary>
        public double ForegroundWidth
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mForegroundWidth; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundWidth = (int)value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreground size keep proportions and after assigning its value it sends actions to edit mode
        /// </summary>
        public bool ForegroundSizeKeepProportions
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundSizeKeepProportions : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundSizeKeepProportions = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundKeepProportions);
                }
            }
        }

        /// <summary>
        /// Gets or sets the horizontal offset of the foreground and after assigning its value it sends actions to edit mode
        /// </summary>
        public int ForegroundHOffset
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mForegroundHOffset; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundHOffset = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundHOffset);
                }
            }
        }

        /// <summary>
        /// Gets or sets the vertical offset of the foreground and after assigning its value it sends actions to edit mode
        /// </summary>
        public int ForegroundVOffset
        {
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mForegroundVOffset; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundVOffset = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundVOffset);
                }
            }
        }

        /// <summary>
        /// Gets the foreground adjust rendering size button state.
        /// </summary>
        public bool ForegroundAdjustRenderingSizeButtonState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundAdjustRenderingSizeButtonState : false; }
        }

        /// <summary>
        /// Gets the foreground original size button state.
        /// </summary>
        public bool ForegroundOriginalSizeButtonState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundOriginalSizeButtonState : false; }
        }

        /// <summary>
        /// Gets or sets the foreground brightness value.
        /// </summary>
        /// <value>The foreground brightness value.</value>
        public double ForegroundBrightnessValue
        {
            // The engine stores the foreground brightness as an integer; the slider's double is
            // truncated.
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundBrightnessValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mForegroundBrightnessValue = (int)value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundBrightness);
                }
            }
        }
        /// <summary>
        /// Gets the foreground brightness min value.
        /// </summary>
        /// <value>The foreground brightness min.</value>
        public double ForegroundBrightnessMin
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundBrightnessMin : 0; }
        }
        /// <summary>
        /// Gets the foreground brightness max value.
        /// </summary>
        /// <value>The foreground brightness max.</value>
        public double ForegroundBrightnessMax
        {
            get { return _BFContainer != null ? _BFContainer.Data.mForegroundBrightnessMax : 0; }
        }

        /// <summary>
        /// Rendering size to foreground size
        /// </summary>
        public ICommand RenderingSizeToForegroundSize
        {
            // These size buttons send only an action; the engine computes the new size and sends
            // it back through the update event.
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewRenderingSizeToForegroundSize)); }
        }
        /// <summary>
        /// Gets the Foreground size to original size
        /// </summary>
        public ICommand ForegroundSizeToOriginalSize
        {
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundSizeToOriginalSize)); }
        }

        /// <summary>
        /// Gets the Browse foreground
        /// </summary>
        public ICommand Browse
        {
            get
            {
                return new RelayCommand(x =>
                    {
                        // A cancelled file dialog gives an empty name, and the current URL is then
                        // left unchanged; assigning the property sends the URL change action.
                        string FileName = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(false, false));
                        if (!string.IsNullOrEmpty(FileName)) ForegroundUrl = FileName;
                    });
            }
        }

        /// <summary>
        /// Gets the multiply size
        /// </summary>
        public ICommand MultiplySize
        {
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundMultiplySize)); }
        }

        /// <summary>
        /// Divides the size
        /// </summary>
        public ICommand DivideSize
        {
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundDivideSize)); }
        }

        #endregion
        /// <summary>
        /// Links the ViewModel to the engine
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.Foreground;
            // The background dialogs handle the same event, so the handler below keeps only
            // foreground updates.
            Engine.Instance.WSubInspector.UIUpdateBackForegroundParam += new SubInspector.UpdateBackForegroundParamHandler(WSubInspector_UIUpdateBackForegroundParam);
        }

        /// <summary>
        /// Unlink the ViewModel
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _BFContainer = null;
            Engine.Instance.WSubInspector.UIUpdateBackForegroundParam -= new SubInspector.UpdateBackForegroundParamHandler(WSubInspector_UIUpdateBackForegroundParam);
        }

        /// <summary>
        /// Update the BF container
        /// </summary>
        void WSubInspector_UIUpdateBackForegroundParam(WCBackForegroundContainer Container)
        {
            // Only the open foreground dialog is taken; background updates leave this view-model
            // unchanged.
            if (Container.Data.mDialogType == BackForegroundData.WEDialogType.eForeground && Container.mIsOpen)
            {
                // The guard stays set while bindings are refreshed, so the engine's values are not
                // sent back as edits.
                _UpdateInProgress = true;
                _BFContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
                // IsOpen is set last, after the container and bindings are updated.
                IsOpen = true;
            }
        }
    }

    #endregion
}
