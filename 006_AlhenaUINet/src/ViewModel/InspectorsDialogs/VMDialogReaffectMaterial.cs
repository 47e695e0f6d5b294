/*
 * View model for a reaffect material inspector dialog. Values arrive through the engine's
 * sub-inspector update event, which stores the container and refreshes bindings under
 * _UpdateInProgress. User edits go back through container methods such as SetSelectionMode and
 * SetSelectedMaterial rather than direct field writes. Apply and Cancel both close the dialog and
 * report the closing action to the sub-inspector. Every change to IsOpen also publishes a message
 * that turns preview dropping on or off.
 */
using System.ComponentModel;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using mshtml;

using WindowsStyle;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;

using Renderer;
using AlhenaUINet.ViewModel;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogReaffectMaterial : VMBaseDialog
    {
        /// <summary>
        /// Container from the last open update event; null before it and after Dispose.
        /// </summary>
        private WCReaffectMaterialContainer _RMContainer;

        public ReaffectMaterialData.WESelectionMode SelectionMode
        {
            // With no container this reports eNone, an empty name, a null list and index 0.
            get { return _RMContainer != null ? _RMContainer.Data.mSelectionMode : ReaffectMaterialData.WESelectionMode.eNone; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _RMContainer.SetSelectionMode(value);
                }
            }
        }
        public string NewMaterialName
        {
            get { return _RMContainer != null ? _RMContainer.Data.mNewMaterialName : ""; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _RMContainer.SetNewMaterialName(value);
                }
            }
        }
        public bool MaterialNameState
        {
            get { return _RMContainer != null && _RMContainer.Data.mMaterialNameState; }
        }
        public ArrayList MaterialList
        {
            get { return _RMContainer != null ? _RMContainer.Data.mMaterialList : null; }
        }
        public int MaterialListIndex
        {
            get { return _RMContainer != null ? _RMContainer.Data.mMaterialListIndex : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    // The container handles the selected index; the getter later reads the result
                    // back from its data.
                    _RMContainer.SetSelectedMaterial(value);
                }
            }
        }
        public bool MaterialPopupState
        {
            get { return _RMContainer != null && _RMContainer.Data.mMaterialPopupState; }
        }
        public bool OKState
        {
            get { return _RMContainer != null && _RMContainer.Data.mOKState; }
        }
        public bool CancelState
        {
            get { return _RMContainer != null && _RMContainer.Data.mCancelState; }
        }
        public bool CancelSelectionState
        {
            get { return _RMContainer != null && _RMContainer.Data.mCancelSelectionState; }
        }
        public bool DuplicateOrNotState
        {
            get { return _RMContainer != null && _RMContainer.Data.mDuplicateOrNotState; }
        }
        public bool DuplicateMaterial
        {
            get { return _RMContainer != null && _RMContainer.Data.mDuplicateMaterial; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _RMContainer.SetDuplicateMaterial(value);
                }
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    AppManager.Instance.LaunchHelp(WHelpType.WHELP_INSPECTOR_MATERIAL_REAFFECT_MATERIAL);
                });
            }
        }
        /// <summary>
        /// Hands cancelling the current selection to the container; the dialog stays open.
        /// </summary>
        public ICommand CancelSelectionClick
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    _RMContainer.CancelSelection();
                });
            }
        }
        public override ICommand ApplyClick
        {
            get
            {
                // If TryCreateMaterial returns false, the dialog stays open and nothing is
                // reported to the sub-inspector.
                return new RelayCommand((x) =>
                {
                    // IsOpen is checked first, so a repeated click after closing does not try to
                    // create the material again.
                    if (IsOpen && _RMContainer.TryCreateMaterial())
                    {
                        IsOpen = false;
                        // Closing is reported as eOK only after the material has been created.
                        Renderer.Engine.Instance.WSubInspector.Close(_InspectorType, SubInspector.WEDialogClosingAction.eOK);
                    }
                });
            }
        }
        public  override ICommand CancelClick
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    if( IsOpen )
                    {
                        // The container discards the material before the dialog closes and eCancel
                        // is reported.
                        _RMContainer.CancelMaterial();
                        IsOpen = false;
                        Renderer.Engine.Instance.WSubInspector.Close(_InspectorType, SubInspector.WEDialogClosingAction.eCancel);
                    }
                });
            }
        }
        public override bool IsOpen 
        {
            get
            {
                return base.IsOpen;
            }
            set
            {
                // The message below carries the value just stored, so closing the dialog publishes
                // false and lets drops through again.
                base.IsOpen = value;
                // Transmit state to prevent drops while dialog is open
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.BlockPreviewDrop, null, base.IsOpen));
                // The notification is raised on every set, even if the value did not change.
                OnPropertyChanged("IsOpen");
            }
        }

        public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspector.SubInspectorType.ReaffectMaterial;
            // The inspector type set here is the one passed to Close by Apply and Cancel.
            Renderer.Engine.Instance.WSubInspector.UIUpdateReaffectMaterialParam += new SubInspector.UpdateReaffectMaterialParamHandler(WSubInspector_UIUpdateReaffectMaterialParam);
        }
        public override void Dispose()
        {
            base.Dispose();
            _RMContainer = null;
            Renderer.Engine.Instance.WSubInspector.UIUpdateReaffectMaterialParam -= new SubInspector.UpdateReaffectMaterialParamHandler(WSubInspector_UIUpdateReaffectMaterialParam);
        }
    
        private void WSubInspector_UIUpdateReaffectMaterialParam(WCReaffectMaterialContainer Container)
        {
            // Updates for a closed container are ignored and the previous container is kept.
            if( Container.mIsOpen )
            {
                _UpdateInProgress = true;
                _RMContainer = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
                // Setting IsOpen here publishes the drop-blocking message again on every open
                // update.
                IsOpen = true;
            }
        }
    }
}
