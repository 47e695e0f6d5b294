using System.Collections;
using System.Windows.Input;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
    /// <summary>
    /// Environment box of the camera view inspectors (perspective, parallel, VR object): the
    /// background popup and its image, the panels that edit them and the ground. It follows the view the engine last pushed, whose shared view container holds the
    /// background fields and applies them.
    /// </summary>
    public class VMBoxEnvironment : VMBase
    {
        private WCViewBaseContainer _VContainer;

        public ArrayList BackgroundPopup { get { return _VContainer == null ? null : _VContainer.Data.mBackgroundPopup; } }

        public int BackgroundPopupIndex
        {
            get { return _VContainer == null ? 0 : _VContainer.Data.mBackgroundPopupIndex; }
            set
            {
                if (_UpdateInProgress || _VContainer == null)
                    return;
                _VContainer.Data.mBackgroundPopupIndex = value;
                _VContainer.Data.mUndoable = true;
                _VContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewBackgroundCombo);
            }
        }

        public string BackgroundUrl
        {
            get { return _VContainer == null ? "" : _VContainer.Data.mBackgroundUrl; }
            set
            {
                if (_UpdateInProgress || _VContainer == null)
                    return;
                _VContainer.Data.mBackgroundUrl = value;
                _VContainer.Data.mUndoable = true;
                _VContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewBackgroundImage);
            }
        }

        public ICommand OpenSubInspectorGround
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Ground)); }
        }

        /// <summary>
        /// Run as the background choice closes: the chosen background is applied by then, and the
        /// engine's answer tells which panel edits it: the insertion's when the view shows its
        /// insertion, else the gradient's or the image's. No background opens nothing.
        /// </summary>
        public ICommand OpenSubInspectorBackground
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (_VContainer == null)
                        return;
                    ViewDataBase Data = _VContainer.Data;
                    if (Data.mShowInsertion)
                        Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.InsertionBackground);
                    else if (Data.mBackgroundType == ViewDataBase.WEBackgroundType.kBackgroundTypeGradient)
                        Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Gradient);
                    else if (Data.mBackgroundType != ViewDataBase.WEBackgroundType.kBackgroundTypeNone)
                        Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Background);
                });
            }
        }

        public override void Initialise()
        {
            base.Initialise();
            Engine.Instance.UIUpdatePerspectiveData += Instance_UIUpdatePerspectiveData;
            Engine.Instance.UIUpdateParallelData += Instance_UIUpdateParallelData;
            Engine.Instance.UIUpdateVRObjectData += Instance_UIUpdateVRObjectData;
        }

        public override void Dispose()
        {
            base.Dispose();
            Engine.Instance.UIUpdatePerspectiveData -= Instance_UIUpdatePerspectiveData;
            Engine.Instance.UIUpdateParallelData -= Instance_UIUpdateParallelData;
            Engine.Instance.UIUpdateVRObjectData -= Instance_UIUpdateVRObjectData;
        }

        private void Instance_UIUpdatePerspectiveData(WCPerspectiveContainer Container)
        {
            SetContainer(Container.ViewBaseContainer);
        }

        private void Instance_UIUpdateParallelData(WCParallelContainer Container)
        {
            SetContainer(Container.ViewBaseContainer);
        }

        private void Instance_UIUpdateVRObjectData(WCVRObjectContainer Container)
        {
            SetContainer(Container.ViewBaseContainer);
        }

        private void SetContainer(WCViewBaseContainer Container)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // Set around the swap so that the bindings reading the new values write nothing back.
                _UpdateInProgress = true;
                _VContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
            });
        }
    }
}
