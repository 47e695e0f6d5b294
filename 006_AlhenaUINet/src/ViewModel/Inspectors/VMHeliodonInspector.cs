using System.Windows.Input;

using Renderer;
using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.ViewModel.Inspectors
{
    #region VMHeliodonInspector
    /// <summary>
    /// Panel for the selected heliodon: how the sun is placed (position box), its date and time.
    /// It mirrors the engine's heliodon container and writes edits back through ValidateChange.
    /// </summary>
    public class VMHeliodonInspector : VMBaseInspector
    {
        #region Variables
        Renderer.WCHeliodonContainer _HContainer;
        #endregion

        #region Properties
        /// <summary>
        /// By date and place, manual or at 45 degrees: the position box's three buttons.
        /// </summary>
        public HeliodonData.HeliodonPlacement LocationType
        {
            get { return (_HContainer != null) ? _HContainer.Data.mLocationType : HeliodonData.HeliodonPlacement.kByDateAndPlace; }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mLocationType = value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunLocationType);
                }
            }
        }

        /// <summary>
        /// The sun's direction seen from the top: the circle slider and its edit box each write
        /// their own field, as the engine names them.
        /// </summary>
        public double PhiAngle
        {
            get { return (_HContainer != null) ? _HContainer.Data.mPhiAngle : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mPhiAngle = value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunPhi);
                }
            }
        }

        public double PhiAngleDegree
        {
            get { return (_HContainer != null) ? _HContainer.Data.mPhiAngleDegree : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mPhiAngleDegree = value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunPhiValue);
                }
            }
        }

        /// <summary>
        /// The sun's height, on the quarter circle slider.
        /// </summary>
        public double ThetaAngle
        {
            get { return (_HContainer != null) ? _HContainer.Data.mThetaAngle : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mThetaAngle = value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunTheta);
                }
            }
        }

        public double DateSliderMin
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDateSliderMin : 0; }
        }

        public double DateSliderMax
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDateSliderMax : 0; }
        }

        public double DateSliderValue
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDateSliderValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The slider gives a double; the engine counts whole days.
                    _HContainer.Data.mDateSliderValue = (int)value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunDate);
                }
            }
        }

        /// <summary>
        /// The date as day/month, typed in the date box.
        /// </summary>
        public string DateAsString
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDateAsString : ""; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mDateAsString = value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunDateAsString);
                }
            }
        }

        public double DayTimeMin
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDayTimeMin : 0; }
        }

        public double DayTimeMax
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDayTimeMax : 0; }
        }

        public double DayTimeValue
        {
            get { return (_HContainer != null) ? _HContainer.Data.mDayTimeValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mDayTimeValue = (int)value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunTime);
                }
            }
        }

        /// <summary>
        /// The time as hours:minutes, typed in the time box.
        /// </summary>
        public string TimeAsString
        {
            get { return (_HContainer != null) ? _HContainer.Data.mTimeAsString : ""; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _HContainer.Data.mTimeAsString = value;
                    _HContainer.Data.mUndoable = Undoable;
                    _HContainer.ValidateChange(HeliodonData.WEHeliodonAction.kChangeSunTimeAsString);
                }
            }
        }
        #endregion

        #region Commands
        public ICommand OpenSubInspectorLocation
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Location)); }
        }

        public ICommand OpenSubInspectorHeliodonAnimation
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.HeliodonAnim)); }
        }

        public ICommand HelpClick
        {
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.DIALOG_HELIODON)); }
        }
        #endregion

        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorHeliodon;
            // Initialise and Dispose must stay paired, or the engine keeps this panel alive
            // through the handler.
            Engine.Instance.UIUpdateHeliodonData += new Engine.UpdateHeliodonDataHandler(Instance_UIUpdateHeliodonData);
        }

        public override void Dispose()
        {
            base.Dispose();
            Engine.Instance.UIUpdateHeliodonData -= new Engine.UpdateHeliodonDataHandler(Instance_UIUpdateHeliodonData);
        }

        void Instance_UIUpdateHeliodonData(Renderer.WCHeliodonContainer Container)
        {
            //Retrieve info
            _UpdateInProgress = true;
            _HContainer = Container;

            //Refresh UI
            OnPropertyChanged();
            _UpdateInProgress = false;
        }
    }
    #endregion
}
