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
    /// Heliodon list panel. The heliodon manager streams the heliodons between a reset and an end
    /// event into a staging list, which is then merged into Heliodons, so the tree is never shown
    /// half-built.
    /// </summary>
    public class VMListHeliodon : VMBaseList
    {
        #region Variables
        private ObservableCollection<BaseListItem> _Heliodons;
        private ObservableCollection<BaseListItem> _Tmp;
        private MultiTreeView _TreeView;
        private int _Index;
        private bool _NoSelect;
        #endregion

        #region Accessors
        public bool NoSelect
        {
            get { return _NoSelect; }
            set { _NoSelect = value; }
        }

        public ObservableCollection<BaseListItem> Heliodons
        {
            get { return _Heliodons; }
            set
            {
                _Heliodons = value;
                OnPropertyChanged("Heliodons");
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
                    UCListHeliodon UcListHeliodon = x as UCListHeliodon;
                    if (UcListHeliodon != null)
                        _TreeView = UcListHeliodon.MTreeView;
                });
            }
        }
        #endregion

        #region Functions
        public override void Initialise()
        {
            base.Initialise();

            InspectorType = WEInspectorKind.kWEInspectorHeliodon;
            Engine.Instance.WHeliodonMgr.OnAddHeliodonItem += WHeliodonMgr_OnAddHeliodonItem;
            Engine.Instance.WHeliodonMgr.OnRefreshHeliodonSelected += WHeliodonMgr_OnRefreshHeliodonSelected;
            Engine.Instance.WHeliodonMgr.OnRefreshHeliodonItem += WHeliodonMgr_OnRefreshHeliodonItem;
            Engine.Instance.WHeliodonMgr.OnResetHeliodon += WHeliodonMgr_OnResetHeliodon;
            Engine.Instance.WHeliodonMgr.OnEndHeliodon += WHeliodonMgr_OnEndHeliodon;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_Heliodons != null)
                _Heliodons.Clear();
            if (_Tmp != null)
                _Tmp.Clear();

            Engine.Instance.WHeliodonMgr.OnAddHeliodonItem -= WHeliodonMgr_OnAddHeliodonItem;
            Engine.Instance.WHeliodonMgr.OnRefreshHeliodonSelected -= WHeliodonMgr_OnRefreshHeliodonSelected;
            Engine.Instance.WHeliodonMgr.OnRefreshHeliodonItem -= WHeliodonMgr_OnRefreshHeliodonItem;
            Engine.Instance.WHeliodonMgr.OnResetHeliodon -= WHeliodonMgr_OnResetHeliodon;
            Engine.Instance.WHeliodonMgr.OnEndHeliodon -= WHeliodonMgr_OnEndHeliodon;
        }
        #endregion

        #region Callbacks
        /// <summary>
        /// The engine may raise these events off the interface thread, so the bound collections are
        /// changed through the dispatcher. The first build binds the staging list itself; later
        /// ones are merged into it, so the tree keeps its bound collection.
        /// </summary>
        private void WHeliodonMgr_OnEndHeliodon()
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                if (_Tmp == null)
                    return;
                if (Heliodons == null)
                    Heliodons = _Tmp;
                else
                    BaseListItem.CopyTree(Heliodons, _Tmp);
                _Tmp = null;
            });
        }

        private void WHeliodonMgr_OnResetHeliodon()
        {
            _Index = 0;
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                _Tmp = new ObservableCollection<BaseListItem>();
            });
        }

        private void WHeliodonMgr_OnRefreshHeliodonItem(HeliodonNode Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // Before the first end event Heliodons is null, so the refresh goes to the staging
                // list.
                BaseListItem.ReplaceItem<HeliodonItem>((Heliodons == null) ? _Tmp : Heliodons, Item, null);
            });
        }

        private void WHeliodonMgr_OnRefreshHeliodonSelected(ulong ID, bool IsSelected)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem NewItem = BaseListItem.SetSelected((Heliodons == null) ? _Tmp : Heliodons, ID, IsSelected);
                // A selection that this list sent itself (NoSelect) is not scrolled to again.
                if (IsSelected && !NoSelect && NewItem != null && _TreeView != null)
                {
                    _TreeView.ScrollToIndex(NewItem.Index);
                    _TreeView.SelectionChanged(NewItem, IsSelected);
                }
            });
        }

        private void WHeliodonMgr_OnAddHeliodonItem(HeliodonNode Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem.AddItem<HeliodonItem>(_Tmp, Item, null, _Index);
                _Index++;
            });
        }
        #endregion
    }
}
