using System.Collections;
using System.ComponentModel;
using System.Windows.Input;

using Renderer;
using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.ViewModel.Inspectors
{
    #region VMParallelInspector
    /// <summary>
    /// Panel for the parallel view. It mirrors the engine's parallel container and writes edits
    /// back through ValidateChange.
    /// </summary>
    public class VMParallelInspector : VMBaseInspector
    {
        #region Variables
        Renderer.WCParallelContainer _PContainer;
        #endregion

        #region Properties
        public string ViewName
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mViewNameString;
                }
                
                //If container is null return an empty string
                return "";
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mViewNameString = value;
                    // The undo flag is stored on the data before validating, so the engine sees it
                    // together with this change.
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewName);
                }
            }
        }

        public Renderer.ParallelData.WEProjectedViewType ProjectedViewType
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mProjectedViewType;
                }

                //If container is null return kNone
                return ParallelData.WEProjectedViewType.ProjNone;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mProjectedViewType = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ParallelData.WEViewAction.kChangeProjectionType);
                }
            }
        }

        /// <summary>
        /// Read-only flag coming from the engine. It is refreshed only through the broadcast in the
        /// update handler.
        /// </summary>
        public bool ProjectedViewTypeState
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mProjectedViewTypeState;
                }

                //else, return false;
                return false;
            }
        }

        public double ModelWidth
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mModelWidth;
                }

                //If container is null return an empty double
                return 0;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mModelWidth = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ParallelData.WEViewAction.kChangeModelWidth);
                }
            }
        }

        public bool ModelWidthState
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mModelWidthState;
                }

                //else, return false;
                return false;
            }
        }

        public double ZAxisRotationEdit
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mZAxisRotationEdit;
                }

                //If container is null return an empty double
                return 0;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mZAxisRotationEdit = value;
                    _PContainer.Data.mUndoable = Undoable;
                    // The edit box and the slider both report the same kZAxisRotation action, but
                    // each writes its own field.
                    _PContainer.ValidateChange(ParallelData.WEViewAction.kChangeZAxisEdit);
                }
            }
        }

        public double ZAxisRotationSlider
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mZAxisRotationSlider;
                }

                //If container is null return an empty double
                return 0;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mZAxisRotationSlider = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ParallelData.WEViewAction.kChangeZAxisEdit);
                }
            }
        }

        public bool ZAxisRotationState
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mZAxisRotationState;
                }

                //else, return false;
                return false;
            }
        }

        public ArrayList LightsPopup
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mLightsPopup;
                }

                //If container is null return null
                return null;
            }
        }

        public int LightsPopupIndex
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mLightsPopupIndex;
                }

                //If container is null return 0
                return 0;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mLightsPopupIndex = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeActiveLights);
                }
            }
        }

        public ArrayList NeonShaderPopup
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mNeonShaderPopup;
                }

                //If container is null return null
                return null;
            }
        }

        public int NeonShaderPopupIndex
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mNeonShaderPopupIndex;
                }

                //If container is null return 0
                return 0;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mNeonShaderPopupIndex = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeActiveNeonShaders);
                }
            }
        }

        public ArrayList LayersPopup
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mLayersPopup;
                }

                //If container is null return null
                return null;
            }
        }

        public int LayersPopupIndex
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mLayersPopupIndex;
                }

                //If container is null return 0
                return 0;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mLayersPopupIndex = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVisibleLayers);
                }
            }
        }

        public bool LaserActiveFlag
        {
            get
            {
                //if container is not null, return the good info
                if (_PContainer != null)
                {
                    return _PContainer.Data.mLaserActiveFlag;
                }

                //else, return false;
                return false;
            }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mLaserActiveFlag = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeLaserActiveFlag);
                }
            }
        }
        #endregion

        #region Commands
        public ICommand OpenSubInspectorToneOption
        {
            get
            {
                return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.ToneSetting));
            }
        }

        public ICommand OpenSubInspectorFilterOption
        {
            get
            {
                return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.FilterParam));
            }
        }

        public ICommand OpenSubInspectorRendererOption
        {
            get
            {
                return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.RenderParam));
            }
        }

        public ICommand OpenSubInspectorLaser
        {
            get
            {
                return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Laser));
            }
        }

        public ICommand OpenSubInspectorCoordinate
        {
            get
            {
                return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Coordinate));
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.kParallelView));
            }
        }
        #endregion


        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorOrtho;
            // Initialise and Dispose must stay paired, or the engine keeps this panel alive
            // through the handler.
            Engine.Instance.UIUpdateParallelData += new Engine.UpdateParallelDataHandler(Instance_UIUpdateParallelData);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing a new delegate instance works because delegate equality compares the target
            // and the method.
            Engine.Instance.UIUpdateParallelData -= new Engine.UpdateParallelDataHandler(Instance_UIUpdateParallelData);
        }

        void Instance_UIUpdateParallelData(Renderer.WCParallelContainer Container)
        {
            //Retrieve info
            _UpdateInProgress = true;
            _PContainer = Container;

            //Refresh UI
            OnPropertyChanged();
            _UpdateInProgress = false;
        }

    }
    #endregion
}
