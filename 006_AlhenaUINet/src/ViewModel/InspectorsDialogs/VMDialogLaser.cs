/*
 * Binds the laser sub-inspector's data (distance to plane, active flag and picking states) to the
 * dialog. It also offers commands for help and for starting plane or distance picking. Initialise
 * tags the dialog as the laser inspector and subscribes to the engine's UIUpdateLaserParam. Each
 * update whose container is marked open is applied under _UpdateInProgress and then opens the
 * dialog; Dispose drops the container and unsubscribes.
 */
using System.Windows;
using System.Windows.Input;

using AlhenaUINet.Wrapper;
using WindowsStyle.EventCommunication;
using WindowsStyle.Commands;
using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogLaser : VMBaseDialog
    {
        private WCLaserContainer _LContainer;

        public double DistanceToPlane { get { return _LContainer != null ? _LContainer.Data.mDistanceToPlane : 0; }
            set 
            {
                if (!_UpdateInProgress)
                {
                    // Requires a container to be present: the write is unguarded, and Dispose
                    // resets _LContainer to null.
                    _LContainer.Data.mDistanceToPlane = value;
                    // Neither setter sets mUndoable, so the container keeps its existing undo
                    // flag.
                    _LContainer.ValidateChange(LaserData.WEViewAction.kChangeDistanceToPlane);
                }
            }
        }

        public bool ActiveFlag
        {
            get { return _LContainer != null && _LContainer.Data.mActiveFlag; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _LContainer.Data.mActiveFlag = value;
                    _LContainer.ValidateChange(LaserData.WEViewAction.kChangeLaserActiveFlag);
                }
            }
        }

        public bool EditEnableState { get { return _LContainer != null && _LContainer.Data.mEditEnableState; } }
        public bool PickingPlaneState { get { return _LContainer != null && _LContainer.Data.mPickingPlaneState; } }
        public bool PickingDistanceState { get { return _LContainer != null && _LContainer.Data.mPickingDistanceState; } }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        AppManager.Instance.LaunchHelp(WHelpType.WE_HELP_LCS_Shader);
                    }
                );
            }
        }

        public ICommand ChangeLaserPlanePicking
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        // Dereferences the container directly, so running it before the first open
                        // update or after Dispose throws NullReferenceException.
                        _LContainer.ChangeLaserPlanePicking();
                    }
                );
            }
        }

        public ICommand ChangeLaserDistanceToPlanePicking
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        _LContainer.ChangeLaserDistanceToPlanePicking();
                    }
                );
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            // Set after base.Initialise so that the close commands inherited from VMBaseDialog
            // target the laser sub-inspector.
            _InspectorType = Renderer.SubInspector.SubInspectorType.Laser;

            Engine.Instance.WSubInspector.UIUpdateLaserParam += WSubInspector_UIUpdateLaserParam;
        }

        public override void Dispose()
        {
            base.Dispose();

            // After this, every getter falls back to 0 or false until a new open update arrives.
            _LContainer = null;
            Engine.Instance.WSubInspector.UIUpdateLaserParam -= WSubInspector_UIUpdateLaserParam;
        }

        private void WSubInspector_UIUpdateLaserParam(WCLaserContainer Container)
        {
            // Updates whose container is not marked open are ignored entirely; they neither
            // refresh the bindings nor set IsOpen to false.
            if (Container.mIsOpen)
            {
                _UpdateInProgress = true;

                _LContainer = Container;

                OnPropertyChanged();

                _UpdateInProgress = false;

                // Raised only after the flag is cleared, so the dialog opens with bindings that
                // already reflect the new container.
                IsOpen = true;
            }
        }
    }
}
