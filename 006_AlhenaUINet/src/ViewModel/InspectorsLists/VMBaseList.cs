/*
 * Base view model for inspector lists that tracks whether its list is the active inspector and
 * builds the context menu for a right-clicked item. Initialise subscribes to InspectorChanged
 * messages and sets IsOpen by comparing each message argument with InspectorType, which the owner
 * must assign; Dispose unsubscribes. The RightClic command asks the renderer's contextual menu
 * manager for the entries of ClickedItem and turns the returned list into ContextItems.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using ICommand = System.Windows.Input.ICommand;
using RelayCommand = WindowsStyle.Commands.RelayCommand;
using ContextMenuItem = AlhenaUINet.ViewModel.Items.ContextMenuItem;
using ContextualMenuMgr = Renderer.ContextualMenuMgr;
using DispatcherHelper = WindowsStyle.Tools.DispatcherHelper;
using EActionType = AlhenaUINet.Wrapper.EActionType;
using WEInspectorKind = Renderer.WEInspectorKind;
using WRightClickParam = Renderer.WRightClickParam;
using BaseListItem = AlhenaUINet.ViewModel.Items.BaseListItem;
using Messager = WindowsStyle.EventCommunication.Messager<AlhenaUINet.Wrapper.EActionType>;
using MessagerArg = WindowsStyle.EventCommunication.MessagerArg<AlhenaUINet.Wrapper.EActionType>;

namespace AlhenaUINet.ViewModel.InspectorsLists
{
    public class VMBaseList : VMBase
    {
        #region private datas
        WEInspectorKind _InspectorType;
        /// <summary>
        /// Replaced as a whole on each right click; it stays null until the first menu is built.
        /// </summary>
        List<ContextMenuItem> _ContextItems = null;
        object _ClickedItem = null;
        bool _IsOpen = false;
        #endregion

        #region Properties
        public List<ContextMenuItem> ContextItems 
        { 
            get { return _ContextItems; } 
            set { _ContextItems = value; OnPropertyChanged("ContextItems"); }
        }
        /// <summary>
        /// Has no change notification; RightClic reads it when executed and casts it to
        /// BaseListItem.
        /// </summary>
        public object ClickedItem
        {
            get { return _ClickedItem; }
            set { _ClickedItem = value; }
        }

        /// <summary>
        /// A plain setter with no notification; its value is compared against each InspectorChanged
        /// message.
        /// </summary>
        public WEInspectorKind InspectorType
        {
            get { return _InspectorType; }
            set { _InspectorType = value; }
        }

        public bool IsOpen
        {
            get { return _IsOpen; }
            set { _IsOpen = value; OnPropertyChanged("IsOpen"); }
        }
        #endregion

        #region Commands
        public ICommand RightClic
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (ClickedItem != null)
                    {
                        // The entries come back through a callback: the renderer passes its item
                        // list, and the assignment runs through
                        // DispatcherHelper.LaunchDispatcherAction with that list as argument.
                        Renderer.Engine.Instance.WContextualMenuMgr.CreateContextMenu(((BaseListItem)ClickedItem).ID,
                            new Action<List<Renderer.ContextMenuItem>>(list =>
                                DispatcherHelper.LaunchDispatcherAction((List<Renderer.ContextMenuItem> arg) =>
                                {
                                    // Clearing first means bindings are notified twice, once with
                                    // null and then with the new list.
                                    if(ContextItems != null)
                                        ContextItems = null;

                                    ContextItems = ContextMenuItem.Create(arg);

                                }, list)));
                    }
                });
            }
        }
        #endregion

        public override void Initialise()
        {
            base.Initialise();
            IsOpen = false;

            Messager.Subscribe(EActionType.InspectorChanged, this, arg =>
            {
                // Arguments of any other type are ignored and leave IsOpen as it was; a matching
                // kind opens this list and any other kind closes it.
                if (arg.Arg is WEInspectorKind)
                {
                    WEInspectorKind type = (WEInspectorKind) arg.Arg;
                    if (InspectorType == type) IsOpen = true;
                    else IsOpen = false; 
                }
            });
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unsubscribes with the same key, this, that Initialise used.
            Messager.Unsubscribe(EActionType.InspectorChanged, this);
        }
    }
}
