/*
 * Exposes a view's coordinate fields from a container sent by the rendering engine's sub-inspector
 * as bindable properties for a dialog, along with visibility values that decide which groups of
 * controls are shown. Initialise subscribes to the engine's view coordinate update event, and
 * Dispose unsubscribes. Each update with mIsOpen set rebuilds the target list, stores the
 * container, recomputes the five visibility fields, publishes the lock state through Messager and
 * raises property changes. Getters fall back to defaults until a container arrives. Setters write
 * into Data and then call ValidateChange with the matching action, unless _UpdateInProgress marks
 * an engine-driven refresh.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;

using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogViewCoordinate : VMBaseDialog
    {
        /// <summary>
        /// Assigned only in the update handler, after _TargetPopupSource is rebuilt, so whenever
        /// this is non-null the list exists as well. Dispose sets it back to null.
        /// </summary>
        WCViewCoordinateContainer _VCContainer;


        /// <summary>
        /// The five visibility values are backed by plain fields that are assigned only in the
        /// update handler. They have no setters.
        /// </summary>
        public Visibility TargetValueVisibility
        {
            get { return _TargetValueVisibility; }
        }
        public Visibility ComboBoxVisibility
        {
            get { return _ComboBoxVisibility; }
        }
        public Visibility LabelVisibility
        {
            get { return _LabelVisibility; }
        }
        public Visibility AnimationVisibility
        {
            get { return _AnimationVisibility; }
        }
        public Visibility TargetVisibility
        {
            get { return _TargetVisibility; }
        }
        public bool CoordinatesState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mCoordinatesState;
                }
                return false;
            }
        }

        /// <summary>
        /// Changing the lock reports kChangeLockCoordinates. LockerState below is read-only and
        /// comes separately from Data.
        /// </summary>
        public bool LockCoordinates
        {
            get
            {
                if ((_VCContainer != null))
                {
                    return _VCContainer.Data.mLockCoordinates;
                }
                return false;
            }
            set
            {
                // Values that bindings push back during a refresh are ignored, so they never reach
                // ValidateChange.
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mLockCoordinates = value;
                    _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeLockCoordinates);
                }
            }
        }

        public bool LockerState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mLockerState;
                }
                return false;
            }
        }

        /// <summary>
        /// Until the first open update these hold the enum default, Visibility.Visible.
        /// </summary>
        Visibility _TargetValueVisibility;
        Visibility _AnimationVisibility;
        Visibility _LabelVisibility;
        Visibility _ComboBoxVisibility;
        Visibility _TargetVisibility;

        /// <summary>
        /// Rebuilt on each open update from the container's first items followed by its popup
        /// entries. It is null before that.
        /// </summary>
        ArrayList _TargetPopupSource = null;
        public ArrayList TargetPopupSource
        {
            get
            {
                return _TargetPopupSource;
            }
        }


        /// <summary>
        /// Index into TargetPopupSource, kept in the container as an unsigned value.
        /// </summary>
        public int TargetTypeIndex
        {
            get
            {
                // The container check short-circuits before TargetPopupSource is touched, so the
                // list, which is null before the first update, is not read then. Indexes larger
                // than the list's Count are shown as 0.
                if (_VCContainer != null && (_VCContainer.Data.mTargetTypeIndex <= TargetPopupSource.Count))
                {
                    return (int)_VCContainer.Data.mTargetTypeIndex;
                }

                return 0;
            }
            set
            {
                // Negative values, such as the -1 a selector reports when nothing is selected, are
                // ignored so they never reach the unsigned field.
                if (!_UpdateInProgress && value >= 0)
                {
                    // The uint and int are both widened to long for this comparison.
                    // ValidateChange runs only for a different index, so re-selecting the current
                    // entry reports nothing.
                    if (_VCContainer.Data.mTargetTypeIndex != value)
                    {
                        _VCContainer.Data.mTargetTypeIndex = (uint)value;
                        _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeTargetKind);
                    }
                }
            }
        }


        /*      PARAMETERS      */

        //Position
        public double PositionX
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionX;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    // Unlike PositionY and PositionUIZ, X skips ValidateChange when the value is
                    // unchanged.
                    if (_VCContainer.Data.mPositionX != value)
                    {
                        _VCContainer.Data.mPositionX = value;
                        _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewPositionX);
                    }
                }
            }
        }
        public double PositionY
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionY;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mPositionY = value;
                    _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewPositionY);
                }
            }
        }
        public double PositionUIZ
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPositionUIZ;
                }
                return 0;
            }
            // Edits to this Z value report kChangeViewPositionUIZ.
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mPositionUIZ = value;
                    _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewPositionUIZ);
                }
            }
        }


        //Target coordinates
        public double TargetX
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetX;
                }
                return 0;
            }
            // Target coordinates report one action per axis, so each edit only touches the axis
            // that changed.
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTargetX = value;
                    _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewTargetX);
                }
            }
        }
        public double TargetY
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetY;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTargetY = value;
                    _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewTargetY);
                }
            }
        }
        public double TargetZ
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetZ;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _VCContainer.Data.mTargetZ = value;
                    _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewTargetZ);
                }
            }
        }



        //Target Angles/Distance
        public double TargetAngleH
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetAngleH;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The angle, distance and altitude setters also check for a container, so
                    // edits made before any update are dropped.
                    if (_VCContainer != null)
                    {
                        _VCContainer.Data.mTargetAngleH = value;
                        _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewTargetAngleH);
                    }
                }

            }
        }
        public double TargetAngleV
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetAngleV;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    if (_VCContainer != null)
                    {
                        _VCContainer.Data.mTargetAngleV = value;
                        _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewTargetAngleV);
                    }
                }
            }
        }
        public double TargetDistance
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetDistance;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    if (_VCContainer != null)
                    {
                        _VCContainer.Data.mTargetDistance = value;
                        _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeViewTargetDistance);
                    }
                }
            }
        }

        /// <summary>
        /// The captions of the three target boxes come from Data, so they can change with each
        /// update.
        /// </summary>
        public string TargetXLabel
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetXLabel;
                }
                return string.Empty;
            }
        }
        public string TargetYLabel
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetYLabel;
                }
                return string.Empty;
            }
        }
        public string TargetZLabel
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mTargetZLabel;
                }
                return string.Empty;
            }
        }

        public bool PickingState
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mPickingState;
                }
                return false;
            }
            // Not gated by _UpdateInProgress. Every write stores the value and then calls
            // ToggleViewReferenceAltitudePickingMode.
            set
            {
                _VCContainer.Data.mPickingState = value;
                _VCContainer.ToggleViewReferenceAltitudePickingMode();
            }
        }


        public float Altitude
        {
            get
            {
                if (_VCContainer != null)
                {
                    return _VCContainer.Data.mAltitude;
                }
                return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    if (_VCContainer != null)
                    {
                        _VCContainer.Data.mAltitude = value;
                        _VCContainer.ValidateChange(ViewCoordinateData.WEViewAction.kChangeAltitudeEdit);
                    }
                }
            }
        }
       

        public ICommand HelpClick
        {
            get
            {
                // A new RelayCommand is built on each read. Executing it opens help for the
                // Tags.InfoInspectorViewCoordinates topic, cast to WHelpType.
                return new RelayCommand(x => AppManager.Instance.LaunchHelp((Renderer.WHelpType)Tags.InfoInspectorViewCoordinates));
            }
        }
        
        public override void Initialise()
        {
            base.Initialise();
            // This dialog is registered as the Coordinate sub-inspector before it subscribes to
            // updates.
            _InspectorType = SubInspector.SubInspectorType.Coordinate;
            Renderer.Engine.Instance.WSubInspector.UIUpdateViewCoordinateParam += new SubInspector.UpdateViewCoordinateParamHandler(WSubInspector_UIUpdateViewCoordinateParam);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Clearing the container makes the getters fall back to their defaults. The visibility
            // fields and TargetPopupSource keep their last values.
            _VCContainer = null;

            // Removing a new delegate instance works because delegates compare equal when they
            // wrap the same method on the same target.
            Renderer.Engine.Instance.WSubInspector.UIUpdateViewCoordinateParam -= new SubInspector.UpdateViewCoordinateParamHandler(WSubInspector_UIUpdateViewCoordinateParam);

        }


        private void WSubInspector_UIUpdateViewCoordinateParam(WCViewCoordinateContainer Container)
        {
            // An update with mIsOpen false is ignored entirely, so nothing from it is shown.
            if (Container.mIsOpen)
            {
                // Set before anything changes, so bindings that write values back during the
                // refresh hit the guarded setters and do not call ValidateChange.
                _UpdateInProgress = true;
                IsOpen = true;
                // A fresh list is built on each update, and either part is skipped when null. For
                // example, first items [a] and popup entries [b, c] give [a, b, c], so
                // TargetTypeIndex 2 selects c.
                _TargetPopupSource = new System.Collections.ArrayList();
                if (Container.Data.mTargetPopupFirstItems != null)
                {
                    _TargetPopupSource.AddRange(Container.Data.mTargetPopupFirstItems);
                }
                if (Container.Data.mTargetPopup != null)
                {
                    _TargetPopupSource.AddRange(Container.Data.mTargetPopup);
                }

                _VCContainer = Container;


                // All five start collapsed, so each update recomputes them from scratch instead of
                // keeping a Visible value from an earlier container.
                _TargetVisibility = Visibility.Collapsed;
                _TargetValueVisibility = Visibility.Collapsed;
                _AnimationVisibility = Visibility.Collapsed;
                _ComboBoxVisibility = Visibility.Collapsed;
                _LabelVisibility = Visibility.Collapsed;

                // The published flag is true when the coordinates are not locked. It is sent
                // before the property changes are raised.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.LockCoordinate, _VCContainer.Data.mLockCoordinates == false));

                if (_VCContainer.Data.mShowTargetValues)
                {
                    _TargetValueVisibility = Visibility.Visible;
                    _TargetVisibility = Visibility.Visible;
                }
                if (_VCContainer.Data.mShowTargetMenu)
                {
                    _ComboBoxVisibility = Visibility.Visible;
                }
                if (_VCContainer.Data.mShowTargetLabel)
                {
                    _LabelVisibility = Visibility.Visible;
                }
                // Checked last so it overrides mShowTargetValues. With both set, the target values
                // are collapsed while the target and animation groups are visible.
                if (_VCContainer.Data.mUseOnPathTargetValues)
                {
                    _TargetValueVisibility = Visibility.Collapsed;
                    _AnimationVisibility = Visibility.Visible;
                    _TargetVisibility = Visibility.Visible;
                }

                OnPropertyChanged();
                // Raised by name after the general notification and still under _UpdateInProgress,
                // so any index the selector writes back is ignored by the setter.
                OnPropertyChanged("TargetTypeIndex");

                // Cleared last, so later edits from the dialog reach ValidateChange again.
                _UpdateInProgress = false;
            }
        }
        
        
    }
}
