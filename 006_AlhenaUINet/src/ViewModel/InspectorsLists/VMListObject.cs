using System.Collections.ObjectModel;
using System.Windows.Input;

using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.View.InspectorsLists;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Controls;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsLists
{
    /// <summary>
    /// Object list panel. The object manager shows either the layers or the objects: it streams
    /// one of them between a reset and an end event into a staging list, which is then merged into
    /// Objects. IsObject tells which of the two the list holds.
    /// </summary>
    public class VMListObject : VMBaseList
    {
        #region Variables
        private ObservableCollection<BaseListItem> _Objects;
        private ObservableCollection<BaseListItem> _Tmp;
        private MultiTreeView _TreeView;
        private int _Index;
        private bool _NoSelect;
        private bool _IsObject;
        private bool _IsLayerType;
        #endregion

        #region Accessors
        public bool NoSelect
        {
            get { return _NoSelect; }
            set { _NoSelect = value; }
        }

        /// <summary>
        /// True while the list holds the objects, false while it holds the layers; the last list
        /// the manager finished decides, as in the manager itself.
        /// </summary>
        public bool IsObject
        {
            get { return _IsObject; }
            set
            {
                _IsObject = value;
                OnPropertyChanged("IsObject");
            }
        }

        /// <summary>
        /// True when the first item of the selection is a layer.
        /// </summary>
        public bool IsLayerType
        {
            get { return _IsLayerType; }
            set
            {
                _IsLayerType = value;
                OnPropertyChanged("IsLayerType");
            }
        }

        public ObservableCollection<BaseListItem> Objects
        {
            get { return _Objects; }
            set
            {
                _Objects = value;
                OnPropertyChanged("Objects");
            }
        }
        #endregion

        #region Commands
        public ICommand Loaded
        {
            get
            {
                return new RelayCommand(x =>
                {
                    UCListObject UcListObject = x as UCListObject;
                    if (UcListObject != null)
                        _TreeView = UcListObject.MTreeView;
                });
            }
        }
        #endregion

        #region Functions
        public override void Initialise()
        {
            base.Initialise();

            InspectorType = WEInspectorKind.kWEInspectorObject;
            Engine.Instance.WObjectMgr.OnAddLayerItem += WObjectMgr_OnAddItem;
            Engine.Instance.WObjectMgr.OnRefreshLayerItem += WObjectMgr_OnRefreshItem;
            Engine.Instance.WObjectMgr.OnRefreshLayerSelected += WObjectMgr_OnRefreshSelected;
            Engine.Instance.WObjectMgr.OnResetLayer += WObjectMgr_OnReset;
            Engine.Instance.WObjectMgr.OnEndLayer += WObjectMgr_OnEndLayer;
            Engine.Instance.WObjectMgr.OnAddObjectItem += WObjectMgr_OnAddItem;
            Engine.Instance.WObjectMgr.OnRefreshObjectItem += WObjectMgr_OnRefreshItem;
            Engine.Instance.WObjectMgr.OnRefreshObjectSelected += WObjectMgr_OnRefreshSelected;
            Engine.Instance.WObjectMgr.OnResetObject += WObjectMgr_OnReset;
            Engine.Instance.WObjectMgr.OnEndObject += WObjectMgr_OnEndObject;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_Objects != null)
                _Objects.Clear();
            if (_Tmp != null)
                _Tmp.Clear();

            Engine.Instance.WObjectMgr.OnAddLayerItem -= WObjectMgr_OnAddItem;
            Engine.Instance.WObjectMgr.OnRefreshLayerItem -= WObjectMgr_OnRefreshItem;
            Engine.Instance.WObjectMgr.OnRefreshLayerSelected -= WObjectMgr_OnRefreshSelected;
            Engine.Instance.WObjectMgr.OnResetLayer -= WObjectMgr_OnReset;
            Engine.Instance.WObjectMgr.OnEndLayer -= WObjectMgr_OnEndLayer;
            Engine.Instance.WObjectMgr.OnAddObjectItem -= WObjectMgr_OnAddItem;
            Engine.Instance.WObjectMgr.OnRefreshObjectItem -= WObjectMgr_OnRefreshItem;
            Engine.Instance.WObjectMgr.OnRefreshObjectSelected -= WObjectMgr_OnRefreshSelected;
            Engine.Instance.WObjectMgr.OnResetObject -= WObjectMgr_OnReset;
            Engine.Instance.WObjectMgr.OnEndObject -= WObjectMgr_OnEndObject;
        }
        #endregion

        #region Callbacks
        private void WObjectMgr_OnEndLayer()
        {
            End(false);
        }

        private void WObjectMgr_OnEndObject()
        {
            End(true);
        }

        /// <summary>
        /// The engine may raise these events off the interface thread, so the bound collections are
        /// changed through the dispatcher. Going from layers to objects or back replaces the list;
        /// a new build of the same list is merged into it, so the tree keeps its bound collection.
        /// </summary>
        private void End(bool IsObjectList)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                if (_Tmp == null)
                    return;
                if (Objects == null || IsObject != IsObjectList)
                    Objects = _Tmp;
                else
                    BaseListItem.CopyTree(Objects, _Tmp);
                _Tmp = null;
                IsObject = IsObjectList;
            });
        }

        private void WObjectMgr_OnReset()
        {
            _Index = 0;
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                _Tmp = new ObservableCollection<BaseListItem>();
            });
        }

        private void WObjectMgr_OnRefreshItem(ObjectNode Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // Before the first end event Objects is null, so the refresh goes to the staging
                // list.
                BaseListItem.ReplaceItem<ObjectItem>((Objects == null) ? _Tmp : Objects, Item, null);
            });
        }

        private void WObjectMgr_OnRefreshSelected(ulong ID, bool IsSelected)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem NewItem = BaseListItem.SetSelected((Objects == null) ? _Tmp : Objects, ID, IsSelected);
                // A selection that this list sent itself (NoSelect) is not scrolled to again.
                if (IsSelected && !NoSelect && NewItem != null && _TreeView != null)
                {
                    _TreeView.ScrollToIndex(NewItem.Index);
                    _TreeView.SelectionChanged(NewItem, IsSelected);
                }
            });
        }

        private void WObjectMgr_OnAddItem(ObjectNode Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem.AddItem<ObjectItem>(_Tmp, Item, null, _Index);
                _Index++;
            });
        }
        #endregion
    }
}
