/*
 * Binds the filter dialog's controls to a WCFilterContainer that the sub-inspector hands over.
 * Initialise tags the dialog as FilterParam and listens for UIUpdateFilterParam. Each open update
 * stores the container, raises property changes with _UpdateInProgress up, then sets IsOpen.
 * Getters read the container's Data and return false, 0 or black while none is held. Each setter
 * writes one field and calls ValidateChange with its FilterData.WEChangedWhat action; setters and
 * the picking command need a container to have been loaded first.
 */
using System.Windows.Input;
using System.Windows.Media;

using Renderer;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    /// <summary>
    /// Filter dialog: the colour mix, the image settings' saturation, the
    /// depth of field and the edges (hatching) of the rendering. Values come from the container
    /// supplied when the sub-inspector opens, and edits are sent back by action; its Apply and
    /// Cancel close the engine's filter panel.
    /// </summary>
    public class VMDialogFilter : VMBaseDialog
    {
        /// <summary>
        /// Holds the container from the latest open update; it stays null until then and again
        /// after Dispose, and every getter tests it.
        /// </summary>
        WCFilterContainer _FContainer;

        #region Mix
        public bool MixColorFlag
        {
            get { return _FContainer != null ? _FContainer.Data.mMixColorFlag : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mMixColorFlag = value;
                    // Only the flag is named here; the colour itself goes through
                    // kChangeFilterImageMixColor, so switching the mix on or off does not resend
                    // the colour.
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterImageMixColorFlag);
                }
            }
        }

        public Color MixColor
        {
            // Each stored channel is cast to byte, so values from 0 to 255 come through as they
            // are: red 200, green 100, blue 0 gives #C86400, always fully opaque.
            get { return _FContainer != null ? Color.FromRgb((byte)_FContainer.Data.mMixColorRed, (byte)_FContainer.Data.mMixColorGreen, (byte)_FContainer.Data.mMixColorBlue) : Colors.Black; }
            set
            {
                if (!_UpdateInProgress)
                {
                    // Only R, G and B are stored; the alpha of a picked colour is dropped, and the
                    // getter rebuilds the colour with FromRgb.
                    _FContainer.Data.mMixColorRed = value.R;
                    _FContainer.Data.mMixColorGreen = value.G;
                    _FContainer.Data.mMixColorBlue = value.B;
                    // All three channels are written before the single action, so ValidateChange
                    // finds the whole new colour in the data.
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterImageMixColor);
                }
            }
        }
        #endregion

        #region Saturation
        public bool SaturationFlag
        {
            get { return _FContainer != null ? _FContainer.Data.mSaturationFlag : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mSaturationFlag = value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterImageFlag);
                }
            }
        }

        /// <summary>
        /// Read-only state from the engine's data; with no setter, the view can show it but never
        /// send it back.
        /// </summary>
        public bool ImageSettingsState
        {
            get { return _FContainer != null ? _FContainer.Data.mImageSettingsState : false; }
        }

        /// <summary>
        /// Slider bounds come from the engine; with no container both are 0.
        /// </summary>
        public double SaturationMin { get { return _FContainer != null ? _FContainer.Data.mSaturationMin : 0; } }
        public double SaturationMax { get { return _FContainer != null ? _FContainer.Data.mSaturationMax : 0; } }

        public double SaturationValue
        {
            get { return _FContainer != null ? _FContainer.Data.mSaturationValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mSaturationValue = value;
                    // The value is written into the container's data first, because ValidateChange
                    // takes only the action and leaves the engine to read the data.
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterImageSaturationSlider);
                }
            }
        }
        #endregion

        #region DOF
        public bool DofFlag
        {
            get { return _FContainer != null ? _FContainer.Data.mDofFlag : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mDofFlag = value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterDofFlag);
                }
            }
        }

        public bool DofState
        {
            get { return _FContainer != null ? _FContainer.Data.mDofState : false; }
        }

        public double DofSliderMin { get { return _FContainer != null ? _FContainer.Data.mDofSliderMin : 0; } }
        public double DofSliderMax { get { return _FContainer != null ? _FContainer.Data.mDofSliderMax : 0; } }

        public double DofSliderValue
        {
            // The engine's whole number comes back widened to double; a slider moved to 12.7
            // stores 12 and then reads back 12, since the cast truncates toward zero.
            get { return _FContainer != null ? _FContainer.Data.mDofSliderValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The slider gives a double; the engine keeps whole numbers.
                    _FContainer.Data.mDofSliderValue = (int)value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterDofValue);
                }
            }
        }

        /// <summary>
        /// Shown only: the target button toggles picking in the engine, whose data then says it.
        /// </summary>
        public bool DofPickingFlag
        {
            get { return _FContainer != null ? _FContainer.Data.mDofPickingFlag : false; }
        }

        public ICommand ToggleDofPicking
        {
            // A new command is built on each read; its lambda reads _FContainer only when run, so
            // it acts on the container held at that moment.
            get { return new RelayCommand(x => _FContainer.ToggleDofPickingMode()); }
        }
        #endregion

        #region Edge
        public bool HatchingFlag
        {
            get { return _FContainer != null ? _FContainer.Data.mHatchingFlag : false; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mHatchingFlag = value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterHatchingFlag);
                }
            }
        }

        public bool HatchingState
        {
            get { return _FContainer != null ? _FContainer.Data.mHatchingState : false; }
        }

        public double HatchingLineMin { get { return _FContainer != null ? _FContainer.Data.mHatchingLineMin : 0; } }
        public double HatchingLineMax { get { return _FContainer != null ? _FContainer.Data.mHatchingLineMax : 0; } }

        /// <summary>
        /// Unlike the DOF value, the three hatching values keep the slider's double without
        /// truncation.
        /// </summary>
        public double HatchingLineValue
        {
            get { return _FContainer != null ? _FContainer.Data.mHatchingLineValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mHatchingLineValue = value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterHatchingLineSlider);
                }
            }
        }

        /// <summary>
        /// Each hatching slider has its own min and max pair from the engine, all 0 while no
        /// container is held.
        /// </summary>
        public double HatchingTresholdMin { get { return _FContainer != null ? _FContainer.Data.mHatchingTresholdMin : 0; } }
        public double HatchingTresholdMax { get { return _FContainer != null ? _FContainer.Data.mHatchingTresholdMax : 0; } }

        public double HatchingTresholdValue
        {
            get { return _FContainer != null ? _FContainer.Data.mHatchingTresholdValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mHatchingTresholdValue = value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterHatchingTresholdSlider);
                }
            }
        }

        public double HatchingTransparencyMin { get { return _FContainer != null ? _FContainer.Data.mHatchingTransparencyMin : 0; } }
        public double HatchingTransparencyMax { get { return _FContainer != null ? _FContainer.Data.mHatchingTransparencyMax : 0; } }

        public double HatchingTransparencyValue
        {
            get { return _FContainer != null ? _FContainer.Data.mHatchingTransparencyValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _FContainer.Data.mHatchingTransparencyValue = value;
                    _FContainer.ValidateChange(FilterData.WEChangedWhat.kChangeFilterHatchingTransparencySlider);
                }
            }
        }
        #endregion

        public override void Initialise()
        {
            base.Initialise();

            // Set after the base Initialise, so the type is in place once the handler below can be
            // called.
            _InspectorType = SubInspector.SubInspectorType.FilterParam;

            Engine.Instance.WSubInspector.UIUpdateFilterParam += new SubInspector.UpdateFilterParamHandler(WSubInspector_UIUpdateFilterParam);
        }

        public override void Dispose()
        {
            base.Dispose();

            // Cleared so getters fall back to defaults after disposal.
            _FContainer = null;

            // A new delegate still removes the handler added in Initialise, because delegates
            // compare equal by target and method.
            Engine.Instance.WSubInspector.UIUpdateFilterParam -= new SubInspector.UpdateFilterParamHandler(WSubInspector_UIUpdateFilterParam);
        }

        void WSubInspector_UIUpdateFilterParam(WCFilterContainer Container)
        {
            // Only an opening update loads the container and shows the dialog.
            if (Container.mIsOpen)
            {
                // While the guard is up, bindings refreshed by OnPropertyChanged may call setters,
                // and those return without writing the data or calling ValidateChange.
                _UpdateInProgress = true;
                _FContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;

                // Raised only after the refresh, so the dialog opens already showing the new
                // container's values; an update that is not open changes nothing here.
                IsOpen = true;
            }
        }
    }
}
