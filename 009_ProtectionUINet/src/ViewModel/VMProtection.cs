/*
 * Singleton view model that exposes the key-client protection object, filled by events from the
 * protection manager. Init subscribes handlers that expect a reset, then adds, then an end event:
 * reset replaces the list, each add appends to it, and the end event picks the key-client entry as
 * SelectedObject and raises a change notice. Refresh events update the selected object in place,
 * so an end event must have set it first. The activate and deactivate commands pass the selected
 * object's ID to the app manager; reset goes to the engine.
 */
using System.Collections.Generic;
using ProtectionUINet.Wrapper;
using PROTECTION_ProtectionWrapper;
using WindowsStyle.Commands;

namespace ProtectionUINet.ViewModel
{
    public class VMProtection: VMBase<VMProtection>
    {

        List<WCProtectionObjectData> _ProtectionObjectList;
        WCProtectionObjectData _SelectedObject;


        #region Property

        public WCProtectionObjectData SelectedObject
        {
            get { return _SelectedObject; }
            set { _SelectedObject = value; OnPropertyChanged("SelectedObject"); }
        }

        #endregion Property

        #region Commands

        public System.Windows.Input.ICommand ActivateCmd
        {
            get
            {
                // Each get builds a new command, and the lambda reads _SelectedObject only when
                // run, so it uses whatever is selected at that moment.
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenWindowActivation(true, _SelectedObject.mID);
                });
            }
        }


        public System.Windows.Input.ICommand DesactivateCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenWindowActivation(false, _SelectedObject.mID);
                });
            }
        }


        public System.Windows.Input.ICommand ResetCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    WCEngine.Instance.ResetLicenses();
                });
            }
        }
        #endregion Commands


        protected override void Init()
        {
            base.Init();

            WCProtectionMgr.Instance.UIResetProtectionObjectData += delegate
            {
                _ProtectionObjectList = new List<WCProtectionObjectData>();
            };
            
            WCProtectionMgr.Instance.UIAddProtectionObjectData += delegate( WCProtectionObjectData data)
            {
                // Appends to the list created by the most recent reset event.
                _ProtectionObjectList.Add(data);
            };

            WCProtectionMgr.Instance.UIRefreshProtectionObjectData += delegate( WCProtectionObjectData data)
            {
                if( data.mIsKeyClient )
                    _SelectedObject.Update(data);
            };
            
            WCProtectionMgr.Instance.UIEndProtectionObjectData += delegate()
            {
                // If several entries are key clients, the last one wins; if none is,
                // SelectedObject keeps its previous value.
                foreach (WCProtectionObjectData data in _ProtectionObjectList)
                {
                    if (data.mIsKeyClient)
                    {
                        SelectedObject = data;
                    }
                }

                // Notify all the property have changed

                OnPropertyChanged("");
            };
        }

    }
}
