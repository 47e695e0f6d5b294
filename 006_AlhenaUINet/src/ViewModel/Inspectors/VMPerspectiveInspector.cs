/*
 * Keeps the last perspective container the engine hands to Instance_UIUpdatePerspectiveData and
 * exposes its Data fields as bindable properties, each falling back to false, an empty string, 0
 * or null until the first container arrives. Each setter writes its field, copies Undoable into
 * mUndoable, then calls ValidateChange with the one view action for that field. While the handler
 * swaps the container and refreshes bindings, _UpdateInProgress is true, so values the view pushes
 * back during that refresh are not sent to the engine again. Initialise subscribes the handler and
 * Dispose removes it; the commands only open sub-inspectors.
 */
using System.Collections;
using System.Windows.Input;

using Renderer;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.Inspectors
{
    #region VMPerspectiveInspector
    /// <summary>
    /// Panel for the perspective view and the boxes it holds (camera, lighting, visibility,
    /// coordinates). It mirrors the engine's perspective container and writes edits back through
    /// ValidateChange.
    /// </summary>
    public class VMPerspectiveInspector : VMBaseInspector
    {
        #region Variables
        /// <summary>
        /// Replaced whole on each engine update and null until the first one, which is why every
        /// getter tests it.
        /// </summary>
        Renderer.WCPerspectiveContainer _PContainer;
        #endregion

        #region Properties
        public bool ArchitectCamera
        {
            get { return (_PContainer != null) ? _PContainer.Data.mArchitectCamera : false; }
            set
            {
                //If no update is in progress, set the info to container and send to the engine the changes
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mArchitectCamera = value;
                    // The field and mUndoable are both set before ValidateChange, so the call goes
                    // out with the data already updated; every setter below keeps this order.
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeArchitectCamera);
                }
            }
        }

        /// <summary>
        /// FocalLabelString, FocaleMax, FocaleMin and FocalState have no setter: the view only
        /// reads them, and they change only when a new container arrives.
        /// </summary>
        public string FocalLabelString
        {
            get { return (_PContainer != null) ? _PContainer.Data.mFocalLabelString : ""; }
        }

        public double FocaleValue
        {
            get { return (_PContainer != null) ? _PContainer.Data.mFocalValue : 0; }
            set
            {
                // The cast truncates toward zero: a slider at 35.7 stores 35, and a later slider
                // event at 35.2 sends 35 again, as no setter compares old and new values.
                if (!_UpdateInProgress)
                {
                    // The slider gives a double; the engine keeps whole numbers.
                    _PContainer.Data.mFocalValue = (int)value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeFocalSlider);
                }
            }
        }

        public double FocaleMax
        {
            get { return (_PContainer != null) ? _PContainer.Data.mFocalMax : 0; }
        }

        public double FocaleMin
        {
            get { return (_PContainer != null) ? _PContainer.Data.mFocalMin : 0; }
        }

        public bool FocalState
        {
            get { return (_PContainer != null) ? _PContainer.Data.mFocalState : false; }
        }

        /// <summary>
        /// The lights of the scene; an entry chosen in the lighting box is the index the engine
        /// switches on or off in this view.
        /// </summary>
        public ArrayList LightsPopup
        {
            // Null, not an empty list, before the first container, so a bound popup shows no
            // entries.
            get { return (_PContainer != null) ? _PContainer.Data.mLightsPopup : null; }
        }

        public int LightsPopupIndex
        {
            get { return (_PContainer != null) ? _PContainer.Data.mLightsPopupIndex : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _PContainer.Data.mLightsPopupIndex = value;
                    _PContainer.Data.mUndoable = Undoable;
                    _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeActiveLights);
                }
            }
        }

        /// <summary>
        /// Same pattern as the lights popup: the list is only read, and just the chosen index is
        /// written back, with kChangeActiveNeonShaders.
        /// </summary>
        public ArrayList NeonShaderPopup
        {
            get { return (_PContainer != null) ? _PContainer.Data.mNeonShaderPopup : null; }
        }

        public int NeonShaderPopupIndex
        {
            get { return (_PContainer != null) ? _PContainer.Data.mNeonShaderPopupIndex : 0; }
            set
            {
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
            get { return (_PContainer != null) ? _PContainer.Data.mLayersPopup : null; }
        }

        /// <summary>
        /// The layers list and index work the same way, with kChangeVisibleLayers as the action.
        /// </summary>
        public int LayersPopupIndex
        {
            get { return (_PContainer != null) ? _PContainer.Data.mLayersPopupIndex : 0; }
            set
            {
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
            get { return (_PContainer != null) ? _PContainer.Data.mLaserActiveFlag : false; }
            set
            {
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
        /// <summary>
        /// Each command getter builds a new RelayCommand on every read and ignores its parameter;
        /// each asks the engine's WSubInspector to show one sub-inspector type.
        /// </summary>
        public ICommand OpenSubInspectorToneOption
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.ToneSetting)); }
        }

        public ICommand OpenSubInspectorFilterOption
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.FilterParam)); }
        }

        public ICommand OpenSubInspectorRendererOption
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.RenderParam)); }
        }

        public ICommand OpenSubInspectorForeground
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Foreground)); }
        }

        public ICommand OpenSubInspectorFog
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Fog)); }
        }

        public ICommand OpenSubInspectorCloud
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Cloud)); }
        }

        /// <summary>
        /// The coordinates box: the laser's settings and the view's coordinates.
        /// </summary>
        public ICommand OpenSubInspectorLaser
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Laser)); }
        }

        public ICommand OpenSubInspectorCoordinate
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Coordinate)); }
        }
        #endregion

        /// <summary>
        /// base.Initialise runs first, then the kind is set and the handler subscribed; nothing
        /// here fetches data, so the properties keep their defaults until the engine raises
        /// UIUpdatePerspectiveData.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorPerspective;
            Engine.Instance.UIUpdatePerspectiveData += new Engine.UpdatePerspectiveDataHandler(Instance_UIUpdatePerspectiveData);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing a newly built delegate works because delegates compare equal when target
            // and method match, so this detaches the handler added in Initialise.
            Engine.Instance.UIUpdatePerspectiveData -= new Engine.UpdatePerspectiveDataHandler(Instance_UIUpdatePerspectiveData);
        }

        /// <summary>
        /// Runs on every engine push; the flag must be cleared after the refresh, or every later
        /// user edit would be dropped by the setters.
        /// </summary>
        void Instance_UIUpdatePerspectiveData(Renderer.WCPerspectiveContainer Container)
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
