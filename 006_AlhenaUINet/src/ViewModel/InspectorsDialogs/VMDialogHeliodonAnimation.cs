using System.ComponentModel;
using AlhenaUINet.Wrapper;
using Renderer;
using System.Windows.Input;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    #region VMDialogHeliodonAnimation

    /// <summary>
    /// ViewModel for the VMDialogHeliodonAnimation DialogView
    /// </summary>
    public class VMDialogHeliodonAnimation : VMBaseDialog
    {
        #region  attributes

        /// <summary>
        /// The HA Container
        /// </summary>
        private WCHeliodonAnimationContainer _HAContainer;
        #endregion  

        #region properties

        /// <summary>
        ///Gets or sets the windbox and after assigning it value it sends actions to edit mode
        /// </summary>
        public bool WindBox
        {
            // Getters return defaults until the first update supplies a container, since bindings
            // read them before that.
            get { return _HAContainer != null ? _HAContainer.Data.mWindBox : false; }
            set
            {
                // The guard keeps the engine's refresh from being echoed back as a user edit.
                if (!_UpdateInProgress)
                {
                    // Edits before the first update stores a container would dereference null.
                    _HAContainer.Data.mWindBox = value;
                    _HAContainer.ValidateChange(Renderer.HeliodonAnimationData.WEHeliodonAction.kChangeWindBox);
                }
            }
        }

        /// <summary>
        /// Gets the wind power slider min.
        /// </summary>
        /// <value>The wind power slider min.</value>
        public double WindPowerSliderMin
        {
            get { return _HAContainer != null ? _HAContainer.Data.mWindPowerSliderMin : 0; }
        }

        /// <summary>
        /// Gets the wind power slider max.
        /// </summary>
        /// <value>The wind power slider max.</value>
        public double WindPowerSliderMax
        {
            get { return _HAContainer != null ? _HAContainer.Data.mWindPowerSliderMax : 0; }
        }

        /// <summary>
        /// Gets or sets the wind power slider value.
        /// </summary>
        /// <value>The wind power slider value.</value>
        public double WindPowerSliderValue
        {
            get { return _HAContainer != null ? _HAContainer.Data.mWindPowerSliderValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HAContainer.Data.mWindPowerSliderValue = value;
                    _HAContainer.ValidateChange(Renderer.HeliodonAnimationData.WEHeliodonAction.kChangeWindPowerSlider);
                }
            }
        }

        /// <summary>
        /// Gets or sets the win direction degree.
        /// </summary>
        /// <value>The win direction degree.</value>
        public double WinDirectionDegree
        {
            get { return _HAContainer != null ? _HAContainer.Data.mWinDirectionDegree : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HAContainer.Data.mWinDirectionDegree = value;
                    // Direction changes are sent as the direction slider action.
                    _HAContainer.ValidateChange(Renderer.HeliodonAnimationData.WEHeliodonAction.kChangeWindDirection);
                }
            }
        }



        /// <summary>
        /// Gets the help click.
        /// </summary>
        /// <value>The help button click.</value>
        public ICommand HelpClick
        {
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.DIALOG_HELIODON)); }
        }
        #endregion
        /// <summary>
        /// Links the ViewModel to the engine
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = Renderer.SubInspector.SubInspectorType.HeliodonAnim;
            // Dispose removes an equal delegate, which detaches this handler.
            Engine.Instance.WSubInspector.UIUpdateHeliodonAnimationParam += new SubInspector.UpdateHeliodonAnimationParamHandler(WSubInspector_UIUpdateHeliodonAnimationParam);
        }
        /// <summary>
        /// Unlink the ViewModel
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // After Dispose the getters return their defaults.
            _HAContainer = null;
            Engine.Instance.WSubInspector.UIUpdateHeliodonAnimationParam -= new SubInspector.UpdateHeliodonAnimationParamHandler(WSubInspector_UIUpdateHeliodonAnimationParam);
        }

        /// <summary>
        /// Update the HA container
        /// </summary>
        void WSubInspector_UIUpdateHeliodonAnimationParam(WCHeliodonAnimationContainer Container)
        {
            // Updates for a dialog that is not open are ignored entirely.
            if (Container.mIsOpen)
            {
                _UpdateInProgress = true;
                _HAContainer = Container;
                // All property bindings are refreshed from the new container while the guard is
                // still set.
                OnPropertyChanged();
                _UpdateInProgress = false;
                // The dialog is opened only after the update has finished.
                IsOpen = true;
            }

        }
    }


    #endregion
}
