/*
 * Exposes the current panorama node's data to the panorama inspector and writes user edits back to
 * the engine. The engine reports a new panorama container through an event, which this class
 * handles on the dispatcher by swapping `_PContainer` and refreshing all bindings while
 * `_UpdateInProgress` is set. Every setter checks that flag first, so values pushed into the view
 * during a refresh are not sent back as edits. A real edit writes into `_PContainer.Data`, sets
 * its undo flag and calls `ValidateChange` with the matching action so the engine can apply it.
 * Getters return false or 0.0 until a container has arrived.
 */
using System;
using System.Windows.Input;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Inspectors
{
    public class VMPanoramaInspector : VMBaseInspector
    {
        #region Variables
        /// <summary>
        /// Latest container received from the engine, or null before the first update; read by
        /// every getter and written by every setter.
        /// </summary>
        private WCPanoramaV2Container _PContainer;
        #endregion Variables

        #region Properties
        /// <summary>
        /// The panorama controls are active only when a container exists and it is not a pano node.
        /// </summary>
        public bool PanoramaState { get { return _PContainer != null && !_PContainer.Data.mIsPanoNode; } }
        public bool CoordinatesState { get { return _PContainer != null && _PContainer.Data.mCoordinatesState; } }
        public bool LockCoordinates
        {
            get
            {
                return _PContainer != null && _PContainer.Data.mLockCoordinates;
            }
            set
            {
                // Returns early while a refresh is in progress, so a binding update caused by the
                // refresh is not treated as a user change.
                if (_UpdateInProgress)
                    return;

                _PContainer.Data.mLockCoordinates = value;
                // Lock changes are always marked undoable, whereas the position setters use the
                // inherited `Undoable` value.
                _PContainer.Data.mUndoable = true;
                _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeLockCoordinates);
            }
        }
        public bool LockerState { get { return _PContainer != null && _PContainer.Data.mLockerState; } }
        public double PositionX
        {
            get
            {
                if (_PContainer != null)
                    return _PContainer.Data.mPositionX;
                return 0.0;
            }
            set
            {
                // Besides the refresh guard, an unchanged X value returns early, so no change
                // action is sent to the engine.
                if (_UpdateInProgress || _PContainer.Data.mPositionX == value)
                    return;

                _PContainer.Data.mPositionX = value;
                _PContainer.Data.mUndoable = Undoable;
                _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewPositionX);
            }
        }
        public double PositionY
        {
            get
            {
                if (_PContainer != null)
                    return _PContainer.Data.mPositionY;
                return 0.0;
            }
            set
            {
                if (_UpdateInProgress)
                    return;

                _PContainer.Data.mPositionY = value;
                _PContainer.Data.mUndoable = Undoable;
                _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewPositionY);
            }
        }

        public double PositionZ
        {
            get
            {
                if (_PContainer != null)
                    return _PContainer.Data.mPositionZ;
                return 0.0;
            }
            set
            {
                if (_UpdateInProgress)
                    return;

                _PContainer.Data.mPositionZ = value;
                _PContainer.Data.mUndoable = Undoable;
                _PContainer.ValidateChange(ViewDataBase.WEViewAction.kChangeViewPositionZ);
            }
        }

        public ICommand OpenSubInspectorToneOption
        {
            get
            {
                // Each read of a command property builds a new `RelayCommand`, so the command is
                // not cached between reads.
                return new RelayCommand(x =>
                    {
                        Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.ToneSetting);
                    });
            }
        }

        public ICommand OpenSubInspectorFilterOption
        {
            get
            {
                return new RelayCommand(x =>
                    {
                        Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.FilterParam);
                    });
            }
        }

        public ICommand OpenSubInspectorRendererOption
        {
            get
            {
                return new RelayCommand(x =>
                    {
                        Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.RenderParam);
                    });
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand( x => Wrapper.AppManager.Instance.LaunchHelp(WHelpType.ePanoramaInspector));
            }
        }
        #endregion Properties

        #region Methods
        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorPanorama;
            // Subscribes to container updates; `Dispose` removes the same handler so the engine no
            // longer holds this view model.
            Engine.Instance.UIUpdatePanoramaV2Data += _Instance_UIUpdatePanoramaV2Data;
        }

        public override void Dispose()
        {
            base.Dispose();
            Engine.Instance.UIUpdatePanoramaV2Data -= _Instance_UIUpdatePanoramaV2Data;
        }

        void _Instance_UIUpdatePanoramaV2Data(WCPanoramaV2Container Container)
        {
            // The engine event is marshalled to the dispatcher, so the field swap and the
            // notifications happen on the UI thread.
            DispatcherHelper.LaunchDispatcherAction((Action)delegate
                {
                    _UpdateInProgress = true;
                    _PContainer = Container;
                    // The notification is raised while the guard flag is still set, so any setter
                    // reached through the bindings during this refresh returns early.
                    OnPropertyChanged();
                    _UpdateInProgress = false;
                });
        }
        #endregion Methods
    }
}
