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
    /// Shader list panel. The shader manager streams the shaders between a reset and an end event
    /// into a staging list, which is then merged into Shaders, so the tree is never shown
    /// half-built.
    /// </summary>
    public class VMListShaders : VMBaseList
    {
        #region Variables
        private ObservableCollection<BaseListItem> _Shaders;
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

        public ObservableCollection<BaseListItem> Shaders
        {
            get { return _Shaders; }
            set
            {
                _Shaders = value;
                OnPropertyChanged("Shaders");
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
                    UCListShaders UcListShaders = x as UCListShaders;
                    if (UcListShaders != null)
                        _TreeView = UcListShaders.MTreeView;
                });
            }
        }
        #endregion

        #region Functions
        public override void Initialise()
        {
            base.Initialise();

            InspectorType = WEInspectorKind.kWEInspectorShader;
            Engine.Instance.WShaderMgr.OnAddShaderItem += WShaderMgr_OnAddShaderItem;
            Engine.Instance.WShaderMgr.OnRefreshShaderSelected += WShaderMgr_OnRefreshShaderSelected;
            Engine.Instance.WShaderMgr.OnRefreshShaderItem += WShaderMgr_OnRefreshShaderItem;
            Engine.Instance.WShaderMgr.OnResetShader += WShaderMgr_OnResetShader;
            Engine.Instance.WShaderMgr.OnEndShader += WShaderMgr_OnEndShader;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_Shaders != null)
                _Shaders.Clear();
            if (_Tmp != null)
                _Tmp.Clear();

            Engine.Instance.WShaderMgr.OnAddShaderItem -= WShaderMgr_OnAddShaderItem;
            Engine.Instance.WShaderMgr.OnRefreshShaderSelected -= WShaderMgr_OnRefreshShaderSelected;
            Engine.Instance.WShaderMgr.OnRefreshShaderItem -= WShaderMgr_OnRefreshShaderItem;
            Engine.Instance.WShaderMgr.OnResetShader -= WShaderMgr_OnResetShader;
            Engine.Instance.WShaderMgr.OnEndShader -= WShaderMgr_OnEndShader;
        }
        #endregion

        #region Callbacks
        /// <summary>
        /// The engine may raise these events off the interface thread, so the bound collections are
        /// changed through the dispatcher. The first build binds the staging list itself; later
        /// ones are merged into it, so the tree keeps its bound collection.
        /// </summary>
        private void WShaderMgr_OnEndShader()
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                if (_Tmp == null)
                    return;
                if (Shaders == null)
                    Shaders = _Tmp;
                else
                    BaseListItem.CopyTree(Shaders, _Tmp);
                _Tmp = null;
            });
        }

        private void WShaderMgr_OnResetShader()
        {
            _Index = 0;
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                _Tmp = new ObservableCollection<BaseListItem>();
            });
        }

        private void WShaderMgr_OnRefreshShaderItem(ShaderNode Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                // Before the first end event Shaders is null, so the refresh goes to the staging
                // list.
                BaseListItem.ReplaceItem<ShaderItem>((Shaders == null) ? _Tmp : Shaders, Item, null);
            });
        }

        private void WShaderMgr_OnRefreshShaderSelected(ulong ID, bool IsSelected)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem NewItem = BaseListItem.SetSelected((Shaders == null) ? _Tmp : Shaders, ID, IsSelected);
                // A selection that this list sent itself (NoSelect) is not scrolled to again.
                if (IsSelected && !NoSelect && NewItem != null && _TreeView != null)
                {
                    _TreeView.ScrollToIndex(NewItem.Index);
                    _TreeView.SelectionChanged(NewItem, IsSelected);
                }
            });
        }

        private void WShaderMgr_OnAddShaderItem(ShaderNode Item)
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                BaseListItem.AddItem<ShaderItem>(_Tmp, Item, null, _Index);
                _Index++;
            });
        }
        #endregion
    }
}
