/*
 * Keeps the inspector's thumbnail list in step with the engine's thumbnail manager. The manager
 * raises three events. A full list refresh rebuilds the hierarchical item collection on the
 * dispatcher and restores the selection. A selection refresh moves the selected index and the
 * scroll position, and an item refresh attaches a converted preview image or replaces an item. In
 * the other direction, setting SelectedIndex, ListOrder or InputText, or running the delete and
 * duplicate commands, calls into the manager. The _UpdateInProgress flag stops selections that
 * come from the manager from being sent back to it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;
using AlhenaUINet.ViewModel.Items;
using WindowsStyle.EventCommunication;
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Commands;
using AlhenaUINet.View.InspectorsLists;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WindowsStyle;
using WindowsStyle.Tools;
using WindowsStyle.Controls;

namespace AlhenaUINet.ViewModel.InspectorsLists
{
    /// <summary>
    /// Thumnail list class
    /// </summary>
    public class VMListThumbnails : VMBaseList
    {
        #region Members

        private ObservableCollection<string> _ListOrderList;
        private ObservableCollection<BaseListItem> _Thumbnails;
        private Visibility _TreeVisibility;
        private Visibility _ListVisibility;
        /// <summary>
        /// Tree control taken from the view by the Loaded command; it stays null until then, and
        /// each use checks for null.
        /// </summary>
        private MultiTreeView _TreeView;
        private int _SelectedIndex;
        /// <summary>
        /// Index found selected during the last full refresh, kept so the tree can be scrolled to
        /// it later; -1 means no scroll is pending.
        /// </summary>
        private int _IndexToScroll;
        private bool _CanDelete;
        /// <summary>
        /// When true the flat list is shown and the tree hidden; when false it is the other way
        /// round.
        /// </summary>
        private bool _Filter;

        #endregion

        #region Accessors

        /// <summary>
        /// Tree visibility
        /// </summary>
        public Visibility TreeVisibility
        {
            get { return _TreeVisibility; }
            set
            {
                _TreeVisibility = value;
                OnPropertyChanged("TreeVisibility");
            }
        }

        /// <summary>
        /// List visibility
        /// </summary>
        public Visibility ListVisibility
        {
            get { return _ListVisibility; }
            set
            {
                _ListVisibility = value;
                OnPropertyChanged("ListVisibility");
            }
        }

        /// <summary>
        /// sort or not the thumbnail
        /// </summary>
        public int ListOrder
        {
            // The manager's order is exposed as an int so it can bind to the combo's selected
            // index; ListOrderList holds standard then alphabetical, so picking the second entry
            // passes 1 through the enum cast in the setter.
            get { return (int)Engine.Instance.WThumbnailMgr.GetListOrder(); }
            set
            {
                Engine.Instance.WThumbnailMgr.SetListOrder((ThumbnailMgr.WEListOrder)value);
                OnPropertyChanged("ListOrder");
            }
        }

        /// <summary>
        /// Text searched
        /// </summary>
        public string InputText
        {
            get { return Engine.Instance.WThumbnailMgr.GetInputText(); }
            set
            {
                Engine.Instance.WThumbnailMgr.SetInputText(value);
                OnPropertyChanged("InputText");
            }
        }

        /// <summary>
        /// filter view :view or images or both
        /// </summary>
        public bool Filter
        {
            get { return _Filter; }
            set
            {
                _Filter = value;
                // Both visibility properties switch together, so exactly one of the tree and the
                // list is visible.
                if (value == true)
                {
                    TreeVisibility = Visibility.Collapsed;
                    ListVisibility = Visibility.Visible;
                }
                else
                {
                    TreeVisibility = Visibility.Visible;
                    ListVisibility = Visibility.Collapsed;
                }
                OnPropertyChanged("Filter");
            }
        }

        /// <summary>
        /// Is the view selected can be deleted
        /// </summary>
        public bool CanDelete
        {
            get { return _CanDelete; }
            set
            {
                _CanDelete = value;
                OnPropertyChanged("CanDelete");
            }
        }

        /// <summary>
        /// Index selected in the list
        /// </summary>
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
                OnPropertyChanged("SelectedIndex");

                // Values of -1 or less only update the binding; a real index is forwarded to the
                // manager as that item's ID, unless _UpdateInProgress is raised because the change
                // came from the manager itself.
                if (!_UpdateInProgress && _SelectedIndex > -1)
                {
                    Engine.Instance.WThumbnailMgr.SelectView(_Thumbnails[_SelectedIndex].ID);
                }
            }
        }

        /// <summary>
        /// Thumbnail list
        /// </summary>
        public ObservableCollection<BaseListItem> Thumbnails
        {
            get { return _Thumbnails; }
            set
            {
                _Thumbnails = value;
                OnPropertyChanged("Thumbnails");
            }
        }

        /// <summary>
        /// List order combo
        /// </summary>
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
        /// Get the list of thumbnails
        /// </summary>
        public ICommand Loaded
        {
            get
            {
                // Receives the view as the command parameter; any other parameter type is ignored
                // and the tree reference stays as it was.
                return new RelayCommand(x =>
                {
                    UCListThumbnails lUCListThumb = x as UCListThumbnails;

                    if (lUCListThumb != null)
                    {
                        _TreeView = lUCListThumb.MTreeView;
                    }
                });
            }
        }

        public ICommand DeleteCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Deleting needs both a selection and the manager's answer, which the
                    // selection refresh caches in CanDelete.
                    if (SelectedIndex > -1 && CanDelete)
                    {
                        Engine.Instance.WThumbnailMgr.Delete();
                    }
                });
            }
        }

        public ICommand AddCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Duplicating only needs a selection; the manager works on its own current
                    // selection.
                    if (SelectedIndex > -1)
                    {
                        Engine.Instance.WThumbnailMgr.Duplicate();
                    }
                });
            }
        }
        #endregion

        #region Overloads methods

        public override void Initialise()
        {
            base.Initialise();

            // The list starts open and in flat-list mode; the two fields are then written directly
            // with the same values the Filter setter just applied, without raising change
            // notifications.
            IsOpen = true;
            Filter = true;
            _TreeVisibility = Visibility.Collapsed;
            _ListVisibility = Visibility.Visible;

            Messager<EActionType>.Subscribe(EActionType.InspectorChanged, this, delegate(MessagerArg<EActionType> arg)
            {
                if (arg.Arg is WEInspectorKind)
                {
                    WEInspectorKind lKind = (WEInspectorKind)arg.Arg;

                    // The list stays open only for the camera presets, scene information, light
                    // presets and material presets inspectors; any other inspector kind closes it,
                    // and payloads of other types are ignored.
                    if (WEInspectorKind.kWEInspectorCameraPresets == lKind ||
                        WEInspectorKind.kWEInspectorSceneInformation == lKind ||
                        WEInspectorKind.kWEInspectorLightPresets == lKind ||
                        WEInspectorKind.kWEInspectorMaterialPresets == lKind)
                    {
                        IsOpen = true;
                    }
                    else
                    {
                        IsOpen = false;
                    }
                }
            });

            Engine.Instance.WThumbnailMgr.OnThumbnailRefreshList += new ThumbnailMgr.OnThumbnailRefreshListHandler(WThumbnailMgr_OnThumbnailRefreshList);
            Engine.Instance.WThumbnailMgr.OnThumbnailRefreshSelected += new ThumbnailMgr.OnThumbnailRefreshSelectedHandler(WThumbnailMgr_OnThumbnailRefreshSelected);
            Engine.Instance.WThumbnailMgr.OnThumbnailRefreshItem += new ThumbnailMgr.OnThumbnailRefreshItemHandler(WThumbnailMgr_OnThumbnailRefreshItem);

            // The two labels come from the platform string table, in the same order as the
            // list-order values that the ListOrder property casts to.
            ListOrderList = new ObservableCollection<string>() { Engine.Instance.GetPlatformString("str_Label_ListOrder_Standard"), Engine.Instance.GetPlatformString("str_Label_ListOrder_Alphabetical") };
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_ListOrderList != null)
            {
                _ListOrderList.Clear();
            }
            if (_Thumbnails != null)
            {
                _Thumbnails.Clear();
            }

            Messager<EActionType>.Unsubscribe(EActionType.InspectorChanged, this);
            // Unsubscribing with new delegates works because delegate equality compares the target
            // instance and the method.
            Engine.Instance.WThumbnailMgr.OnThumbnailRefreshList -= new ThumbnailMgr.OnThumbnailRefreshListHandler(WThumbnailMgr_OnThumbnailRefreshList);
            Engine.Instance.WThumbnailMgr.OnThumbnailRefreshSelected -= new ThumbnailMgr.OnThumbnailRefreshSelectedHandler(WThumbnailMgr_OnThumbnailRefreshSelected);
            Engine.Instance.WThumbnailMgr.OnThumbnailRefreshItem -= new ThumbnailMgr.OnThumbnailRefreshItemHandler(WThumbnailMgr_OnThumbnailRefreshItem);
        }
        #endregion

        #region Private methods

        private void WThumbnailMgr_OnThumbnailRefreshItem(ThumbnailNode Item)
        {
            BaseListItem lParent;

            // With an image, only the preview changes: the item is found by ID anywhere in the
            // hierarchy, and the converted bitmap is frozen so WPF can use it from another thread.
            // Without an image, the item itself is replaced on the dispatcher.
            if (Item.Image != null)
            {
                BaseListItem lItem = BaseListItem.FindItem(_Thumbnails, Item.ID, out lParent);

                BitmapImage lImage = ImageTools.ConvertToBitmapImage(Item.Image);
                if (lImage != null && lItem != null)
                {
                    lImage.Freeze();
                    (lItem as ThumbnailItem).Preview = lImage;
                }
            }
            else
            {
                DispatcherHelper.LaunchDispatcherAction(delegate()
                {
                    // Nodes with a zero width or height are left untouched; other nodes replace
                    // the matching item in place inside the Thumbnails hierarchy.
                    if (Item.Width != 0 && Item.Height != 0)//item is not a view
                    {
                        BaseListItem.ReplaceItem<ThumbnailItem>(Thumbnails, Item, null);
                    }
                });
            }
        }

        private void WThumbnailMgr_OnThumbnailRefreshSelected(int Index)
        {
            // Raising the flag makes the SelectedIndex setter skip SelectView, so a selection
            // reported by the manager is not echoed back to it; the flag is lowered again at the
            // end.
            _UpdateInProgress = true;
            SelectedIndex = Index;
            // Asks the manager whether the new selection may be deleted; DeleteCmd checks the
            // cached answer.
            CanDelete = Engine.Instance.WThumbnailMgr.CanDeleteSelectedItems();

            if (_TreeView != null)
            {
                _TreeView.ScrollToIndex(Index);
            }
            _UpdateInProgress = false;
        }

        /// <summary>
        /// Update the list of thumbnails
        /// </summary>
        /// <param name="List"></param>
        private void WThumbnailMgr_OnThumbnailRefreshList(List<ThumbnailNode> List)
        {
            // The whole rebuild goes through the dispatcher helper because it replaces a bound
            // collection and touches the tree control.
            DispatcherHelper.LaunchDispatcherAction(delegate()
            {
                if (_TreeView != null)
                {
                    _TreeView.ClearSelection();
                }

                _IndexToScroll = -1;
                // Setting -1 first means the setter does not index into the collection while it is
                // being swapped out.
                SelectedIndex = -1;

                // The old collection is kept until the new one is bound, and only then are its
                // items released with BaseListItem.Dispose.
                ObservableCollection<BaseListItem> lPreviousThumbnails = Thumbnails;
                Thumbnails = BaseListItem.ConstructHierarchicalList<ThumbnailItem, ThumbnailNode>(List, null);

                // Walks the top-level positions of the new collection. Each item gets its position
                // stored in Index, and the last item marked selected becomes SelectedIndex and the
                // pending scroll target. For example, if items 2 and 5 are both selected,
                // SelectedIndex ends at 5.
                for (int lIndex = 0; lIndex < List.Count; ++lIndex)
                {
                    if (Thumbnails[lIndex].IsSelected == true)
                    {
                        SelectedIndex = lIndex;
                        _IndexToScroll = lIndex;
                        if (_TreeView != null)
                        {
                            _TreeView.SelectionChanged(Thumbnails[lIndex], true);
                        }
                    }
                    Thumbnails[lIndex].Index = lIndex;
                }

                BaseListItem.Dispose(lPreviousThumbnails);

                // ListOrder has no backing field, so it is announced again to make the combo
                // reread the manager's order after the refresh.
                OnPropertyChanged("ListOrder");
            });
        }

        private void _TreeView_PreviewItemsSourceChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            // Scrolls once to the index remembered by the last full refresh, then clears it, so
            // later calls do nothing until the next refresh sets it.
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
