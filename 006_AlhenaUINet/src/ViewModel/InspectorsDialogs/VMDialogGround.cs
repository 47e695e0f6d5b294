/*
 * View models for the ground, insertion, cloud and location inspector dialogs, each a VMBaseDialog
 * that mirrors one engine-side container. Initialise registers a handler on
 * Engine.Instance.WSubInspector. When that handler receives a container whose mIsOpen is set, it
 * stores the container, raises a property change with no name under the _UpdateInProgress guard,
 * then sets IsOpen. Bound setters write into the container's Data and call ValidateChange with the
 * matching action code, so the container decides what each edit means. Dispose drops the container
 * and removes the handler, so Initialise must run before any update arrives.
 */
using System;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    //###########################################################
    //#
    //# Dialog Ground
    //#
    //###########################################################
    public class VMDialogGround : VMBaseDialog
    {
        /// <summary>
        /// Container taken from the last open ground update; null until then and again after
        /// Dispose. Getters fall back to defaults while it is null, but setters and commands
        /// dereference it directly, so they need an update to have arrived first.
        /// </summary>
        private WCGroundContainer _GContainer;

        /// <summary>
        /// Getter reports false without a container; the setter stores the flag in Data and asks
        /// the container to validate it with kChangeShowInfiniteGround.
        /// </summary>
        public Boolean ShowInfiniteGround
        {
            get { if (_GContainer != null) return _GContainer.Data.mShowInfiniteGround; return false; }

            set
            {
                // Writes that reach the setter while the update handler is refreshing bindings are
                // dropped, so a refresh never echoes values back into the container or triggers a
                // validation.
                if (!_UpdateInProgress)
                {
                    _GContainer.Data.mShowInfiniteGround = value;
                    _GContainer.ValidateChange(GroundData.WEGroundAction.kChangeShowInfiniteGround);
                }
            }
        }

        /// <summary>
        /// Same pattern as ShowInfiniteGround, reporting 0.0 before a container arrives and
        /// validating edits as kChangeAltitudeEdit.
        /// </summary>
        public Double GroundAltitudeValue
        {
            get { if (_GContainer != null)return _GContainer.Data.mGroundAltitudeValue; return 0.0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _GContainer.Data.mGroundAltitudeValue = value;
                    _GContainer.ValidateChange(GroundData.WEGroundAction.kChangeAltitudeEdit);
                }
            }
        }

        /// <summary>
        /// Unlike the other ground properties, the setter only stores the flag in Data and calls no
        /// ValidateChange; the engine-side toggle goes through the ChangeGroundPicking command
        /// instead.
        /// </summary>
        public Boolean GroundPickingState
        {
            get { if (_GContainer != null) return _GContainer.Data.mGroundPickingState; return false; }
            set { if (!_UpdateInProgress) _GContainer.Data.mGroundPickingState = value; }
        }

        /// <summary>
        /// Base initialisation runs first, then the dialog is tagged as the Ground sub-inspector
        /// and subscribes to ground updates.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.Ground;
            Engine.Instance.WSubInspector.UIUpdateGroundParam += new SubInspector.UpdateGroundParamHandler(WSubInspector_UIUpdateGroundParam);
        }

        public override void Dispose()
        {
            base.Dispose();
            _GContainer = null;
            // A new delegate instance still removes the earlier subscription, because delegates
            // compare equal by target and method.
            Engine.Instance.WSubInspector.UIUpdateGroundParam -= new SubInspector.UpdateGroundParamHandler(WSubInspector_UIUpdateGroundParam);
        }

        /// <summary>
        /// Only updates for an open container are taken; any other update is ignored and leaves the
        /// previous container in place.
        /// </summary>
        private void WSubInspector_UIUpdateGroundParam(WCGroundContainer Container)
        {
            if (Container.mIsOpen)
            {
                // The flag stays set for the whole change notification, so every setter reached
                // through bindings during the refresh returns without touching Data. IsOpen is set
                // only after the flag is cleared, so the dialog opens with values that are already
                // refreshed.
                _UpdateInProgress = true;
                _GContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
                IsOpen = true;
            }
        }

        // Icommand
        public ICommand UseDefaultClick
        {
            get
            {
                // A new RelayCommand is built on every read of the property; it calls into
                // whichever container is current at the moment it executes, not when it was built.
                return new RelayCommand(x =>
                            {
                                _GContainer.UseDefault();
                            });
            }
        }

        public ICommand SetDefaultClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    _GContainer.SetDefault();
                });
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Opens the help topic for the ground inspector; needs no container.
                    AppManager.Instance.LaunchHelp(WHelpType.HELPTYPE_INSP_GROUND);
                });
            }
        }

        public ICommand ChangeGroundPicking
        {
            get
            {
                return new RelayCommand(x =>
                {
                    _GContainer.ChangeGroundPicking();
                });
            }
        }

        public ICommand EditShader
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // The shader edit request is validated first, then the dialog is hidden and
                    // the Ground sub-inspector closed with eOK, so the container sees the request
                    // before the close.
                    _GContainer.ValidateChange(GroundData.WEGroundAction.kEditShader);
                    IsOpen = false;
                    Engine.Instance.WSubInspector.Close(SubInspector.SubInspectorType.Ground, SubInspector.WEDialogClosingAction.eOK);
                });
            }
        }
    }

    //###########################################################
    //#
    //# Dialog Insertion
    //#
    //###########################################################
    public class VMDialogInsertion : VMBaseDialog
    {
        /// <summary>
        /// Container taken from the last open insertion update; setters, commands and the timer
        /// tick dereference it without a null check.
        /// </summary>
        private WCInsertionContainer _IContainer;

        // Preview variable
        private System.Windows.Threading.DispatcherTimer _Timer;
        /// <summary>
        /// True while a calculation started by StartStopClick is running. It chooses the button
        /// label, disables Apply and Cancel, and tells those two commands whether they must stop
        /// the calculation first.
        /// </summary>
        private Boolean _Clicked;

        /// <summary>
        /// Defaults to kNoAxis before a container arrives; edits are validated as
        /// kChangeScaleDefinedBy.
        /// </summary>
        public InsertionData.WEInsertionSizeAxis ScaleDefinedBy
        {
            get
            {
                if (_IContainer != null)
                    return _IContainer.Data.mScaleDefinedBy;
                else
                    return InsertionData.WEInsertionSizeAxis.kNoAxis;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _IContainer.Data.mScaleDefinedBy = value;
                    _IContainer.ValidateChange(InsertionData.WEInsertionAction.kChangeScaleDefinedBy);
                }
            }
        }

        /// <summary>
        /// Read-only: the view can bind to it but only the container changes it.
        /// </summary>
        public Boolean ScaleDefinedByState
        {
            get
            {
                if (_IContainer != null)
                    return _IContainer.Data.mScaleDefinedByState;
                else
                    return false;
            }
        }

        /// <summary>
        /// False before a container arrives; edits are validated as kChangeShow3DModelBox.
        /// </summary>
        public Boolean Show3DModelBox
        {
            get
            {
                if (_IContainer != null)
                    return _IContainer.Data.mShow3DModelBox;
                else
                    return false;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _IContainer.Data.mShow3DModelBox = value;
                    _IContainer.ValidateChange(InsertionData.WEInsertionAction.kChangeShow3DModelBox);
                }
            }
        }

        /// <summary>
        /// Apply and Cancel are offered only while no calculation runs; StartStopClick raises this
        /// property's change so the buttons follow each toggle.
        /// </summary>
        public Boolean ApplyCancelEnabled
        {
            get
            {
                return !_Clicked;
            }
        }

        /// <summary>
        /// Looks up the platform string for the stop label while a calculation runs and the start
        /// label otherwise.
        /// </summary>
        public String ButtonLabel
        {
            get
            {
                return Engine.Instance.GetPlatformString(_Clicked ? "str_InsertionButtonStop" : "str_InsertionButtonStart");
            }
        }

        /// <summary>
        /// Each call resets _Clicked and creates a new DispatcherTimer whose tick forwards to the
        /// container's Idle; the timer is created stopped and only StartStopClick starts it.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.InsertionBackground;
            _Clicked = false;
            _Timer = new System.Windows.Threading.DispatcherTimer();
            // An interval of 0.1 ms asks for ticks as often as the dispatcher can deliver them, so
            // Idle is driven continually on the UI thread while a calculation runs.
            _Timer.Interval = TimeSpan.FromMilliseconds(0.1);
            _Timer.Tick += new EventHandler(_Timer_Tick);
            Engine.Instance.WSubInspector.UIUpdateInsertionParam += new SubInspector.UpdateInsertionParamHandler(WSubInspector_UIUpdateInsertionParam);
        }

        /// <summary>
        /// Detaches the tick handler and the update subscription; the timer itself is stopped only
        /// by ApplyClick, CancelClick and StartStopClick.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _IContainer = null;
            _Timer.Tick -= new EventHandler(_Timer_Tick);
            Engine.Instance.WSubInspector.UIUpdateInsertionParam -= new SubInspector.UpdateInsertionParamHandler(WSubInspector_UIUpdateInsertionParam);
        }

        /// <summary>
        /// Same refresh sequence as the ground dialog: ignore closed containers, refresh under the
        /// guard, then open the dialog.
        /// </summary>
        private void WSubInspector_UIUpdateInsertionParam(WCInsertionContainer Container)
        {
            if (Container.mIsOpen)
            {
                _UpdateInProgress = true;
                _IContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
                IsOpen = true;
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread; the timer is only started after ClicCalculateButton has
        /// been called on a container, so one is present when ticks arrive.
        /// </summary>
        private void _Timer_Tick(object sender, EventArgs e)
        {
            _IContainer.Idle();
        }


        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.LaunchHelp(WHelpType.HELPTYPE_INSP_INSERTIONS);
                });
            }
        }

        /// <summary>
        /// The IsOpen check makes any execution after the dialog has been hidden a no-op. A running
        /// calculation is stopped and its timer halted before the sub-inspector closes with eOK, so
        /// no Idle tick follows the close.
        /// </summary>
        public override ICommand ApplyClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (IsOpen)
                    {
                        IsOpen = false;

                        if (_Clicked)
                        {
                            _IContainer.ClicStopCalculateButton();
                            _Timer.Stop();
                            _Clicked = false;
                        }

                        Engine.Instance.WSubInspector.Close(SubInspector.SubInspectorType.InsertionBackground, SubInspector.WEDialogClosingAction.eOK);
                    }
                });
            }
        }

        /// <summary>
        /// Mirrors ApplyClick step for step, differing only in closing the sub-inspector with
        /// eCancel.
        /// </summary>
        public override ICommand CancelClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (IsOpen)
                    {
                        IsOpen = false;

                        if (_Clicked)
                        {
                            _IContainer.ClicStopCalculateButton();
                            _Timer.Stop();
                            _Clicked = false;
                        }

                        Engine.Instance.WSubInspector.Close(SubInspector.SubInspectorType.InsertionBackground, SubInspector.WEDialogClosingAction.eCancel);
                    }
                });
            }
        }

        /// <summary>
        /// Toggles the run state: the first press calls ClicCalculateButton and starts the timer,
        /// the next calls ClicStopCalculateButton and stops it. Both dependent properties are then
        /// re-announced so the label swaps and Apply and Cancel enable or disable.
        /// </summary>
        public ICommand StartStopClick
        {
            get
            {
                return new RelayCommand(x =>
                                         {
                                             _Clicked = !_Clicked;

                                             if (_Clicked)
                                             {
                                                 _IContainer.ClicCalculateButton();
                                                 _Timer.Start();
                                             }
                                             else
                                             {
                                                 _IContainer.ClicStopCalculateButton();
                                                 _Timer.Stop();
                                             }

                                             OnPropertyChanged("ApplyCancelEnabled");
                                             OnPropertyChanged("ButtonLabel");
                                         });
            }
        }

        /// <summary>
        /// Only the container's insertion parameters are reset; the run state and the timer are
        /// left as they are.
        /// </summary>
        public ICommand ResetClick
        {
            get
            {
                return new RelayCommand(x =>
                                        {
                                            _IContainer.ResetInsertionParameters();
                                        });
            }
        }
    }

    //###########################################################
    //#
    //# Dialog Cloud
    //#
    //###########################################################
    public class VMDialogCloud : VMBaseDialog
    {
        /// <summary>
        /// Container taken from the last open cloud update; the setters and SetRandomClouds
        /// dereference it without a null check.
        /// </summary>
        private WCCloudContainer _LFContainer;
        /// <summary>
        /// Colour built by the update handler from the container's three channel fields; the
        /// SkyMixColor getter returns this copy rather than reading Data.
        /// </summary>
        private System.Windows.Media.Color _SkyMixColor;

        /// <summary>
        /// False before a container arrives; edits are validated as kChangeFlag.
        /// </summary>
        public Boolean CloudFlag
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCloudFlag;
                else
                    return false;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mCloudFlag = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeFlag);
                }
            }
        }

        /// <summary>
        /// False before a container arrives; edits are validated as kChangeMaskSunFlag.
        /// </summary>
        public Boolean CloudsMaskSunFlag
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCloudsMaskSunFlag;
                else
                    return false;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mCloudsMaskSunFlag = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeMaskSunFlag);
                }
            }
        }

        /// <summary>
        /// Edits to the random value are validated as kChangeRandomEdit, a different action from
        /// the kChangeRandomButton sent by SetRandomClouds.
        /// </summary>
        public Double CloudsRandomValue
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCloudsRandomValue;
                else
                    return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mCloudsRandomValue = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeRandomEdit);
                }
            }
        }

        /// <summary>
        /// Read-only bound taken from the container, with no setter; 0.0 until the first update.
        /// </summary>
        public Double CloudSizeMin
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCloudSizeMin;
                else
                    return 0.0;
            }
        }

        public Double CloudSizeMax
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCloudSizeMax;
                else
                    return 0.0;
            }
        }

        /// <summary>
        /// Each cloud-type size below follows the same pattern, with its own action code so the
        /// container can tell which size changed.
        /// </summary>
        public Double CirrusSizeValue
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCirrusSizeValue;
                else
                    return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mCirrusSizeValue = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeCirrusSizeValue);
                }
            }
        }

        public Double CirroCumulusSizeValue
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCirroCumulusSizeValue;
                else
                    return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mCirroCumulusSizeValue = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeCirroCumulusSizeValue);
                }
            }
        }

        public Double CumulusSizeValue
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCumulusSizeValue;
                else
                    return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mCumulusSizeValue = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeCumulusSizeValue);
                }
            }
        }

        public Double StratusSizeValue
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mStratusSizeValue;
                else
                    return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mStratusSizeValue = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeStratusSizeValue);
                }
            }
        }

        /// <summary>
        /// Read-only text taken from the container, an empty string before the first update; the
        /// three cloud texts after it work the same way.
        /// </summary>
        public String Cirrus_Clouds
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCirrus_Clouds;
                else
                    return "";
            }
        }

        public String Stratus_Clouds
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mStratus_Clouds;
                else
                    return "";
            }
        }

        public String Cumulus_Clouds
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCumulus_Clouds;
                else
                    return "";
            }
        }

        public String CirroCumulus_Clouds
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mCirroCumulus_Clouds;
                else
                    return "";
            }
        }

        /// <summary>
        /// Read-only pollution bounds, 0.0 until the first update, paired with the editable
        /// PollutionValue below.
        /// </summary>
        public Double PollutionMin
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mPollutionMin;
                else
                    return 0.0;
            }
        }

        public Double PollutionMax
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mPollutionMax;
                else
                    return 0.0;
            }
        }

        /// <summary>
        /// Edits are validated as kChangePollutionEdit.
        /// </summary>
        public Double PollutionValue
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mPollutionValue;
                else
                    return 0.0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mPollutionValue = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangePollutionEdit);
                }
            }
        }

        /// <summary>
        /// False before a container arrives; edits are validated as kChangeSkyMixFlag.
        /// </summary>
        public Boolean SkyMixFlag
        {
            get
            {
                if (_LFContainer != null)
                    return _LFContainer.Data.mSkyMixFlag;
                else
                    return false;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mSkyMixFlag = value;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeSkyMixFlag);
                }
            }
        }

        public System.Windows.Media.Color SkyMixColor
        {
            get
            {
                return _SkyMixColor;
            }

            // Only the red, green and blue channels are written, so alpha is dropped. _SkyMixColor
            // is not assigned here, so the getter keeps returning the colour captured by the last
            // update until the handler runs again.
            set
            {
                if (!_UpdateInProgress)
                {
                    _LFContainer.Data.mSkyMixColorRed = value.R;
                    _LFContainer.Data.mSkyMixColorGreen = value.G;
                    _LFContainer.Data.mSkyMixColorBlue = value.B;
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeSkyMixColor);
                }
            }
        }


        /// <summary>
        /// Sends kChangeRandomButton without changing any Data field, leaving the whole action to
        /// the container's validation.
        /// </summary>
        public ICommand SetRandomClouds
        {
            get
            {
                return new RelayCommand(x =>
                {
                    _LFContainer.ValidateChange(CloudData.WECloudAction.kChangeRandomButton);
                });
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Opens the help topic for the cloud inspector; needs no container.
                    AppManager.Instance.LaunchHelp(WHelpType.HELPTYPE_INSP_CLOUDS);
                });
            }
        }

        /// <summary>
        /// Base initialisation runs first, then the dialog is tagged as the Cloud sub-inspector and
        /// subscribes to cloud updates.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.Cloud;
            Engine.Instance.WSubInspector.UIUpdateCloudParam += new SubInspector.UpdateCloudParamHandler(WSubInspector_UIUpdateCloudParam);
        }

        public override void Dispose()
        {
            base.Dispose();
            _LFContainer = null;
            Engine.Instance.WSubInspector.UIUpdateCloudParam -= new SubInspector.UpdateCloudParamHandler(WSubInspector_UIUpdateCloudParam);
        }

        /// <summary>
        /// The colour is rebuilt before the change notification, so the SkyMixColor binding reads
        /// the new value during the guarded refresh.
        /// </summary>
        private void WSubInspector_UIUpdateCloudParam(WCCloudContainer Container)
        {
            if (Container.mIsOpen)
            {
                _UpdateInProgress = true;
                _LFContainer = Container;
                // Each channel is narrowed to Byte for Color.FromRgb, so the container is expected
                // to keep every channel within 0 to 255.
                _SkyMixColor = System.Windows.Media.Color.FromRgb((Byte)Container.Data.mSkyMixColorRed,
                                                               (Byte)Container.Data.mSkyMixColorGreen,
                                                               (Byte)Container.Data.mSkyMixColorBlue);
                OnPropertyChanged();
                _UpdateInProgress = false;
                IsOpen = true;
            }
        }
    }


    //###########################################################
    //#
    //# Dialog Location
    //#
    //###########################################################
    public class VMDialogLocation : VMBaseDialog
    {
        /// <summary>
        /// Container taken from the last open location update; IsInEditMode, WorldMapPosition, the
        /// setters and every edit command dereference it without a null check.
        /// </summary>
        private WCLocationContainer _LContainer;
        /// <summary>
        /// Visibilities of the view's normal and edit panels. Every path in this class sets them as
        /// an opposite Visible/Collapsed pair; until the first pair is assigned both hold Visible,
        /// the enum's default.
        /// </summary>
        private System.Windows.Visibility _NormalVisibility;
        private System.Windows.Visibility _EditVisibility;
        /// <summary>
        /// Map position last set by the view or loaded from the container by the update handler.
        /// </summary>
        private System.Windows.Point _WorldMapPosition;
        private Boolean _IsInEditMode;
        private Boolean _IsMapDisplay;

        /// <summary>
        /// Plain view state with a change notification; Dispose and Reset both clear it.
        /// </summary>
        public Boolean IsMapDisplay
        {
            get
            {
                return _IsMapDisplay;
            }
            set
            {
                _IsMapDisplay = value;
                OnPropertyChanged("IsMapDisplay");
            }
        }

        /// <summary>
        /// The setter switches the panel pair and the container's edit flag together, then
        /// notifies. It needs a container, so it must not run before the first update.
        /// </summary>
        public Boolean IsInEditMode
        {
            get
            {
                return _IsInEditMode;
            }
            set
            {
                _IsInEditMode = value;
                if (_IsInEditMode)
                {
                    NormalVisibility = System.Windows.Visibility.Collapsed;
                    EditVisibility = System.Windows.Visibility.Visible;
                    _LContainer.SetEditFlag(true);
                }
                else
                {
                    NormalVisibility = System.Windows.Visibility.Visible;
                    EditVisibility = System.Windows.Visibility.Collapsed;
                    _LContainer.SetEditFlag(false);
                }
                OnPropertyChanged("IsInEditMode");
            }
        }

        /// <summary>
        /// The list comes straight from the container, or null before the first update.
        /// </summary>
        public System.Collections.ArrayList TownPopup
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mTownPopup;
                else
                    return null;
            }
        }

        /// <summary>
        /// 0 before the first update; edits are validated as kChangeTownPopup.
        /// </summary>
        public Int32 TownPopupIndex
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mTownPopupIndex;
                else
                    return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mTownPopupIndex = value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeTownPopup);
                }
            }
        }

        /// <summary>
        /// Read-only; the container decides whether deletion is allowed.
        /// </summary>
        public Boolean DeleteAvailable
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mDeleteAvailable;
                else
                    return false;
            }
        }

        /// <summary>
        /// Town, Longitude, Latitude and TimeZone all travel as strings; this view model does no
        /// parsing and passes each edit to the container with its own action code.
        /// </summary>
        public String Town
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mTown;
                else
                    return "";
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mTown = value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeTown);
                }
            }
        }

        public String Longitude
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mLongitude;
                else
                    return "";
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mLongitude = value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeLongitude);
                }
            }
        }

        public String Latitude
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mLatitude;
                else
                    return "";
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mLatitude = value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeLatitude);
                }
            }
        }

        public String TimeZone
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mTimeZone;
                else
                    return "";
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mTimeZone = value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeTimeZone);
                }
            }
        }

        /// <summary>
        /// False before a container arrives; edits are validated as kChangeDaylightSaving.
        /// </summary>
        public Boolean DaylightSaving
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mDaylightSaving;
                else
                    return false;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mDaylightSaving = value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeDaylightSaving);
                }
            }
        }

        /// <summary>
        /// Bound to the container's mNorthAngleUI field and validated as kChangeSunNorthAngle; 0
        /// before the first update.
        /// </summary>
        public Double NorthAngle
        {
            get
            {
                if (_LContainer != null)
                    return _LContainer.Data.mNorthAngleUI;
                else
                    return 0;
            }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mNorthAngleUI = (Double)value;
                    _LContainer.ValidateChange(LocationData.WELocationAction.kChangeSunNorthAngle);
                }
            }
        }

        /// <summary>
        /// The setter has no _UpdateInProgress guard, so every write reaches the container. The
        /// update handler assigns the backing field directly instead, so a refresh never sends
        /// kChangeWorldMapPosition.
        /// </summary>
        public System.Windows.Point WorldMapPosition
        {
            get
            {
                return _WorldMapPosition;
            }

            set
            {
                _WorldMapPosition = value;
                _LContainer.Data.mWorldMapX = (Double)value.X;
                _LContainer.Data.mWorldMapY = (Double)value.Y;
                _LContainer.ValidateChange(LocationData.WELocationAction.kChangeWorldMapPosition);
            }
        }

        /// <summary>
        /// Assigned only together with EditVisibility, always as the opposite value.
        /// </summary>
        public System.Windows.Visibility NormalVisibility
        {
            get
            {
                return _NormalVisibility;
            }
            set
            {
                _NormalVisibility = value;
                OnPropertyChanged("NormalVisibility");
            }
        }

        public System.Windows.Visibility EditVisibility
        {
            get
            {
                return _EditVisibility;
            }

            set
            {
                _EditVisibility = value;
                OnPropertyChanged("EditVisibility");
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Opens the help topic for the location inspector; needs no container.
                    AppManager.Instance.LaunchHelp(WHelpType.HELPTYPE_INSP_LOCATIONS);
                });
            }
        }

        /// <summary>
        /// Switches to the edit panel, creates a location in the container, then turns on its edit
        /// flag. _IsInEditMode is not touched, so IsInEditMode keeps its earlier value.
        /// </summary>
        public ICommand AddCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    NormalVisibility = System.Windows.Visibility.Collapsed;
                    EditVisibility = System.Windows.Visibility.Visible;
                    _LContainer.AddLocation();
                    _LContainer.SetEditFlag(true);
                });
            }
        }

        /// <summary>
        /// Same as AddCmd without creating a location: the current location is edited in place.
        /// </summary>
        public ICommand EditCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    NormalVisibility = System.Windows.Visibility.Collapsed;
                    EditVisibility = System.Windows.Visibility.Visible;
                    _LContainer.SetEditFlag(true);
                });
            }
        }

        /// <summary>
        /// Asks the container to delete the current location, clears its edit flag and returns to
        /// the normal panel.
        /// </summary>
        public ICommand DelCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    NormalVisibility = System.Windows.Visibility.Visible;
                    EditVisibility = System.Windows.Visibility.Collapsed;
                    _LContainer.DeleteLocation();
                    _LContainer.SetEditFlag(false);
                });
            }
        }

        /// <summary>
        /// Setting IsInEditMode to false repeats the panel switch and SetEditFlag(false), and also
        /// clears the backing flag and notifies the view.
        /// </summary>
        public ICommand SaveCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    NormalVisibility = System.Windows.Visibility.Visible;
                    EditVisibility = System.Windows.Visibility.Collapsed;
                    _LContainer.SetEditFlag(false);
                    IsInEditMode = false;
                });
            }
        }

        /// <summary>
        /// Runs the same steps as SaveCmd and makes no call that restores earlier values.
        /// </summary>
        public ICommand CancelCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    NormalVisibility = System.Windows.Visibility.Visible;
                    EditVisibility = System.Windows.Visibility.Collapsed;
                    _LContainer.SetEditFlag(false);
                    IsInEditMode = false;
                });
            }
        }

        /// <summary>
        /// Base initialisation runs first, then the dialog is tagged as the Location sub-inspector
        /// and subscribes to location updates.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.Location;
            Engine.Instance.WSubInspector.UIUpdateLocationParam += new SubInspector.UpdateLocationParamHandler(WSubInspector_UIUpdateLocationParam);
        }

        /// <summary>
        /// IsMapDisplay is cleared before the container is dropped; edit mode and the panel pair
        /// are left as they are.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.IsMapDisplay = false;
            _LContainer = null;
            Engine.Instance.WSubInspector.UIUpdateLocationParam -= new SubInspector.UpdateLocationParamHandler(WSubInspector_UIUpdateLocationParam);
        }

        /// <summary>
        /// The map position is loaded from the container before the notification, so the
        /// WorldMapPosition getter returns the new point during the guarded refresh.
        /// </summary>
        private void WSubInspector_UIUpdateLocationParam(WCLocationContainer Container)
        {
            if (Container.mIsOpen)
            {
                _UpdateInProgress = true;
                _LContainer = Container;
                _WorldMapPosition = new System.Windows.Point(Container.Data.mWorldMapX, Container.Data.mWorldMapY);
                OnPropertyChanged();
                _UpdateInProgress = false;
                IsOpen = true;
            }
        }

        /// <summary>
        /// Returns the view to its normal, non-editing state and hides the map. Going through
        /// IsInEditMode calls SetEditFlag(false), so a container must already be set when Reset
        /// runs.
        /// </summary>
        public void Reset()
        {
            NormalVisibility = System.Windows.Visibility.Visible;
            EditVisibility = System.Windows.Visibility.Collapsed;
            IsInEditMode = false;
            IsMapDisplay = false;
        }

    }
}
