/*
 * Drives the panorama list inspector: a tree of PanoramaV2Item entries built from PanoramaV2Mgr
 * events, plus position fields and commands that forward to the manager. A rebuild arrives as
 * reset, then one add per node, then end: reset creates a fresh staging collection, adds fill it
 * in order, and end either adopts it as PanoramaV2 or hands it to CopyTree with the existing tree.
 * Refresh and selection events patch items in place, and container updates from the engine replace
 * the data behind the position and button properties. The event handlers post their work through
 * DispatcherHelper.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.ViewModel.ToolBars;
using Renderer;
using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools;
using WindowsStyle.Controls;

namespace AlhenaUINet.ViewModel.InspectorsLists
{
    public class VMListPanoramaV2 : VMBaseList
    {
        private ObservableCollection<string> _ListOrderList;
        private WCPanoramaV2Container _PV2Container;
        private PanoramaV2Item _SelectedItem;
        private bool _CanDelete;
        private ObservableCollection<BaseListItem> _PanoramaV2;
        /// <summary>
        /// Staging collection that a rebuild fills between the reset and end events; the refresh
        /// handlers use it in place of PanoramaV2 while PanoramaV2 is still null.
        /// </summary>
        private ObservableCollection<BaseListItem> _Tmp;
        /// <summary>
        /// Tree control captured by the Loaded command; it is null until then, so every use checks
        /// it.
        /// </summary>
        private MultiTreeView _TreeView;
        /// <summary>
        /// Position of the selected item seen during the current rebuild, or -1 when there is none
        /// or it has already been scrolled to.
        /// </summary>
        private Int32 _IndexToScroll;
        /// <summary>
        /// Next insertion position in _Tmp; it is reset to 0 at each rebuild and increased once per
        /// added item.
        /// </summary>
        private int _Index;

        /// <summary>
        /// Reads and writes go straight to the manager, casting between int and WEListOrder with no
        /// range check; only the setter raises a change notification.
        /// </summary>
        public int ListOrder
        {
            get { return (int)Engine.Instance.WPanoramaV2Mgr.GetListOrder(); }
            set
            {
                Engine.Instance.WPanoramaV2Mgr.SetListOrder((PanoramaV2Mgr.WEListOrder)value);
                OnPropertyChanged("ListOrder");
            }
        }
        /// <summary>
        /// The text lives in the manager, not in this view model, so reads reflect the manager's
        /// current value.
        /// </summary>
        public string InputText
        {
            get { return (Engine.Instance.WPanoramaV2Mgr.GetInputText()); }
            set
            {
                Engine.Instance.WPanoramaV2Mgr.SetInputText(value);
                OnPropertyChanged("InputText");
            }
        }

        public bool MakeFirstNodeButtonState
        {
            get
            {
                if (_PV2Container != null)
                    return _PV2Container.Data.mMakeFirstNodeButtonState;
                return false;
            }
        }

        public string  MakeFirstNodeButtonTitle
        {
            get
            {
                if (_PV2Container!=null)
                    return _PV2Container.Data.mMakeFirstNodeButtonTitle;
                return "";
            }
         }

        public bool IsPanoNode
        {
            get
            {
                if (_PV2Container != null)
                    return _PV2Container.Data.mIsPanoNode;
                return false;
            }
        }

        public double PositionX 
        { 
            get
            { 
                if (_PV2Container != null)
                    return _PV2Container.Data.mPositionX;
                return 0;
            }
            set 
            {
                // _UpdateInProgress is set while Instance_UIUpdatePanoramaV2Data installs a new
                // container, so setter calls in that window are ignored.
                if (_UpdateInProgress)
                    return;
                // Unlike the Y and Z setters, X reports a change only when the value differs, so
                // writing the same value back does not call ValidateChange.
                if (_PV2Container.Data.mPositionX != value)
                {
                    _PV2Container.Data.mPositionX = value;
                    _PV2Container.Data.mUndoable = Undoable;
                    _PV2Container.ValidateChange(ViewDataBase.WEViewAction.kChangeViewPositionX);
                }
            }
        }

        public double PositionY 
        {
            get 
            {
                if (_PV2Container != null)
                    return _PV2Container.Data.mPositionY;
                return 0;
            }
            set 
            { 
                if (_UpdateInProgress) 
                    return;
                _PV2Container.Data.mPositionY = value;
                _PV2Container.Data.mUndoable = Undoable;
                _PV2Container.ValidateChange(ViewDataBase.WEViewAction.kChangeViewPositionY);
            }
        }

        public double PositionZ
        {
            get 
            {
                if (_PV2Container != null)
                    return _PV2Container.Data.mPositionZ;
                return 0;
            }
            set 
            { 
                if (_UpdateInProgress)
                    return;
                _PV2Container.Data.mPositionZ = value;
                _PV2Container.Data.mUndoable = Undoable;
                _PV2Container.ValidateChange(ViewDataBase.WEViewAction.kChangeViewPositionZ);
            }
        }

        public PanoramaV2Item SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        public bool CanDelete
        {
            get { return _CanDelete; }
            set
            {
                _CanDelete = value;
                OnPropertyChanged("CanDelete");
            }
        }


        public ObservableCollection<BaseListItem> PanoramaV2
        {
            get { return _PanoramaV2; }
            set
            {
                _PanoramaV2 = value;
                OnPropertyChanged("PanoramaV2");
            }
        }

        public ObservableCollection<string> ListOrderList
        {
            get { return _ListOrderList; }
            set
            {
                _ListOrderList = value;
                OnPropertyChanged("ListOrderList");
            }
        }



        /// <summary>
        /// Expects the UCListPanoramaV2 view as the command parameter and keeps its MTreeView; any
        /// other parameter is ignored.
        /// </summary>
        public ICommand Loaded
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    if (x is View.InspectorsLists.UCListPanoramaV2)
                    {
                        _TreeView = (x as View.InspectorsLists.UCListPanoramaV2).MTreeView;
                    }
                });
            }
        }

        /// <summary>
        /// Reports kChangeMakeFirstNode through the current container without writing any data
        /// field first.
        /// </summary>
        public ICommand MakeFirstNode
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    _PV2Container.ValidateChange(ViewDataBase.WEViewAction.kChangeMakeFirstNode);
                });
            }
        }

        /// <summary>
        /// The add and delete commands only call the manager; the list here is changed only through
        /// the manager's events.
        /// </summary>
        public ICommand AddPanoCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WPanoramaV2Mgr.DuplicatePano();
                });
            }
        }

        public ICommand DeletePanoCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WPanoramaV2Mgr.DeletePano();
                });
            }
        }
        
        public ICommand AddNodeCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WPanoramaV2Mgr.DuplicateNode();
                });
            }
        }

        public ICommand DeleteNodeCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WPanoramaV2Mgr.DeleteNode();
                });
            }
        }
        
        /// <summary>
        /// Unlike DeleteNodeCmd this checks CanDelete, which the selection handler recomputes from
        /// CanDeleteSelectedItems on each selection event.
        /// </summary>
        public ICommand DeleteCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    if (CanDelete)
                    {
                        Engine.Instance.WPanoramaV2Mgr.DeleteNode();
                    }
                });
            }
        }

        /// <summary>
        /// Subscribes to the engine's container event and the five manager list events, then fills
        /// ListOrderList with the platform strings for standard and alphabetical order, in that
        /// order.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorPanorama;
            Engine.Instance.UIUpdatePanoramaV2Data += new Engine.UpdatePanoramaV2DataHandler(Instance_UIUpdatePanoramaV2Data);
            Engine.Instance.WPanoramaV2Mgr.OnAddPanoramaV2Item += WPanoramaV2Mgr_OnAddPanoramaV2Item;
            Engine.Instance.WPanoramaV2Mgr.OnRefreshPanoramaV2Selected += WPanoramaV2Mgr_OnRefreshPanoramaV2Selected;
            Engine.Instance.WPanoramaV2Mgr.OnRefreshPanoramaV2Item += WPanoramaV2Mgr_OnRefreshPanoramaV2Item;
            Engine.Instance.WPanoramaV2Mgr.OnResetPanoramaV2 += WPanoramaV2Mgr_OnResetPanoramaV2;
            Engine.Instance.WPanoramaV2Mgr.OnEndPanoramaV2 += WPanoramaV2Mgr_OnEndPanoramaV2;
            ListOrderList = new ObservableCollection<string>{ Engine.Instance.GetPlatformString("str_Label_ListOrder_Standard"), 
                                                                Engine.Instance.GetPlatformString("str_Label_ListOrder_Alphabetical")};
      
        }

        public override void Dispose()
        {
            base.Dispose();
            if (_ListOrderList != null)
                _ListOrderList.Clear();
            if (_PanoramaV2 != null)
                _PanoramaV2.Clear();
            if (_Tmp != null)
                _Tmp.Clear();
            Engine.Instance.UIUpdatePanoramaV2Data -= new Engine.UpdatePanoramaV2DataHandler(Instance_UIUpdatePanoramaV2Data);
            Engine.Instance.WPanoramaV2Mgr.OnAddPanoramaV2Item -= WPanoramaV2Mgr_OnAddPanoramaV2Item;
            Engine.Instance.WPanoramaV2Mgr.OnRefreshPanoramaV2Selected -= WPanoramaV2Mgr_OnRefreshPanoramaV2Selected;
            Engine.Instance.WPanoramaV2Mgr.OnRefreshPanoramaV2Item -= WPanoramaV2Mgr_OnRefreshPanoramaV2Item;
            Engine.Instance.WPanoramaV2Mgr.OnResetPanoramaV2 -= WPanoramaV2Mgr_OnResetPanoramaV2;
            Engine.Instance.WPanoramaV2Mgr.OnEndPanoramaV2 -= WPanoramaV2Mgr_OnEndPanoramaV2;
            ListOrderList = new ObservableCollection<string>{ Engine.Instance.GetPlatformString("str_Label_ListOrder_Standard"), 
                                                                Engine.Instance.GetPlatformString("str_Label_ListOrder_Alphabetical")};
        }

        /// <summary>
        /// When PanoramaV2 is still null, the staged collection becomes it directly; otherwise both
        /// are passed to CopyTree, so the collection object already bound stays in place. _Tmp is
        /// then released until the next reset.
        /// </summary>
        private void WPanoramaV2Mgr_OnEndPanoramaV2()
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                if (_Tmp != null)
                {
                    if (PanoramaV2 == null)
                        PanoramaV2 = _Tmp;
                    else
                        BaseListItem.CopyTree(PanoramaV2, _Tmp);
                    _Tmp = null;
                }
            });
        }

        /// <summary>
        /// _Index and _IndexToScroll are reset at once on the calling thread, while the new staging
        /// collection is created inside the dispatcher action.
        /// </summary>
        private void WPanoramaV2Mgr_OnResetPanoramaV2()
        {
            _Index = 0;
            _IndexToScroll = -1;
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                _Tmp = new ObservableCollection<BaseListItem>();
            });
        }

        /// <summary>
        /// Passes the node to ReplaceItem on PanoramaV2, or on _Tmp while PanoramaV2 is null, as
        /// during the first rebuild.
        /// </summary>
        private void WPanoramaV2Mgr_OnRefreshPanoramaV2Item(PanoramaV2Node Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem.ReplaceItem<PanoramaV2Item>((PanoramaV2 == null) ? _Tmp : PanoramaV2, Item, null);
            });
        }

        private void WPanoramaV2Mgr_OnRefreshPanoramaV2Selected(ulong ID, bool IsSelected)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // SetSelected returns an item or null; the tree is scrolled and its selection
                // updated only when an item is being selected, was found, and the tree control is
                // known, while CanDelete is refreshed on deselection too.
                BaseListItem Item = BaseListItem.SetSelected((PanoramaV2 == null) ? _Tmp : PanoramaV2, ID, IsSelected);
                CanDelete = Engine.Instance.WPanoramaV2Mgr.CanDeleteSelectedItems();
                if (IsSelected && (Item != null) && (_TreeView != null))
                {
                    _TreeView.ScrollToIndex(Item.Index);
                    _TreeView.SelectionChanged(Item, IsSelected);
                }
            });
        }

        /// <summary>
        /// Inserts at _Index so items keep the manager's arrival order; for example, after three
        /// adds _Index is 3, and if only the second node was selected, _IndexToScroll is 1, with a
        /// later selected node overwriting it.
        /// </summary>
        private void WPanoramaV2Mgr_OnAddPanoramaV2Item(PanoramaV2Node Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem.AddItem<PanoramaV2Item>(_Tmp, Item, null, _Index);
                if (Item.IsSelected)
                    _IndexToScroll = _Index;
                _Index++;
            });
        }

        /// <summary>
        /// Unlike the VR inspector, the container swap is posted to the dispatcher, and
        /// _UpdateInProgress brackets the swap and the parameterless OnPropertyChanged so setters
        /// reached by rebinding are ignored.
        /// </summary>
        private void Instance_UIUpdatePanoramaV2Data(WCPanoramaV2Container Container)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                _UpdateInProgress = true;
                _PV2Container = Container;
                OnPropertyChanged();
                _UpdateInProgress = false;
            });
        }

        /// <summary>
        /// Scrolls once to the position recorded during the last rebuild and then clears it to -1,
        /// so later source changes do not scroll again.
        /// </summary>
        private void _TreeView_PreviewItemsSourceChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            if (_IndexToScroll!=-1)
            {
                if (_TreeView != null)
                    _TreeView.ScrollToIndex(_IndexToScroll);
                _IndexToScroll = -1;
            }
        }
    }
}
