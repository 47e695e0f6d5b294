/*
 * Code-behind of a catalog view that passes user actions on a folder tree, a sub-folder list and a
 * media list to the single VMCatalog returned by VMBase.GetInstance. Folders dropped from the file
 * system become catalog folders or sub-folders, right-clicking a folder fills a shared context
 * menu, and Ctrl+wheel changes the size slider. Initialize runs after InitializeComponent and
 * hooks Loaded, the left expander, a DragWindowTools drag helper and a CloseCatalog message.
 * Dispose reverses each hook, saves the expander state to preferences and releases the drag
 * helper, which Grid_Loaded checks before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.ViewModel.Items;
using Localization.XAML;
using WindowsStyle.Controls;
using WindowsStyle.ExtensionMethods;
using WindowsStyle.Tools;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;
using Renderer;
using WindowsStyle.EventCommunication;
using WindowsStyle;

namespace AlhenaUINet.View
{
    /// <summary>
    /// Interaction logic for UCCatalogBig.xaml
    /// </summary>
    public partial class UCCatalogBig : NotifierControl
    {
        /// <summary>
        /// Drag helper created in Initialize and set back to null by Dispose, so any handler using
        /// it must check for null first.
        /// </summary>
        private DragWindowTools _DWindowTools = null;
        private Boolean _TBChanged;

        #region Getter

        /// <summary>
        /// Scroll viewer inside the List control, found by searching its visual tree; null when the
        /// list has no items or the search throws, so every caller must handle null.
        /// </summary>
        public ScrollViewer SubMediaScroll
        {
            get
            {
                try
                {
                    if (this.List.Items.Count == 0)
                        return null;
                    return (ScrollViewer) XAMLTools.FindInVisualTreeDown<ScrollViewer>(this.List);
                }
                catch { }
                return null;
            }
        }

        /// <summary>
        /// Same lookup as SubMediaScroll but on ListBox, again null for an empty list or a failed
        /// search.
        /// </summary>
        public ScrollViewer CurrentScroll
        {
            get
            {
                try
                {
                    if (this.ListBox.Items.Count == 0)
                        return null;
                    return (ScrollViewer) XAMLTools.FindInVisualTreeDown<ScrollViewer>(this.ListBox);
                }
                catch { }
                return null;
            }
        }


        #endregion

        #region Constructeur - Destructeur

        public UCCatalogBig()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// Dispose can also run earlier through the CloseCatalog message, so it may run twice;
        /// because the drag helper is set to null, it is released only on the first pass.
        /// </summary>
        ~UCCatalogBig()
        {
            this.Dispose();
        }

        #endregion

        #region Videos clips

        /// <summary>
        /// Pages the media strip one viewport to the left; nothing happens while the list is empty.
        /// </summary>
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            ScrollViewer ScrollViewer = this.SubMediaScroll;
            if (ScrollViewer == null)
                return;
            ScrollViewer.PageLeft();
        }


        /// <summary>
        /// Mirror of BtnBack_Click, paging one viewport to the right.
        /// </summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            ScrollViewer ScrollViewer = this.SubMediaScroll;
            if (ScrollViewer == null)
                return;
            ScrollViewer.PageRight();
        }

       

        #endregion

        #region Evenements

        /// <summary>
        /// Subscribes on Loaded, at most once at a time; Dispose removes the Loaded handler and this
        /// SourceUpdated subscription.
        /// </summary>
        void WindowCatalog_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding does nothing when no handler is attached, and it keeps a
            // repeated Loaded event from attaching a second handler that would scroll on every
            // update twice.
            VMBase.GetInstance<VMCatalog>().SourceUpdated -= _CurrentContext_SourceUpdated;
            VMBase.GetInstance<VMCatalog>().SourceUpdated += _CurrentContext_SourceUpdated;
        }  
      
        private void ResizeExpanderLeft_Expand(object sender, ResizeExpander.BooleanEventArgs e)
        {
            // Expanded, the left expander spans one grid column; collapsed, it spans two.
            if (e._Expand)
                this.ResizeExpanderLeft.SetValue(Grid.ColumnSpanProperty, 1);
            else
                this.ResizeExpanderLeft.SetValue(Grid.ColumnSpanProperty, 2);
        }
       
        /// <summary>
        /// Each time the catalog source changes, the item list scrolls back to its first item; with
        /// no items there is no viewer and nothing happens.
        /// </summary>
        private void _CurrentContext_SourceUpdated(object sender, EventArgs e)
        {
            ScrollViewer ScrollViewer = this.CurrentScroll;
            if (ScrollViewer == null)
                return;
            ScrollViewer.ScrollToHome();
        }

        #endregion

        #region SCroll
        
        void SViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (this._TBChanged)
                this._TBChanged = false;
        }

        #endregion

        #region Drag
        /// <summary>
        /// Supplies the payload for DragWindowTools: the selected value as a string, marked as a
        /// move. With no selection, the event args are left as they are.
        /// </summary>
        private void DragElemCompleted(object sender, DragElemEventArgs e)
        {
            if (this.ListBox.SelectedValue != null)
            {
                String path = this.ListBox.SelectedValue.ToString();
                e.DataToSend = new DataObject(typeof(String), path);
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// DoDragDrop blocks until the drop ends and carries the selected value as a string.
        /// </summary>
        private void DragCompleted(object sender, DragPointEventArgs e)
        {
            String path = this.ListBox.SelectedValue.ToString();
            DataObject dataObject = new DataObject(typeof(String), path);
            DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Move);
        }
        #endregion

        #region Events

        /// <summary>
        /// Only the first selected folder becomes current. An empty selection is ignored.
        /// </summary>
        private void MultiTreeView_SelectedItemsChanged(object sender, MultiTreeViewSelectedItemsChangedEventArgs e)
        {
            if (e.SelectedItems == null || e.SelectedItems.Count == 0)
                return;
            // The cast assumes tree items are CatalogFolder objects; any other type throws
            // InvalidCastException here.
            VMBase.GetInstance<VMCatalog>().CurrentCatalogFolder = (CatalogFolder) e.SelectedItems[0];
        }

        /// <summary>
        /// A sub-folder of the chosen folder picked: its images are shown, and it may be removed
        /// if the user added it. The list of a newly chosen folder starts with none picked.
        /// </summary>
        private void SubFolders_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as-cast yields null when the selection is cleared or is of another type, and in
            // that case the view model is not told anything.
            SubCategoryItem Elem = this.CBSubFolders.SelectedItem as SubCategoryItem;
            if (Elem != null)
                VMBase.GetInstance<VMCatalog>().Select(Elem);
        }

        /// <summary>
        /// Only dropped paths that are existing directories are added as catalog folders, one call
        /// each; files and missing paths are skipped. For example, dropping a folder together with
        /// a .jpg adds only the folder.
        /// </summary>
        private void List_Drop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[]) data.GetData(DataFormats.FileDrop);
                if (files != null)
                {
                    foreach (string file in files)
                    {
                        if (Directory.Exists(file))
                        {
                            VMBase.GetInstance<VMCatalog>().AddCatalogFolder(file);
                        }
                    }
                }


            }

        }

        /// <summary>
        /// Same filtering as List_Drop, but each directory is added as a sub-folder instead.
        /// </summary>
        private void Tree_Drop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[]) data.GetData(DataFormats.FileDrop);
                if (files != null)
                {
                    foreach (string file in files)
                    {
                        if (Directory.Exists(file))
                        {
                            VMBase.GetInstance<VMCatalog>().AddCatalogSubFolder(file);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each item template grid registers itself as a drag source when it loads. This relies on
        /// _DWindowTools still existing, so it does nothing after Dispose.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Grid grid = sender as Grid;
            // The as-cast also turns away senders that are not grids.
            if (grid == null || this._DWindowTools == null)
                return;
            this._DWindowTools.AddDragItem(grid);
        }


        #endregion

        #region Scrolls controls

        private void List_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Both buttons start hidden and are shown only when the content is wider than the
            // viewport and there is room to page that way. For example, with extent 1000, viewport
            // 400 and offset 0, only Next shows; at offset 600, 600+400 reaches the extent, so
            // only Back shows.
            this.BtnBack.Visibility = Visibility.Collapsed;
            this.BtnNext.Visibility = Visibility.Collapsed;

            if (e.ExtentWidth > e.ViewportWidth)
            {
                if (e.HorizontalOffset + e.ViewportWidth < e.ExtentWidth)
                    this.BtnNext.Visibility = Visibility.Visible;
                if (e.HorizontalOffset > 0)
                    this.BtnBack.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region CM Menu


        private void Grid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                // One shared menu resource serves every folder, so it is cleared and refilled on
                // each right click; if the resource is missing, the handler stops.
                ContextMenu Menu = this.FindResource("CMMenu") as ContextMenu;
                if (Menu == null)
                    return;

                Menu.Items.Clear();

                Grid Elem = sender as Grid;
                if (Elem != null)
                {
                    // Only grids bound to a CatalogFolder get entries; any other grid leaves the
                    // menu empty.
                    CatalogFolder CatalogFolder = Elem.DataContext as CatalogFolder;
                    if (CatalogFolder != null)
                    {
                        Label L = new Label();
                        L.Foreground = System.Windows.Media.Brushes.Black;
                        L.Background = System.Windows.Media.Brushes.Transparent;
                        L.Height = 20;
                        L.VerticalContentAlignment = VerticalAlignment.Center;

                        // The first entry depends on whether the folder still exists on disk: it
                        // is either a clickable reveal label or an inert notice that the folder is
                        // gone.
                        if (Directory.Exists(CatalogFolder.FullPath))
                        {
                            L.Content = Engine.Instance.GetPlatformString("str_Label_RevealInFolder");
                            L.MouseDown += delegate
                            {
                                // Elem.DataContext is read when the label is clicked, not when the
                                // menu was built.
                                VMBase.GetInstance<VMCatalog>().RevealFolder.Execute(Elem.DataContext);
                            };
                        }
                        else
                            L.Content = Engine.Instance.GetPlatformString("str_Label_FolderNotExists");

                        Menu.Items.Add(L);

                        // Only folders with media type k16_User get the removal entry.
                        if (CatalogFolder.MediaType == WCTools.CatalogTool.WEMediaType.k16_User)
                        {
                            Label L2 = new Label();
                            L2.Content = Engine.Instance.GetPlatformString("str_Label_RemoveFromList");
                            L2.Foreground = System.Windows.Media.Brushes.Black;
                            L2.Background = System.Windows.Media.Brushes.Transparent;
                            L2.Height = 20;
                            L2.VerticalContentAlignment = VerticalAlignment.Center;

                            L2.MouseDown += delegate
                            {
                                VMBase.GetInstance<VMCatalog>().DeleteFolder.Execute(Elem.DataContext);
                            };

                            Menu.Items.Add(L2);
                        }
                    }
                }

            }

        }
        #endregion

        #region CMMenuItems
        private void ListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Holding Ctrl, each wheel notch moves Size_Slider by 10 up or down instead of
            // scrolling, and the slider keeps the value inside its own range. Marking the event
            // handled stops the list from scrolling as well. Without Ctrl, the wheel scrolls as
            // usual.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (e.Delta > 0)
                    this.Size_Slider.Value += 10;
                else
                    this.Size_Slider.Value -= 10;

                e.Handled = true;
            }
        }

        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Marking the event handled stops ScrollChanged from reaching handlers on ancestor
            // elements.
            e.Handled = true;
        }

        private void AddToSelection_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each selection command gets the ListBox's currently selected items as its parameter.
            VMBase.GetInstance<VMCatalog>().AddToSelection.Execute(this.ListBox.SelectedItems);
        }

        private void NewSelection_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMCatalog>().NewSelection.Execute(this.ListBox.SelectedItems);
        }

        private void DeleteFromSelection_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMCatalog>().DeleteFromSelection.Execute(this.ListBox.SelectedItems);
        }

        private void RevealInFolder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMCatalog>().RevealInFolder.Execute(this.ListBox.SelectedItems);
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // The third and fourth menu entries are found by position and set again on every
            // opening: the third shows only while the view model has a selection active, the
            // fourth only when exactly one item is selected. Reordering the menu in XAML shifts
            // these indices.
            UIElement ucBtn = this.List.ContextMenu.Items[2] as UIElement;
            ucBtn.Visibility = VMBase.GetInstance<VMCatalog>().IsSelectionSelected ? Visibility.Visible : Visibility.Collapsed;

            UIElement ucBtn2 = this.List.ContextMenu.Items[3] as UIElement;
            ucBtn2.Visibility = this.ListBox.SelectedItems.Count == 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void RecentItems_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // This handler and the next run the same command and differ only in the RecentTabType
            // they pass.
            VMBase.GetInstance<VMCatalog>().ShowAllUsedItems.Execute(VMCatalog.RecentTabType.Recent);
        }

        private void SelectionItems_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMCatalog>().ShowAllUsedItems.Execute(VMCatalog.RecentTabType.Selection);
        }
        #endregion

        #region Misc

        private void Initialize()
        {
            // Loaded can fire more than once; WindowCatalog_Loaded guards against subscribing
            // twice.
            this.Loaded += WindowCatalog_Loaded;

            // The saved expand state is restored, and a panel that starts expanded is also
            // blocked.
            this.ResizeExpanderLeft.IsExpand = AppManager.Instance.PreferencesManager.GetLeftCatalogExpand();
            this.ResizeExpanderLeft.IsBlocked = this.ResizeExpanderLeft.IsExpand;
            this.ResizeExpanderLeft.Expand += ResizeExpanderLeft_Expand;

            this._DWindowTools = new DragWindowTools(this);
            this._DWindowTools.DragElemCompleted += DragElemCompleted;

            // The subscription is keyed by this instance, which lets Dispose remove it again.
            Messager<EActionType>.Subscribe(EActionType.CloseCatalog, this,
                arg =>
                {
                    this.Dispose();
                }
            );
        }

        public override void Dispose()
        {
            Messager<EActionType>.Unsubscribe(EActionType.CloseCatalog, this);

            // Dispatcher.Invoke reads IsExpand on the expander's own thread and waits until the
            // preference is stored, so this works from whichever thread runs Dispose.
            this.ResizeExpanderLeft.Dispatcher.Invoke(new Action(() => AppManager.Instance.PreferencesManager.SetLeftCatalogExpand(this.ResizeExpanderLeft.IsExpand)), null);

            if (this._DWindowTools != null)
            {
                this._DWindowTools.DragElemCompleted -= DragElemCompleted;
                this._DWindowTools.Dispose();
                this._DWindowTools = null;
            }

            // Detaching these handlers stops the view model and the expander from calling back
            // into this control.
            this.Loaded -= WindowCatalog_Loaded;
            VMBase.GetInstance<VMCatalog>().SourceUpdated -= _CurrentContext_SourceUpdated;
            this.ResizeExpanderLeft.Expand -= ResizeExpanderLeft_Expand;
        }

        #endregion
    }
}
