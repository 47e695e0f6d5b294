/*
 * Exposes the data of one VR object view to the inspector UI. Getters read from the
 * WCVRObjectContainer last pushed by the engine's UIUpdateVRObjectData event, and fall back to
 * empty, zero, false or null before any container arrives. Each setter writes one field of the
 * container's Data, copies the Undoable flag into mUndoable and then calls ValidateChange with the
 * action for that field, so the engine is told which value changed. Initialise must run first to
 * set the inspector kind and subscribe; Dispose removes the subscription.
 */
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using AlhenaUINet.Wrapper;
using System.Windows.Input;
using System.Collections;
using Renderer;

namespace AlhenaUINet.ViewModel.Inspectors
{
    public class VMVRObjectInspector : VMBaseInspector
    {
        /// <summary>
        /// Latest container from the engine; it is null until the first update, which is why every
        /// getter checks it.
        /// </summary>
        private WCVRObjectContainer _VRContainer;


        public string ViewName
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mViewNameString : ""; }
            set
            {
                // _UpdateInProgress is true while Instance_UIUpdateVRObjectData swaps containers
                // and raises change notifications, so a setter reached in that window returns
                // without writing data or calling ValidateChange.
                if (_UpdateInProgress)
                    return;
                // The field is set before ValidateChange so the container already holds the new
                // value when it reports kChangeViewName.
                _VRContainer.Data.mViewNameString = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewName);
            }
        }

        public string FocalLabelString
        {
            // FocalLabelString has no setter; the label text comes only from the container.
            get { return (_VRContainer != null) ? _VRContainer.Data.mFocalLabelString : ""; }
        }

        public double FocaleValue
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mFocalValue : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                // The double from the binding is truncated to int before storing, so 35.9 becomes
                // 35; HpanStep, VpanStep, HorizontalShift and HorizontalAngle do the same, while
                // Radius keeps the full double.
                _VRContainer.Data.mFocalValue = (int)value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeFocal);
            }
        }

        /// <summary>
        /// These are read-only bounds reported by the container; the FocaleValue setter does not
        /// clamp to them.
        /// </summary>
        public double FocaleMax
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mFocalMax : 0; }
        }

        public double FocaleMin
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mFocalMin : 0; }
        }

        /// <summary>
        /// State flags such as FocalState, NavigationState, HpanStepState and VpanStepState have no
        /// setter and change only when a new container arrives.
        /// </summary>
        public bool FocalState
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mFocalState : false; }
        }


        public VRObjectData.WENavigationType Navigation
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mNavigation : VRObjectData.WENavigationType.eNavigation1; }
            set
            {
                if (_UpdateInProgress)
                    return;
                // Navigation is stored as the enum value with no cast or range check, then
                // reported as kChangeVRObjectNavigation.
                _VRContainer.Data.mNavigation = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVRObjectNavigation);
            }
        }

        public bool NavigationState
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mNavigationState : false; }
        }

        public double HpanStep
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mHpanStep : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mHpanStep = (int)value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVRObjectHpanStep);
            }
        }

        public bool HpanStepState
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mHpanStepState : false; }
        }

        public double VpanStep
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mVpanStep : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mVpanStep = (int)value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVRObjectVpanStep);
            }
        }

        public bool VpanStepState
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mVpanStepState : false; }
        }

        public double HorizontalShift
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mHorizontalShift : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mHorizontalShift = (int)value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVRObjectHorizontalShift);
            }
        }

        public double HorizontalAngle
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mHorizontalAngle : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mHorizontalAngle = (int)value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVRObjectHorizontalAngle);
            }
        }

        public double Radius
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mRadius : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mRadius = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVRObjectRadius);
            }
        }


        public string ImagesString
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mImagesString : ""; }
        }

        /// <summary>
        /// The image count text is display-only and is refreshed only through a new container.
        /// </summary>
        public string NBTotalImagesString
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mNBTotalImagesString : ""; }
        }

        /// <summary>
        /// The popup lists are returned as the container's own ArrayList references, or null with
        /// no container; each matching Index property selects within its list and reports 0 when
        /// there is no container.
        /// </summary>
        public ArrayList LightsPopup
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mLightsPopup : null; }
        }

        public int LightsPopupIndex
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mLightsPopupIndex : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mLightsPopupIndex = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeActiveLights);
            }
        }

        public ArrayList NeonShaderPopup
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mNeonShaderPopup : null; }
        }

        public int NeonShaderPopupIndex
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mNeonShaderPopupIndex : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                // Setting an index only stores it and reports the change; the list itself is not
                // modified here.
                _VRContainer.Data.mNeonShaderPopupIndex = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeActiveNeonShaders);
            }
        }

        public ArrayList LayersPopup
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mLayersPopup : null; }
        }

        public int LayersPopupIndex
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mLayersPopupIndex : 0; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mLayersPopupIndex = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeVisibleLayers);
            }
        }

        /// <summary>
        /// Toggling the laser flag reports kChangeLaserActiveFlag; the laser sub-inspector is
        /// opened separately through OpenSubInspectorLaser.
        /// </summary>
        public bool LaserActiveFlag
        {
            get { return (_VRContainer != null) ? _VRContainer.Data.mLaserActiveFlag : false; }
            set
            {
                if (_UpdateInProgress)
                    return;
                _VRContainer.Data.mLaserActiveFlag = value;
                _VRContainer.Data.mUndoable = Undoable;
                _VRContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeLaserActiveFlag);
            }
        }

        #region ICommands

        /// <summary>
        /// Each read of these command properties builds a new RelayCommand; the command ignores its
        /// parameter and asks the engine's sub-inspector manager to show one sub-inspector kind.
        /// </summary>
        public ICommand OpenSubInspectorToneOption
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.ToneSetting);
                });
            }
        }

        public ICommand OpenSubInspectorFilterOption
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.FilterParam);
                });
            }
        }

        public ICommand OpenSubInspectorRendererOption
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.RenderParam);
                });
            }
        }

        public ICommand OpenSubInspectorLaser
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Laser);
                });
            }
        }

        public ICommand OpenSubInspectorCoordinate
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Coordinate);
                });
            }
        }

        /// <summary>
        /// Opens the help for the VR topic through AppManager; the parameter is ignored.
        /// </summary>
        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    AppManager.Instance.LaunchHelp(WHelpType.WE_HELPTYPE_VR);
                });
            }
        }
        #endregion

        /// <summary>
        /// base.Initialise runs first so IsOpen starts false and the InspectorChanged subscription
        /// exists; the kind is then set to kWEInspectorObjectVR so matching messages open this
        /// inspector, and the engine event is hooked last.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorObjectVR;
            Engine.Instance.UIUpdateVRObjectData += new Engine.UpdateVRObjectDataHandler(Instance_UIUpdateVRObjectData);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing a new delegate instance works because delegate removal compares target and
            // method, not the delegate object.
            Engine.Instance.UIUpdateVRObjectData -= new Engine.UpdateVRObjectDataHandler(Instance_UIUpdateVRObjectData);
        }

        /// <summary>
        /// Runs on the thread that raises the engine event, with no dispatcher hop here;
        /// _UpdateInProgress brackets the container swap and the parameterless OnPropertyChanged so
        /// bound controls can reread values from the new container while the setters stay inert.
        /// </summary>
        private void Instance_UIUpdateVRObjectData(WCVRObjectContainer Container)
        {
            _UpdateInProgress = true;
            _VRContainer = Container;
            OnPropertyChanged();
            _UpdateInProgress = false;
        }
    }
}
