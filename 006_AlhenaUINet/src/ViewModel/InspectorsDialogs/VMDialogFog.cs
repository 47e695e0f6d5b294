using System.ComponentModel;
using System.Windows.Media;
using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;
using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    #region VMDialogFog

    /// <summary>
    /// ViewModel for the Fog DialogView
    /// </summary>
    public class VMDialogFog : VMBaseDialog
    {
        #region attributes
        /// <summary>
        /// The fog container
        /// </summary>
        private WCFogContainer _FContainer;

        /// <summary>
        /// The internal fog color
        /// </summary>
        private Color _FogColor;
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the fog color and after assigning it value it sends actions to edit mode
        /// </summary>
        public Color FogColor
        {
            // The getter returns the cached color set in the update handler; the setter never
            // stores into _FogColor, so the displayed color changes only when the engine sends the
            // next update.
            get { return _FogColor; }
            set
            {
                // While the engine is pushing values into the dialog, setters must not write back,
                // or each refresh would send actions straight back to the engine.
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mColorRed = value.R;
                    _FContainer.Data.mColorGreen = value.G;
                    _FContainer.Data.mColorBlue = value.B;
                    // Each edit sends the action for its own field, so the engine knows which
                    // value changed without comparing the whole data block.
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeColor);
                }
            }
        }
        /// <summary>
        /// Gets or sets the flag and after assigning it value it sends actions to edit mode
        /// </summary>
        public bool Flag
        {
            // Getters fall back to a default while no container has arrived yet, because bindings
            // read the properties before the first engine update.
            get { return _FContainer != null ? _FContainer.Data.mFlag : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The setter has no null check, so edits are only valid after an update
                    // handler has stored a container.
                    _FContainer.Data.mFlag = value;
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeFlag);
                }
            }
        }
        /// <summary>
        /// Gets the fog picking flag
        /// </summary>
        public bool FogPickingFlag
        {
            get { return _FContainer != null ? _FContainer.Data.mFogPickingFlag : false; }
        }

        /// <summary>
        /// Gets or sets the start distance value.
        /// </summary>
        /// <value>The start distance value.</value>
        public double StartDistanceValue
        {
            get { return _FContainer != null ? _FContainer.Data.mStartDistanceValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mStartDistanceValue = value;
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeStartDistance);
                }
            }
        }

        /// <summary>
        /// Gets the end distance slider min value.
        /// </summary>
        /// <value>The end distance slider min.</value>
        public double EndDistanceSliderMin
        {
            get { return _FContainer != null ? _FContainer.Data.mEndDistanceSliderMin : 0; }
        }

        /// <summary>
        /// Gets the end distance slider max value.
        /// </summary>
        /// <value>The end distance slider max.</value>
        public double EndDistanceSliderMax
        {
            get { return _FContainer != null ? _FContainer.Data.mEndDistanceSliderMax : 0; }
        }

        /// <summary>
        /// Gets or sets the end distance slider value.
        /// </summary>
        /// <value>The end distance slider value.</value>
        public double EndDistanceSliderValue
        {
            get { return _FContainer != null ? _FContainer.Data.mEndDistanceSliderValue : 0; }
            set 
            { 
                if(!_UpdateInProgress)
                {
                    _FContainer.Data.mEndDistanceSliderValue = value;
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeEndDistanceSlider);
                }
            }
        }
        /// <summary>
        /// Gets or sets the end distance value.
        /// </summary>
        /// <value>The end distance value.</value>
        public double EndDistanceValue
        {
            get { return _FContainer != null ? _FContainer.Data.mEndDistanceValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mEndDistanceValue = value;
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeEndDistanceEdit);
                }
            }
        }
        /// <summary>
        /// Gets the altitude slider min.
        /// </summary>
        /// <value>The altitude slider min.</value>
        public double AltitudeSliderMin
        {
            get { return _FContainer != null ? _FContainer.Data.mAltitudeSliderMin : 0; }
        }
        /// <summary>
        /// Gets the altitude slider max.
        /// </summary>
        /// <value>The altitude slider max.</value>
        public double AltitudeSliderMax
        {
            get { return _FContainer != null ? _FContainer.Data.mAltitudeSliderMax : 0; }
        }
        /// <summary>
        /// Gets or sets the altitude slider value.
        /// </summary>
        /// <value>The altitude slider value.</value>
        public double AltitudeSliderValue
        {
            get { return _FContainer != null ? _FContainer.Data.mAltitudeSliderValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mAltitudeSliderValue = value;
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeAltitudeSlider);
                }
            }
        }

        /// <summary>
        /// Gets or sets the altitude value.
        /// </summary>
        /// <value>The altitude value.</value>
        public double AltitudeValue
        {
            get { return _FContainer != null ? _FContainer.Data.mAltitudeValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mAltitudeValue = value;
                    _FContainer.ValidateChange(FogData.WEFogAction.kChangeAltitudeEdit);
                }
            }
        }
        /// <summary>
        /// Gets the help click.
        /// </summary>
        /// <value>The help button click.</value>
        public System.Windows.Input.ICommand HelpClick
        {
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.DIALOG_FOG)); }
        }
        /// <summary>
        /// Gets the change fog picking.
        /// </summary>
        /// <value>The change fog picking click.</value>
        public System.Windows.Input.ICommand ChangeFogPicking
        {
            // The command reads _FContainer when it runs, not when it is created, so it uses
            // whichever container the last update stored.
            get { return new RelayCommand(x => _FContainer.ChangeFogPickingMode()); }
        }
        #endregion
        /// <summary>
        /// Links the ViewModel to the engine
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.Fog;
            // Initialise subscribes with a new delegate, and Dispose removes an equal one;
            // delegates with the same target and method compare equal, so the removal matches.
            Engine.Instance.WSubInspector.UIUpdateFogParam += new SubInspector.UpdateFogParamHandler(WSubInspector_UIUpdateFogParam);  
        }
        /// <summary>
        /// Unlink the ViewModel
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // Clearing the container makes every getter return its default until a later update
            // arrives.
            _FContainer = null;
            Engine.Instance.WSubInspector.UIUpdateFogParam -= new SubInspector.UpdateFogParamHandler(WSubInspector_UIUpdateFogParam);
        }

        /// <summary>
        /// Update the fog container and the fog color assigned with the added color to the container
        /// </summary>
        void WSubInspector_UIUpdateFogParam(WCFogContainer Container)
        {
            // Updates for a dialog that is not open are ignored, so the container, cached color
            // and IsOpen stay unchanged.
            if (Container.mIsOpen)
            {
                _UpdateInProgress = true;
                _FContainer = Container;
                // The engine stores channels as numbers and the cast keeps only the low byte, so
                // 256 would show as 0.
                _FogColor = Color.FromRgb((byte)_FContainer.Data.mColorRed, (byte)_FContainer.Data.mColorGreen, (byte)_FContainer.Data.mColorBlue);
                // Raising the change notification with the flag still set lets bindings read the
                // new values without their setters sending actions back.
                OnPropertyChanged();
                _UpdateInProgress = false;
                // IsOpen is set after the flag is cleared, so the dialog opens only once all
                // values are in place.
                IsOpen = true;
            }

        }
    }
    #endregion
}
