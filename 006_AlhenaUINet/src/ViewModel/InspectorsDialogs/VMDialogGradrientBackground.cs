using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;
using Renderer;
using System.Windows.Input;
using System.Windows.Media;
using WCTools;
using WindowsStyle.Tools;
namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    #region VMDialogGradrientBackground

    /// <summary>
    /// ViewModel for the VMDialogGradrientBackground DialogView
    /// </summary>
    public class VMDialogGradrientBackground : VMBaseDialog
    {
        #region Attributes
        /// <summary>
        /// The BF Container
        /// </summary>
        private WCBackForegroundContainer _BFContainer;
        /// <summary>
        /// The internal  color A
        /// </summary>
        private Color _ColorA;
        /// <summary>
        /// The internal  color B
        /// </summary>
        private Color _ColorB;
        /// <summary>
        /// The internal  color C
        /// </summary>
        private Color _ColorC;
        /// <summary>
        /// The internal  color D
        /// </summary>
        private Color _ColorD;
        #endregion

        #region Properties


        /// <summary>
        ///Gets or sets the color A and after assigning its value it sends actions to edit mode
        /// </summary>
        public Color ColorA
        {
            get { return _ColorA; }
            set
            {
                // Unlike the fog color, the cached value is stored before the guard, so the update
                // handler can set it through this setter without sending an action.
                _ColorA = value;
                if (!_UpdateInProgress)
                {
                    // Only R, G and B are sent; the alpha channel is dropped.
                    _BFContainer.Data.mGradientColorARed = (int)value.R;
                    _BFContainer.Data.mGradientColorAGreen = (int)value.G;
                    _BFContainer.Data.mGradientColorABlue = (int)value.B;
                    _BFContainer.ValidateChange(Renderer.BackForegroundData.WEViewAction.kChangeViewGradientA);
                }
            }
        }

        /// <summary>
        ///Gets or sets the color B and after assigning its value it sends actions to edit mode
        /// </summary>
        public Color ColorB
        {
            get { return _ColorB; }
            set
            {
                _ColorB = value;
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mGradientColorBRed = (int)value.R;
                    _BFContainer.Data.mGradientColorBGreen = (int)value.G;
                    _BFContainer.Data.mGradientColorBBlue = (int)value.B;
                    _BFContainer.ValidateChange(Renderer.BackForegroundData.WEViewAction.kChangeViewGradientB);
                }
            }
        }

        /// <summary>
        ///Gets or sets the color C and after assigning its value it sends actions to edit mode
        /// </summary>
        public Color ColorC
        {
            get { return _ColorC; }
            set
            {
                _ColorC = value;
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mGradientColorCRed = (int)value.R;
                    _BFContainer.Data.mGradientColorCGreen = (int)value.G;
                    _BFContainer.Data.mGradientColorCBlue = (int)value.B;
                    _BFContainer.ValidateChange(Renderer.BackForegroundData.WEViewAction.kChangeViewGradientC);
                }
            }
        }
        /// <summary>
        ///Gets or sets the color D and after assigning its value it sends actions to edit mode
        /// </summary>
        public Color ColorD
        {
            get { return _ColorD; }
            set
            {
                _ColorD = value;
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mGradientColorDRed = (int)value.R;
                    _BFContainer.Data.mGradientColorDGreen = (int)value.G;
                    _BFContainer.Data.mGradientColorDBlue = (int)value.B;
                    _BFContainer.ValidateChange(Renderer.BackForegroundData.WEViewAction.kChangeViewGradientD);
                }
            }
        }


        /// <summary>
        /// Gets or sets the gradient horizon roll and after assigning its value it sends actions to edit mode
        /// </summary>
        public double GradientHorizonRoll
        {
            // The getter defaults to 0 while no container is set, but the setter dereferences the
            // container without checking.
            get { return _BFContainer != null ? _BFContainer.Data.mGradientHorizonRoll : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mGradientHorizonRoll = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewGradientHorizonRoll);
                }
            }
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
        /// Gets or sets the background brightness slider value.
        /// </summary>
        /// <value>The background brightness slider value.</value>
        public double BackgroundBrightnessSliderValue
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundBrightnessSliderValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BFContainer.Data.mBackgroundBrightnessSliderValue = value;
                    _BFContainer.ValidateChange(BackForegroundData.WEViewAction.kChangeViewBackgroundBrightnessSlider);
                }
            }
        }
        /// <summary>
        /// Gets the background brightness slider min.
        /// </summary>
        /// <value>The background brightness slider min.</value>
        public double BackgroundBrightnessSliderMin
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundBrightnessSliderMin : 0; }
        }
        /// <summary>
        /// Gets the background brightness slider max.
        /// </summary>
        /// <value>The background brightness slider max.</value>
        public double BackgroundBrightnessSliderMax
        {
            get { return _BFContainer != null ? _BFContainer.Data.mBackgroundBrightnessSliderMax : 0; }
        }



        /// <summary>
        /// Gets the help click.
        /// </summary>
        /// <value>The help button click.</value>
        public ICommand HelpClick
        {
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.BK_GRADIENT)); }
        }


        #endregion
        /// <summary>
        /// Links the ViewModel to the engine
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            // This view-model and the image background one subscribe to the same engine event, so
            // each filters updates by dialog and background type.
            _InspectorType = SubInspector.SubInspectorType.Gradient;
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
        /// Update the BF container and the colors of the BF
        /// </summary>
        void WSubInspector_UIUpdateBackForegroundParam(WCBackForegroundContainer Container)
        {
            //Only for the gradient background case
            if (Container.Data.mDialogType == BackForegroundData.WEDialogType.eBackground
                && Container.Data.mBackgroundType == BackForegroundData.WEBackgroundType.kBackgroundTypeGradient
                && Container.mIsOpen)
            {
                // The flag must be set before the color properties are assigned, or each
                // assignment would send a color action back to the engine.
                _UpdateInProgress = true;
                _BFContainer = Container;
                // The cast keeps only the low byte of each channel, so a stored 300 becomes 44.
                ColorA = Color.FromRgb((byte)Container.Data.mGradientColorARed, (byte)Container.Data.mGradientColorAGreen, (byte)Container.Data.mGradientColorABlue);
                ColorB = Color.FromRgb((byte)Container.Data.mGradientColorBRed, (byte)Container.Data.mGradientColorBGreen, (byte)Container.Data.mGradientColorBBlue);
                ColorC = Color.FromRgb((byte)Container.Data.mGradientColorCRed, (byte)Container.Data.mGradientColorCGreen, (byte)Container.Data.mGradientColorCBlue);
                ColorD = Color.FromRgb((byte)Container.Data.mGradientColorDRed, (byte)Container.Data.mGradientColorDGreen, (byte)Container.Data.mGradientColorDBlue);
                // Bindings are refreshed while the flag is still set, so any value they push back
                // does not reach the engine.
                OnPropertyChanged();
                _UpdateInProgress = false;


                // The dialog opens only for an open gradient background update.
                IsOpen = true;
            }
        }
    }

    #endregion
}
