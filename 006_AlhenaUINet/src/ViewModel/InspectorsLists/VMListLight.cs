/*
 * Keeps a tree list of lights in step with the renderer's light manager, subscribing to its events
 * in Initialise and unsubscribing in Dispose. A rebuild arrives as a reset event, then one add
 * event per light, then an end event. Items are collected in a staging list and moved into Lights
 * at the end. Refresh and selection events go to Lights, or to the staging list while Lights has
 * never been filled. Filter, list order and search text live in the manager rather than here, and
 * the commands forward add and delete requests to it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using WindowsStyle;
using WindowsStyle.Commands;
using WindowsStyle.Controls;
using AlhenaUINet.ViewModel.Items;
using AlhenaUINet.View.InspectorsLists;

namespace AlhenaUINet.ViewModel.InspectorsLists
{
    public class VMListLight : VMBaseList
    {
        #region Variables
        private ObservableCollection<string> _ListOrderList;

        private ObservableCollection<BaseListItem> _Lights;
        /// <summary>
        /// Staging list for a rebuild: created by the reset event, filled by add events, then moved
        /// into Lights and set to null by the end event.
        /// </summary>
        private ObservableCollection<BaseListItem> _Tmp;
        /// <summary>
        /// Tree control taken from the view by the Loaded command; while it is null, no scrolling
        /// or selection sync happens.
        /// </summary>
        private MultiTreeView _TreeView;
        private bool _CanDeleteLightGroup;
        private bool _CanDeleteLight;
        private bool _CanAddLight;
        private bool _Filter;

        /// <summary>
        /// Index of the single selected item seen during a rebuild, or -1 when there is none or
        /// more than one.
        /// </summary>
        private int _IndexToScroll;
        /// <summary>
        /// Position passed with the next added item; reset to 0 on each rebuild.
        /// </summary>
        private int _Index = 0;
        /// <summary>
        /// Suppresses scrolling and selection sync; set when a rebuild meets a second selected item
        /// and cleared by the end event.
        /// </summary>
        private bool _NoSelect;
        #endregion

        #region Accessors
        public bool NoSelect
        {
            get
            {
                return _NoSelect;
            }
            set
            {
                _NoSelect = value;
            }
        }

        public bool CanAddLight
        {
            get
            {
                return _CanAddLight;
            }
            set
            {
                _CanAddLight = value;
                OnPropertyChanged("CanAddLight");
            }
        }

        public bool Filter
        {
            get
            {
                return _Filter;
            }
            set
            {
                _Filter = value;
                // The value is kept here and also passed to the manager, while ListOrder and
                // InputText below are held only by the manager.
                Renderer.Engine.Instance.WLightMgr.SetFilter(value);
                OnPropertyChanged("Filter");
            }
        }

        public int ListOrder
        {
            get
            {
                // The int is cast to and from WEListOrder unchanged.
                return (int)Renderer.Engine.Instance.WLightMgr.GetListOrder();
            }
            set
            {
                Renderer.Engine.Instance.WLightMgr.SetListOrder((Renderer.LightMgr.WEListOrder)value);
                OnPropertyChanged("ListOrder");
            }
        }

        public string InputText
        {
            get
            {
                return Renderer.Engine.Instance.WLightMgr.GetInputText();
            }
            set
            {
                Renderer.Engine.Instance.WLightMgr.SetInputText(value);
                OnPropertyChanged("InputText");
            }
        }

        public bool CanDeleteLightGroup
        {
            get
            {
                return _CanDeleteLightGroup;
            }
            set
            {
                _CanDeleteLightGroup = value;
                OnPropertyChanged("CanDeleteLightGroup");
            }
        }

        public bool CanDeleteLight
        {
            get
            {
                return _CanDeleteLight;
            }
            set
            {
                _CanDeleteLight = value;
                OnPropertyChanged("CanDeleteLight");
            }
        }

        public ObservableCollection<BaseListItem> Lights
        {
            get
            {
                return _Lights;
            }
            set
            {
                _Lights = value;
                OnPropertyChanged("Lights");
            }
        }

        public ObservableCollection<string> ListOrderList
        {
            get
            {
                return _ListOrderList;
            }
            set
            {
                _ListOrderList = value;
                OnPropertyChanged("ListOrderList");
            }
        }
        #endregion

        #region Commands
        public System.Windows.Input.ICommand Loaded
        {
            get
            {
                return new RelayCommand(x =>
                    {
                        // Only a UCListLight parameter is used; any other parameter leaves
                        // _TreeView as it was.
                        UCListLight UcListLight = x as UCListLight;
                        if (UcListLight != null)
                        {
                            _TreeView = UcListLight.MTreeView;
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Each get builds a new RelayCommand that forwards to the manager.
        /// </summary>
        public System.Windows.Input.ICommand AddLightGroupCmd
        {
            get
            {
                return new RelayCommand(x => 
                    Renderer.Engine.Instance.WLightMgr.DuplicateGrp()
                );
            }
        }

        public System.Windows.Input.ICommand DeleteLightGroupCmd
        {
            get
            {
                return new RelayCommand(x =>
                    Renderer.Engine.Instance.WLightMgr.DeleteGrp()
                );
            }
        }

        public System.Windows.Input.ICommand AddLightCmd
        {
            get
            {
                return new RelayCommand(x =>
                    Renderer.Engine.Instance.WLightMgr.Duplicate()
                );
            }
        }

        public System.Windows.Input.ICommand DeleteLightCmd
        {
            get
            {
                return new RelayCommand(x =>
                    Renderer.Engine.Instance.WLightMgr.Delete()
                );
            }
        }

        public System.Windows.Input.ICommand DeleteCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Deletes the light when it is deletable, otherwise the group when that is
                    // deletable.
                    if (CanDeleteLight)
                    {
                        Renderer.Engine.Instance.WLightMgr.Delete();
                    }
                    else if (CanDeleteLightGroup)
                    {
                        Renderer.Engine.Instance.WLightMgr.DeleteGrp();
                    }
                }
                );
            }
        }

        public System.Windows.Input.ICommand OnOffCmd
        {
            get
            {
                return new RelayCommand(x =>
                   {return;});
            }
        }
        #endregion


        #region Functions
        public override void Initialise()
        {
            base.Initialise();

            this.InspectorType = Renderer.WEInspectorKind.kWEInspectorLight;
            // Handlers added here are removed in Dispose.
            Renderer.Engine.Instance.WLightMgr.OnAddLightItem += new Renderer.LightMgr.OnAddLightItemHandler(WLightMgr_OnAddLightItem);
            Renderer.Engine.Instance.WLightMgr.OnRefreshLightSelected += new Renderer.LightMgr.OnRefreshLightSelectedHandler(WLightMgr_OnRefreshLightSelected);
            Renderer.Engine.Instance.WLightMgr.OnRefreshLightItem += new Renderer.LightMgr.OnRefreshLightItemHandler(WLightMgr_OnRefreshLightItem);
            Renderer.Engine.Instance.WLightMgr.OnResetLight += new Renderer.LightMgr.OnResetLightHandler(WLightMgr_OnResetLight);
            Renderer.Engine.Instance.WLightMgr.OnEndLight += new Renderer.LightMgr.OnEndLightHandler(WLightMgr_OnEndLight);
            // Labels are added in Standard, then Alphabetical order.
            this.ListOrderList = new ObservableCollection<string>()
                                                    {
                                                    Renderer.Engine.Instance.GetPlatformString("str_Label_ListOrder_Standard"),
                                                    Renderer.Engine.Instance.GetPlatformString("str_Label_ListOrder_Alphabetical")
                                                    };
        }

        public override void Dispose()
        {
            base.Dispose();

            // The lists are cleared before the handlers are detached, which raises reset
            // notifications for anything bound to them.
            if (_ListOrderList != null)
            {
                _ListOrderList.Clear();
            }
            if (_Lights != null)
            {
                _Lights.Clear();
            }
            if (_Tmp != null)
            {
                _Tmp.Clear();
            }

            // A new delegate for the same method and target equals the one added in Initialise, so
            // each handler is actually removed.
            Renderer.Engine.Instance.WLightMgr.OnAddLightItem -= new Renderer.LightMgr.OnAddLightItemHandler(WLightMgr_OnAddLightItem);
            Renderer.Engine.Instance.WLightMgr.OnRefreshLightSelected -= new Renderer.LightMgr.OnRefreshLightSelectedHandler(WLightMgr_OnRefreshLightSelected);
            Renderer.Engine.Instance.WLightMgr.OnRefreshLightItem -= new Renderer.LightMgr.OnRefreshLightItemHandler(WLightMgr_OnRefreshLightItem);
            Renderer.Engine.Instance.WLightMgr.OnResetLight -= new Renderer.LightMgr.OnResetLightHandler(WLightMgr_OnResetLight);
            Renderer.Engine.Instance.WLightMgr.OnEndLight -= new Renderer.LightMgr.OnEndLightHandler(WLightMgr_OnEndLight);
        }

        #endregion

        #region Callbacks
        void WLightMgr_OnEndLight()
        {
            // An end event with no reset before it is ignored.
            if (_Tmp == null)
            {
                return;
            }
            // The first build hands the staging list over as Lights. Later builds copy it into the
            // existing collection through CopyTree, so Lights keeps the same instance.
            if (Lights == null)
            {
                Lights = _Tmp;
            }
            else
            {
                BaseListItem.CopyTree(Lights, _Tmp);
            }
            // Ends the rebuild and allows selection sync again.
            _Tmp = null;
            this.NoSelect = false;
        }

        void WLightMgr_OnResetLight()
        {
            _Index = 0;
            // -1 means no selected item has been seen yet in this rebuild.
            _IndexToScroll = -1;
            _Tmp = new ObservableCollection<BaseListItem>();
            // Lights keeps its instance but is emptied, so refresh events during the rebuild go to
            // the empty Lights, not to the staging list.
            if (Lights != null)
            {
                Lights.Clear();
            }
        }

        void WLightMgr_OnRefreshLightItem(Renderer.LightNode Item)
        {
            // Updates the matching item in Lights, or in the staging list while Lights is null.
            BaseListItem.ReplaceItem<LightItem>((this.Lights == null) ? _Tmp : this.Lights, Item, null);
        }

        void WLightMgr_OnRefreshLightSelected(ulong ID, bool IsSelected)
        {
            BaseListItem NewItem  = BaseListItem.SetSelected((this.Lights == null) ? _Tmp : this.Lights, ID, IsSelected);

            // The manager is asked again for each Can flag after every selection change.
            CanDeleteLight = Renderer.Engine.Instance.WLightMgr.CanRemoveLight();
            CanDeleteLightGroup = Renderer.Engine.Instance.WLightMgr.CanRemoveLightGroup();
            CanAddLight = Renderer.Engine.Instance.WLightMgr.CanAddLight();
            // The tree is scrolled and synced only for a selection, outside a suppressed rebuild,
            // when the item was found and the tree is known.
            if (IsSelected && !this.NoSelect && NewItem != null && _TreeView != null)
            {
                _TreeView.ScrollToIndex(NewItem.Index);
                _TreeView.SelectionChanged(NewItem, IsSelected);
            }     
        }

        void WLightMgr_OnAddLightItem(Renderer.LightNode Item)
        {
            // Goes into the staging list together with the running index. Example: three adds
            // after a reset pass 0, 1 and 2.
            BaseListItem.AddItem<LightItem>(_Tmp, Item, null, _Index);
            CanDeleteLight = Renderer.Engine.Instance.WLightMgr.CanRemoveLight();
            CanDeleteLightGroup = Renderer.Engine.Instance.WLightMgr.CanRemoveLightGroup();
            CanAddLight = Renderer.Engine.Instance.WLightMgr.CanAddLight();
            // Tracks selected items during a rebuild. Example: if only the item at 2 is selected,
            // _IndexToScroll becomes 2. A second selected item sets it back to -1 and turns on
            // NoSelect, so a multi-selection scrolls nowhere.
            if (Item.IsSelected && !this.NoSelect)
            {
                if (_IndexToScroll == -1)
                {
                    _IndexToScroll = _Index;                   
                }
                else
                {
                    _IndexToScroll = -1;
                    this.NoSelect = true;
                }
            }
            _Index++;
        }

        void _TreeView_PreviewItemsSourceChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            // Scrolls to the index recorded during the rebuild once, then resets it so later
            // source changes do not scroll again.
            if (_IndexToScroll != -1)
            {
                if (_TreeView != null)
                {
                    _TreeView.ScrollToIndex(_IndexToScroll);
                }
                _IndexToScroll = -1;
            }
        }
        #endregion
    }
}
