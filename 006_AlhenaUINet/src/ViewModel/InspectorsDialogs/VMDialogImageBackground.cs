using System.ComponentModel;
using AlhenaUINet.Wrapper;
using Renderer;
using System.Windows.Input;
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using WCTools;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    #region VMDialogImageBackground
    /// <summary>
    /// ViewModel for the VMDialogImageBackground DialogView
    /// </summary>
    public class VMDialogImageBackground : VMBaseDialog
    {
        #region Attributes
        /// <summary>
        /// The BF Container
        /// </summary>
        private WCBackForegroundContainer _BFContainer;

        #endregion        
     
        #region Properties
        /// <summary>
        ///Gets the rendering height.
        /// </summary>
        public int RenderingHeight
        {
            get { return _BFContainer != null ? _BFContainer.Data.mRenderingHeight : 0; }
        }
        /// <summary>
        ///Gets the rendering width.
        /// </summary>
        public int RenderingWidth
        {
            get { return _BFContainer != null ? _BFContainer.Data.mRenderingWidth : 0; }
        }

        /// <summary>
        ///Gets or sets the background URL and after assigning its value it sends actions to edit mode
        /// </summary>
        public string BackgroundUrl
        {
            // An empty string is returned while no container is set, so a bound text box does not
            // get null.
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundUrl : ""; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mBackgroundUrl = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundImage);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the background and after assigning its value it sends actions to edit mode
        /// </summary>
        public BackForegroundData.WESnapPosition BackgroundPosition
        {
            // Without a container the position reads as top left.
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundPosition : BackForegroundData.WESnapPosition.kPositionTopLeft; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mBackgroundPosition = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundImagePosition);
                }
            }
        }

        /// <summary>
        /// Gets the background position state.
        /// </summary>
        public bool BackgroundPositionState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundPositionState : false; }
        }

        /// <summary>
        /// Gets or sets the height of the background and after assigning its value it sends actions to edit mode
        /// </summary>
        public double BackgroundHeight
        {
            // The engine stores the size as an integer; the double exists for binding.
            get { return _BFContainer == null ? 0 : _BFContainer.Data.mBackgroundHeight; }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The cast truncates toward zero, so 120.9 is stored as 120.
                    _BFContainer.Data.mBackgroundHeight =  (int)value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundHeight);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the background and after assigning its value it sends actions to edit mode
        /// </summary>
        public double BackgroundWidth
        {
            get { return _BFContainer == null ? 0: _BFContainer.Data.mBackgroundWidth; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mBackgroundWidth =  (int)value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background size keep proportions and after assigning its value it sends actions to edit mode
        /// </summary>
        public bool BackgroundSizeKeepProportions
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundSizeKeepProportions : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mBackgroundSizeKeepProportions = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundKeepProportions);
                }
            }
        }

        /// <summary>
        /// Gets the background adjust rendering size button state.
        /// </summary>
        public bool BackgroundAdjustRenderingSizeButtonState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundAdjustRenderingSizeButtonState : false; }
        }

        /// <summary>
        /// Gets the background original size button state.
        /// </summary>
        public bool BackgroundOriginalSizeButtonState
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundOriginalSizeButtonState : false; }
        }

        /// <summary>
        /// Gets or sets the background brightness value.
        /// </summary>
        /// <value>The background brightness value.</value>
        public double BackgroundBrightnessValue
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundBrightnessValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mBackgroundBrightnessValue = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundBrightness);
                }
            }
        }
        /// <summary>
        /// Gets the background brightness min value.
        /// </summary>
        /// <value>The background brightness min.</value>
        public double BackgroundBrightnessMin
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundBrightnessMin : 0; }
        }
        /// <summary>
        /// Gets the background brightness max value.
        /// </summary>
        /// <value>The background brightness max.</value>
        public double BackgroundBrightnessMax
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundBrightnessMax : 0; }
        }


        /// <summary>
        /// Gets the help click.
        /// </summary>
        /// <value>The help button click.</value>
        public ICommand HelpClick
        {
            // This dialog opens the gradient background help topic.
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.BK_GRADIENT)); }
        }

        /// <summary>
        /// Rendering size to background size 
        /// </summary>
        public ICommand RenderingSizeToBackgroundSize
        {
            // These size buttons send only an action; the engine computes the new size and sends
            // it back through the update event.
            get { return new RelayCommand(x => { _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewRenderingSizeToBackgroundSize); }); }
        }
        /// <summary>
        /// Gets the Background size to original size
        /// </summary>
        public ICommand BackgroundSizeToOriginalSize
        {
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundSizeToOriginalSize)); }
        }

        /// <summary>
        /// Gets the Browse background
        /// </summary>
        public ICommand Browse
        {
            get
            {
                return new RelayCommand(x =>
                    {
                        // A cancelled file dialog gives an empty name, and the current URL is then
                        // left unchanged.
                        string FileName = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(false, false));
                    // Assigning the property rather than the field sends the URL change action.
                    if (!string.IsNullOrEmpty(FileName)) BackgroundUrl = FileName;
                    });

            }
        }

        /// <summary>
        /// Gets the multiply size
        /// </summary>
        public ICommand MultiplySize
        {
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundMultiplySize)); }
        }

        /// <summary>
        /// Divides the size
        /// </summary>
        public ICommand DivideSize
        {
            get { return new RelayCommand(x => _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundDivideSize)); }
        }

        #endregion
        /// <summary>
        /// Links the ViewModel to the engine
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.Background;
            // The gradient background dialog handles the same event, so the handler below keeps
            // only image background updates.
            Engine.Instance.WSubInspector.UIUpdateBackForegroundParam += new SubInspector.UpdateBackForegroundParamHandler(WSubInspector_UIUpdateBackForegroundParam);
        }

        /// <summary>
        /// Unlink the ViewModel
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _BFContainer = null;
            // Removing an equal delegate detaches the handler added in Initialise.
            Engine.Instance.WSubInspector.UIUpdateBackForegroundParam -= new SubInspector.UpdateBackForegroundParamHandler(WSubInspector_UIUpdateBackForegroundParam);
        }

        /// <summary>
        /// Update the BF container
        /// </summary>
        void WSubInspector_UIUpdateBackForegroundParam(WCBackForegroundContainer Container)
        {
            // Only open background dialogs showing an image are taken; other updates leave this
            // view-model unchanged.
            if (Container.Data.mDialogType == BackForegroundData.WEDialogType.eBackground
                && Container.Data.mBackgroundType == BackForegroundData.WEBackgroundType.kBackgroundType2DImage
                && Container.mIsOpen)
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
