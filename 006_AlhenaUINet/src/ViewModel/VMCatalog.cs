/*
 * A WPF view model that drives the catalog panel: it shows either the images of a configured
 * catalog folder, chosen by media type and optional sub folder, or one of the engine's item lists
 * (all used, recent, selection, objects or shaders in project). Catalog folders come from
 * ConfigFileTools, and every add or remove replaces the cached collection and reloads the view.
 * GetImages is the single funnel for displaying paths: it filters them through the catalog manager
 * on a BackgroundWorker and feeds CatalogItem objects into a fresh Images collection. Initialise
 * must run before use because it loads the folders and hooks the manager's UI events, which
 * Dispose unhooks in the same set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Renderer;
using static Renderer.Engine;
using static WCTools.CatalogTool;
using AlhenaUINet.Wrapper;
using AlhenaUINet.View;
using Common.Wrapper;
using Common.ViewModel.Items;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using WindowsStyle.Commands;
using System.Collections;


namespace AlhenaUINet.ViewModel
{
    /// <summary>
    /// Two display modes share the Images collection: folder browsing, keyed by MediaType and
    /// _SubMedia, and the "all used" lists, keyed by IsAllUsed and RecentTabValue; the setters keep
    /// the two modes exclusive.
    /// </summary>
    public class VMCatalog : VMBase
    {
        //===========================================================================
        // XAML Bindings
        //===========================================================================
        #region Properties
        private bool _isAllUsed = false;
        // true if this selection must be used when user pick an item
        public bool SpreadPickingMode
        {
            get
            {
                // The value lives in the document's catalog manager, not in this view model;
                // UpdateSpreadPickingMode re-raises the notification when the manager changes it.
                return Engine.Instance.WDocument.WCatalogManager.GetSpreadPickingMode();
            }
            set
            {
                Engine.Instance.WDocument.WCatalogManager.SetSpreadPickingMode(value);
            }
        }
        /// <summary>
        /// Switching to the all-used mode moves MediaType to the undefined code, which drops the
        /// folder view, and then loads the current list tab.
        /// </summary>
        public bool IsAllUsed
        {
            get { return _isAllUsed; }
            set
            {
                // Assigned before MediaType changes, because RefreshAllUsedItems checks IsAllUsed
                // and would do nothing while it is still false.
                _isAllUsed = value;
                if (value)
                {
                    MediaType = (WEMediaType)WEMediaType.kUndefinedCode; // value used to prevent displaying the first tab
                    // The RecentTabValue setter reloads only when the tab actually changes, so
                    // when AllUsed is already set the list has to be reloaded here directly.
                    if (RecentTabValue == RecentTabType.AllUsed)
                    {
                        RefreshAllUsedItems();
                    }
                    else
                    {
                        RecentTabValue = RecentTabType.AllUsed;
                    }
                }
                OnPropertyChanged("IsAllUsed");
                // AddEnabled depends on IsAllUsed, so its binding is told to refresh as well.
                OnPropertyChanged("AddEnabled");
            }
        }
        public bool IsSelectionSelected
        {
            get
            {
                // True only while no media type tab is active and the Selection list is shown.
                return ((_MediaType == (WEMediaType)WEMediaType.kUndefinedCode) && (_recentTabValue == RecentTabType.Selection));
            }
        }
        private RecentTabType _recentTabValue;
        public RecentTabType RecentTabValue
        {
            get { return _recentTabValue; }
            set
            {
                // Reloading happens only on a real change, but the notification is raised either
                // way so bindings resynchronise.
                if (_recentTabValue != value)
                {
                    _recentTabValue = value;
                    RefreshAllUsedItems();
                }
                OnPropertyChanged("RecentTabValue");
            }
        }
        private SubCategoryItem _SubCategoryItems;
        public SubCategoryItem SubCategoryItems
        { 
            get { return _SubCategoryItems; }
            set
            {
                _SubCategoryItems = value;
                OnPropertyChanged("SubCategoryItems");
            }
        }
        public bool AddEnabled
        {
            // Adding a sub folder needs a selected sub folder and is blocked in the all-used mode;
            // callers raise AddEnabled by hand whenever _SubMedia or IsAllUsed changes.
            get { return (_SubMedia != null && !IsAllUsed); }
        }
        private bool _DelEnabled;
        public bool DelEnabled
        {
            get { return _DelEnabled; }
            set
            {
                _DelEnabled = value;
                OnPropertyChanged("DelEnabled");
            }
        }
        private WEMediaType _MediaType;
        public WEMediaType MediaType
        { 
            get { return _MediaType; }
            set
            {
                // The folder view reloads only on a change, so assigning the current value (as the
                // RefreshCatalog subscription does) just raises the notification.
                if (_MediaType != value)
                {
                    _MediaType = value;
                    RefreshMediaType();
                    // Choosing any real media type leaves the all-used mode; the undefined code is
                    // the value the all-used mode itself sets, so it must not switch the mode back
                    // off.
                    if(value != (WEMediaType)WEMediaType.kUndefinedCode)
                        IsAllUsed = false;
                }
                OnPropertyChanged("MediaType");
            }
        }
        private CatalogFolder _CurrentCatalogFolder;
        public CatalogFolder CurrentCatalogFolder
        {
            get { return _CurrentCatalogFolder; }
            set
            { _CurrentCatalogFolder = value;
            OnPropertyChanged("CurrentCatalogFolder");
            }
        }
        private ObservableCollection<CatalogItem> _Images;
        public ObservableCollection<CatalogItem> Images
        { 
            get { return _Images; }
            set
            {
                _Images = value;
                OnPropertyChanged("Images");
            }
        }
        #endregion

        //===========================================================================
        // XAML Commands Bindings
        //===========================================================================
        #region Commands
        public ICommand HelpCmd
        {
            // Each command getter builds a new RelayCommand every time it is read.
            get { return new RelayCommand((x) => { AppManager.Instance.LaunchHelp(WHelpType.CATALOG_GENERAL); }); }
        }
        public ICommand Reselect
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // The parameter must be a boolean; a false value does nothing.
                    if ((bool)x)
                    {
                        if (IsAllUsed)
                        {
                            // In the all-used mode this returns to the AllUsed tab; otherwise the
                            // current media type folder is reloaded from the configuration.
                            RecentTabValue = RecentTabType.AllUsed;
                        }
                        else
                        {
                            RefreshMediaType();
                        }
                    }
                });

            }
        }
        public ICommand Refresh
        {
            get { return new RelayCommand((x) => { RefreshMediaType(); }); }
        }
      
        public ICommand ChangeSubMenu
        {
            get 
            {
                return new RelayCommand((x) =>
                {
                    CatalogFolder NewFolder = x as CatalogFolder;
                    // Folders whose path no longer exists on disk are ignored.
                    if (NewFolder != null && Directory.Exists(NewFolder.FullPath))
                    {
                        // The sub folder's media type is remembered so that GetSubCatalogImages
                        // can find the same child again after the folder list is reloaded.
                        _SubMenu = NewFolder.MediaType;
                        GetCatalogSubImages(NewFolder);
                    }
                });
            }
        }
        public ICommand AddToSelection
        {
            get 
            { 
                return new RelayCommand((x) => {
                    IList tabValues = x as IList;
                    // The bound list of selected items is copied into an ArrayList before it goes
                    // to the catalog manager; NewSelection and DeleteFromSelection do the same.
                    Engine.Instance.WDocument.WCatalogManager.AddToSelectionItems(new ArrayList(tabValues));
                }); 
            }
        }
        public ICommand NewSelection
        {
            get { return new RelayCommand((x) => {
                    IList tabValues = x as IList;
                    Engine.Instance.WDocument.WCatalogManager.NewSelectionItems(new ArrayList(tabValues));
                }); }
        }
        public ICommand DeleteFromSelection
        {
            get { return new RelayCommand((x) => {
                    IList tabValues = x as IList;
                    Engine.Instance.WDocument.WCatalogManager.DeleteFromSelectionItems(new ArrayList(tabValues));
                }); }
        }
        public ICommand RevealFolder
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // A folder passed as parameter wins; otherwise the selected sub folder is
                    // opened, and with neither nothing happens.
                    string FolderPath = string.Empty;
                    if (x != null && x is CatalogFolder)
                    {
                        FolderPath = (x as CatalogFolder).FullPath;
                    }
                    else if (_SubMedia != null)
                    {
                        FolderPath = _SubMedia.FullPath;
                    }

                    if (!string.IsNullOrEmpty(FolderPath))
                    {
                        try
                        {
                            // Any exception from starting Explorer is swallowed, so the command
                            // has no visible effect on failure.
                            System.Diagnostics.Process.Start("explorer.exe", FolderPath);
                        }
                        catch
                        {
                        } // just catch if it fails
                    }
                });
            }
        }
        public ICommand RevealInFolder
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    IList tabValues = x as IList;
                    // Acts only when exactly one item is selected.
                    if (tabValues.Count != 1)
                    {
                        return;
                    }

                    try
                    {
                        CatalogItem Item = tabValues[0] as CatalogItem;
                        // Explorer's /select switch opens the containing folder with the file
                        // highlighted; the path is quoted so spaces survive.
                        System.Diagnostics.Process.Start("explorer.exe", string.Format("/select, \"{0}\"", Item.Path));
                    }
                    catch
                    {
                    } // just catch if it fails
                });
            }
        }
        public ICommand AddFolder
        {
            get 
            {
                return new RelayCommand((x) =>
                {
                    // The dialog opens at the last folder picked through this command; sub folders
                    // keep their own separate last path.
                    string NewFolder = WindowDialogTools.GetOpenFolderDialog(_LastChosenFolderPath);
                    if (!string.IsNullOrEmpty(NewFolder))
                    {
                        _LastChosenFolderPath = NewFolder;
                        AddCatalogFolder(NewFolder);
                    }
                }); 
            }
        }
        public ICommand AddSubFolder
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    string NewFolder = WindowDialogTools.GetOpenFolderDialog(_LastChosenSubFolderPath);
                    if (!string.IsNullOrEmpty(NewFolder))
                    {
                        _LastChosenSubFolderPath = NewFolder;
                        AddCatalogSubFolder(NewFolder);
                    }
                
                });
            }
        }
        public ICommand DeleteFolder
        {
            get 
            {
                return new RelayCommand((x) =>
                {
                    // Prefers the folder given as parameter and falls back to the selected sub
                    // folder; the user is asked to confirm in DeleteCatalogFolder.
                    if (x != null && x is CatalogFolder)
                    {
                        DeleteCatalogFolder(x as CatalogFolder);
                    }
                    else if (_SubMedia != null)
                    {
                        DeleteCatalogFolder(_SubMedia);
                    }
                });
            }
        }
        public ICommand DeleteSubFolder
        {
            get 
            { 
                return new RelayCommand((x) =>
                {
                    // Acts on the last element passed to Select, removing its BaseCatalog.
                    if (_SubCategoryItem != null)
                        DeleteSubCatalogFolder(_SubCategoryItem.BaseCatalog);
                });
            }
        }
        public ICommand ShowAllUsedItems
        {
            get
            {
                // The parameter must be a RecentTabType value; setting the tab reloads the list
                // only if it differs from the current one.
                return new RelayCommand((x) => { RecentTabValue = (RecentTabType)x; });
            }
        }
        #endregion
        /// <summary>
        /// The worker of the latest GetImages call; each new call cancels this one and replaces it.
        /// </summary>
        private BackgroundWorker _BWorkerSearchImages;
        /// <summary>
        /// Bundle handed to a worker as its argument, so each run keeps its own collection and
        /// cancellation flag even after _BWorkerSearchImages points at a newer worker.
        /// </summary>
        private class BWorkerStruct
        {
            public ObservableCollection<CatalogItem> Images;
            public BackgroundWorker MainWorker;
            /// <summary>
            /// Holds -1 until the search worker sets it to the number of paths it will scan.
            /// </summary>
            public int NbImages;
            public BWorkerStruct(BackgroundWorker MainWorker)
            {
                this.MainWorker = MainWorker;
            }
        }

        //===========================================================================
        // Variables
        //===========================================================================
        #region Variables
        private CatalogFoldersCollection _CatalogFolders;
        /// <summary>
        /// The numeric values are fixed, so a bound parameter converted to this type maps 0 to
        /// AllUsed through 4 to ShaderInProject.
        /// </summary>
        public enum RecentTabType
        {
            AllUsed = 0,
            Recent = 1,
            Selection = 2,
            ObjectInProject = 3,
            ShaderInProject = 4
        }
        /// <summary>
        /// Raised with null arguments just before GetImages replaces the Images collection.
        /// </summary>
        public event EventHandler SourceUpdated;
        #endregion
        
        //===========================================================================
        // Internal Methods
        //===========================================================================
        #region VMBase methods
        public override bool CanInitialize()
        {
            // Initialisation is deferred while the parent view exists but is not yet loaded; with
            // no parent view the base rules decide.
            UCCatalog UiView = GetParentUIAs<UCCatalog>();
            if (UiView != null && UiView.IsLoaded == false)
            {
                return false;
            }
                
            return base.CanInitialize();
        }

        public override void Initialise()
        {
            base.Initialise();
            // Folders must be loaded first, because setting MediaType right after calls
            // RefreshMediaType, which reads _CatalogFolders.
            _CatalogFolders = ConfigFileTools.GetCatalogFolders();

            // Initialize Media type at low level = 1
            MediaType = WEMediaType.k01_Material;

            // A RefreshCatalog message reassigns the same MediaType, so only the MediaType
            // notification is raised and no reload happens.
            Messager<EActionType>.Subscribe(EActionType.RefreshCatalog, this, (arg) => MediaType = MediaType);

            // The manager calls these handlers to ask for a random image and to report changes in
            // its lists; each is removed again in Dispose.
            Engine.Instance.WDocument.WCatalogManager.UIGetRandomItemForSpread += GetRandomItemForSpread;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateAllUsedItems += UpdateAllUsedItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateRecentItems += UpdateRecentItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateSelectionItems += UpdateSelectionItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateSpreadPickingMode += UpdateSpreadPickingMode;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateObjectsInProject += UpdateObjectsInProjectItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateShadersInProject += UpdateShadersInProjectItems;
        }
        public override void Dispose()
        {
            base.Dispose();
            if (_Images != null)
            {
                // The collection is emptied in place, so any view still bound to it shows nothing.
                _Images.Clear();
            }
            Engine.Instance.WDocument.WCatalogManager.UIGetRandomItemForSpread -= GetRandomItemForSpread;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateAllUsedItems -= UpdateAllUsedItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateRecentItems -= UpdateRecentItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateSelectionItems -= UpdateSelectionItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateSpreadPickingMode -= UpdateSpreadPickingMode;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateObjectsInProject -= UpdateObjectsInProjectItems;
            Engine.Instance.WDocument.WCatalogManager.UIUpdateShadersInProject -= UpdateShadersInProjectItems;

            // Stops RefreshCatalog messages reaching this disposed instance.
            Messager<EActionType>.Unsubscribe(EActionType.RefreshCatalog, this);
        }
        #endregion

        #region Mecanisms
        private void RefreshAllUsedItems()
        {
            // Outside the all-used mode the folder view owns Images, so nothing is loaded.
            if (IsAllUsed)
            {
                // Each tab maps to one manager list, which GetImages then filters and displays.
                switch (_recentTabValue)
                {
                    case RecentTabType.AllUsed:
                        GetImages(Engine.Instance.WDocument.WCatalogManager.GetAllUsedItems());
                        break;
                    case RecentTabType.Recent:
                        GetImages(Engine.Instance.WDocument.WCatalogManager.GetRecentItems());
                        break;
                    case RecentTabType.Selection:
                        GetImages(Engine.Instance.WDocument.WCatalogManager.GetSelectionItems());
                        break;
                    case RecentTabType.ObjectInProject:
                        GetImages(Engine.Instance.WDocument.WCatalogManager.GetObjectsInProject());
                        break;
                    case RecentTabType.ShaderInProject:
                        GetImages(Engine.Instance.WDocument.WCatalogManager.GetShadersInProject());
                        break;
                }
            }
        }
        //Method called by the engine when development need a random image for spread
        private string GetRandomItemForSpread()
        {
            // Picks from whatever is currently displayed, including items still being added by the
            // search worker; with no images an empty string is returned.
            int nbImages = _Images != null ? _Images.Count : 0;
            if (nbImages > 0)
            {
                // Seeded with the current millisecond (0 to 999); with 5 images Next(0, 5) yields
                // an index from 0 to 4.
                Random rd = new Random(DateTime.Now.Millisecond);
                int iImage = rd.Next(0, nbImages);
                return _Images[iImage].Path;
            }
            return "";
        }

        private void UpdateAllUsedItems()
        {
            // Each update handler reloads only when the all-used mode is on and its own tab is
            // showing, so changes to hidden lists cost nothing.
            if (_isAllUsed && _recentTabValue == RecentTabType.AllUsed)
            {
                GetImages(Engine.Instance.WDocument.WCatalogManager.GetAllUsedItems());
            }                
        }
        private void UpdateRecentItems()
        {
            if (_isAllUsed && _recentTabValue == RecentTabType.Recent)
            {
                GetImages(Engine.Instance.WDocument.WCatalogManager.GetRecentItems());
            }                
        }
        private void UpdateSelectionItems()
        {
            if (_isAllUsed && _recentTabValue == RecentTabType.Selection)
            {
                GetImages(Engine.Instance.WDocument.WCatalogManager.GetSelectionItems());
            }                
        }
        private void UpdateSpreadPickingMode()
        {
            // The value itself is read back from the catalog manager by the SpreadPickingMode
            // getter.
            OnPropertyChanged("SpreadPickingMode");
        }
        private void UpdateObjectsInProjectItems()
        {
            if (_isAllUsed && _recentTabValue == RecentTabType.ObjectInProject)
            {
                GetImages(Engine.Instance.WDocument.WCatalogManager.GetObjectsInProject());                
            }
        }
        private void UpdateShadersInProjectItems()
        {
            if (_isAllUsed && _recentTabValue == RecentTabType.ShaderInProject)
            {
                GetImages(Engine.Instance.WDocument.WCatalogManager.GetShadersInProject());                
            }
        }

        public void AddCatalogSubFolder(string NewFolder)
        {
            // A sub folder can only be added under a selected folder.
            if (_SubMedia == null)
            {
                return;
            }

            // The name is the last path segment without extension, so "C:\Lib\Wood.v2" becomes
            // "Wood"; the new folder takes the guid of the selected folder it is added under.
            CatalogFolder NewCatalogFolder = new CatalogFolder(Path.GetFileNameWithoutExtension(NewFolder), NewFolder, _SubMedia.CurrentGuid);

            // The current folder is cleared before the configuration is replaced, and
            // RefreshSubMediaType then finds it again in the new collection.
            CurrentCatalogFolder = null;
            _CatalogFolders = ConfigFileTools.AddCatalogFolder(NewCatalogFolder);
            RefreshSubMediaType();
        }
        public void AddCatalogFolder(string NewFolder)
        {
            // The new root folder takes the guid of the current catalog folder.
            CatalogFolder NewCatalogFolder = new CatalogFolder(Path.GetFileNameWithoutExtension(NewFolder), NewFolder, _CurrentCatalogFolder.CurrentGuid);

            CurrentCatalogFolder = null;
            _CatalogFolders = ConfigFileTools.AddCatalogFolder(NewCatalogFolder);
            // The message reaches every subscriber of RefreshCatalog, including this instance,
            // before the folder view is reloaded here.
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshCatalog));
            RefreshMediaType();
        }

        public void DeleteCatalogFolder(CatalogFolder CatalogFolderToDel)
        {
            // Nothing changes unless the user answers yes.
            WEAlertAnswer Answer = AppManager.Instance.Alert(WEAlertType.eTypeYesNo,
                                                        Engine.Instance.GetPlatformString("str_Label_Catalogue_RemoveFolder"),
                                                        "", null);
            if (Answer == WEAlertAnswer.eAnswerYes)
            {
                CurrentCatalogFolder = null;
                // The configuration tool returns the updated collection, which replaces the cached
                // one.
                _CatalogFolders = ConfigFileTools.RemoveCatalogFolder(CatalogFolderToDel);
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshCatalog));
                RefreshMediaType();
                // Removing the folder may leave no sub folder selected, which changes AddEnabled.
                OnPropertyChanged("AddEnabled");
            }

        }

        public void DeleteSubCatalogFolder(CatalogFolder CatalogFolderToDel)
        {
            WEAlertAnswer Answer = AppManager.Instance.Alert(WEAlertType.eTypeYesNo,
                Engine.Instance.GetPlatformString("str_Label_Catalogue_RemoveFolder"),
                "", null);
            if (Answer == WEAlertAnswer.eAnswerYes)
            {
                CurrentCatalogFolder = null;
                _CatalogFolders = ConfigFileTools.RemoveCatalogFolder(CatalogFolderToDel);
                // Unlike the root folder case, no RefreshCatalog message is published; only this
                // view reloads its sub folder selection.
                RefreshSubMediaType();
                OnPropertyChanged("AddEnabled");
            }
        }
        /// <summary>
        /// Currently selected sub folder in the storage tree; null means the root media type folder
        /// is shown.
        /// </summary>
        CatalogFolder _SubMedia;
        /// <summary>
        /// Media type of the sub folder last picked through ChangeSubMenu, used to find it again
        /// after a reload.
        /// </summary>
        WEMediaType _SubMenu;

        /* Select the media filter desired in the media storage tree */
        void GetCatalogSubImages(CatalogFolder DesiredCatalog)
        {
            // The previous sub folder is collapsed and unselected in the tree before the new one
            // takes its place.
            if (_SubMedia != null)
            {
                _SubMedia.IsSelected = false;
                _SubMedia.IsExpanded = false;
            }
            _SubMedia = DesiredCatalog;
            OnPropertyChanged("AddEnabled");

            if (_SubMedia != null)
            {
                // A new SubCategoryItem is built around the chosen folder before its images are
                // loaded.
                SubCategoryItems = new SubCategoryItem(_SubMedia);
                _SubMedia.IsSelected = true;
                _SubMedia.IsExpanded = true;

                GetImagesFromCatalog(_SubMedia);
            }
        }

        void GetCatalogImages(WEMediaType MediaType)
        {
            // Returning to a media type drops any sub folder selection and its SubCategoryItems.
            if (_SubMedia != null)
            {
                _SubMedia.IsSelected = false;
                _SubMedia.IsExpanded = false;
                _SubMedia = null;
                SubCategoryItems = null;
            }

            // The setter raises the notification; when no configured folder has this media type,
            // the images are cleared.
            CurrentCatalogFolder = GetImagesFromMediaType(_CatalogFolders, MediaType);
            if (CurrentCatalogFolder == null)
            {
                Images = null;
            }
        }

        void GetImagesFromCatalog(CatalogFolder DesiredCatalog)
        {
            // The folder supplies its own list of paths; GetImages ignores a null list and keeps
            // the current display.
            GetImages(DesiredCatalog.GetImages());
        }

        void GetImages(List<string> pathImages)
        {
            try
            {
                if (pathImages != null)
                {
                    // A forced collection runs before each reload, while the old collection's
                    // items are released.
                    GC.Collect();
                    if (SourceUpdated != null)
                    {
                        SourceUpdated(this, null);
                    }

                    // Setting null before the new collection makes bindings see two changes, so
                    // views drop the old items first.
                    Images = null;
                    Images = new ObservableCollection<CatalogItem>();

                    if (_BWorkerSearchImages != null)
                    {
                        // The old worker is only asked to stop; it keeps adding to the collection
                        // held in its own BWorkerStruct, not to the new Images.
                        if (_BWorkerSearchImages.IsBusy)
                            _BWorkerSearchImages.CancelAsync();
                    }
                    _BWorkerSearchImages = new BackgroundWorker();

                    BWorkerStruct BStruct = new BWorkerStruct(_BWorkerSearchImages);
                    BStruct.Images = Images;
                    BStruct.NbImages = -1;

                    _BWorkerSearchImages.DoWork += new DoWorkEventHandler(
                        delegate(object s, DoWorkEventArgs e)
                        {
                            BWorkerStruct BStruct2 = e.Argument as BWorkerStruct;
                            // Runs on a worker thread; every path is checked against the catalog
                            // manager and only compatible media become items.
                            BStruct2.NbImages = pathImages.Count;
                            foreach (string FilePath in pathImages)
                            {
                                //When we exit the scene while this thread is still running, we leave that for loop
                                if (BStruct2.MainWorker.CancellationPending)
                                    return;
                                if (Engine.Instance.WDocument.WCatalogManager.IsMediaCompatible(FilePath))
                                {
                                    BStruct2.MainWorker.ReportProgress(0, new CatalogItem(FilePath));
                                }
                            }
                        });
                    _BWorkerSearchImages.ProgressChanged += new ProgressChangedEventHandler
                        (delegate(object s, ProgressChangedEventArgs e)
                        {
                            // ProgressChanged is raised through the synchronization context
                            // captured when the worker started, so items are added on that thread,
                            // one per compatible path.
                            BStruct.Images.Add(e.UserState as CatalogItem);
                        });
                    _BWorkerSearchImages.WorkerReportsProgress = true;
                    _BWorkerSearchImages.WorkerSupportsCancellation = true;

                    _BWorkerSearchImages.RunWorkerAsync(BStruct);
                }
            }
            catch
            {
                // Any exception while setting up the search leaves the panel with no images.
                Images = null;
            }
        }

        /// <summary>
        /// Walks the collection with GetImage(100) from the front and, for more than 40 images,
        /// with a second worker from the back, so both ends are processed at once.
        /// </summary>
        void LaunchImage(BWorkerStruct BStruct)
        {
            BackgroundWorker Worker = new BackgroundWorker();
            BackgroundWorker Worker2 = new BackgroundWorker();

            Worker.DoWork += new DoWorkEventHandler
                (
                delegate(object s, DoWorkEventArgs e)
                {
                    BWorkerStruct BStruct2 = e.Argument as BWorkerStruct;
                    int i = 0;
                    // The loop waits until item i has been added to the collection before calling
                    // GetImage on it and moving to the next index.
                    while (i < BStruct2.NbImages)
                    {
                        //When we exit the scene while this thread is still running, we leave that for loop
                        if (BStruct2.MainWorker.CancellationPending)
                            return;
                        if (BStruct2.Images.Count > i)
                        {
                            BStruct2.Images[i].GetImage(100);
                            i++;
                        }
                    }
                }
            );
            Worker.RunWorkerAsync(BStruct);

            // With 100 images, the first worker goes upward from index 0 and the second goes
            // downward from index 99 while index stays above 0.
            if (BStruct.NbImages > 40)
            {
                Worker2.DoWork += new DoWorkEventHandler
                (
                    delegate(object s, DoWorkEventArgs e)
                    {
                        BWorkerStruct BStruct2 = e.Argument as BWorkerStruct;
                        int i = BStruct2.NbImages - 1;
                        while (i > 0)
                        {
                            //When we exit the scene while this thread is still running, we leave that for loop
                            if (BStruct2.MainWorker.CancellationPending)
                                return;
                            if (BStruct2.Images.Count > i)
                            {
                                BStruct2.Images[i].GetImage(100);
                                i--;
                            }
                            else if (BStruct2.Images.Count > 0)
                            {
                                BStruct2.Images[BStruct2.Images.Count - 1].GetImage(100);
                            }
                        }
                    }
                );
                Worker2.RunWorkerAsync(BStruct);
            }
        }

        CatalogFolder GetImagesFromMediaType(CatalogFoldersCollection CatalogFolders, WEMediaType NewMediaType)
        {
            CatalogFolder RootCat = null;
            // The first folder whose media type matches wins; its images are loaded before it is
            // returned, and null is returned without loading when none matches.
            foreach (CatalogFolder Cat in CatalogFolders)
            {
                if (Cat.MediaType == NewMediaType)
                {
                    RootCat = Cat;
                    break;
                }
            }

            if(RootCat != null)
                GetImagesFromCatalog(RootCat);

            return RootCat;
        }

        void GetSubCatalogImages()
        {
            CatalogFolder DesiredCatalog = null;

            // Finds the root folder of the current media type, as GetImagesFromMediaType does, but
            // without loading its images.
            foreach (CatalogFolder Cat in _CatalogFolders)
            {
                if (Cat.MediaType == MediaType)
                {
                    DesiredCatalog = Cat;
                    break;
                }	
            }
            // The backing field is set directly, and the single notification at the end of the
            // method covers it.
            _CurrentCatalogFolder = DesiredCatalog;
            if (CurrentCatalogFolder == null)
            {
                Images = null;
            }
            else
            {
                // Searches the root's children for the remembered sub folder type; if none
                // matches, DesiredCatalog still holds the root, which is then selected in its
                // place.
                foreach (CatalogFolder Cat in _CurrentCatalogFolder.Children)
                {
                    if (Cat.MediaType == _SubMenu)
                    {
                        DesiredCatalog = Cat;
                        break;
                    }
                }
                // Cleared first so the tree binding sees the change before GetCatalogSubImages
                // builds a new SubCategoryItem.
                SubCategoryItems = null;
                GetCatalogSubImages(DesiredCatalog);
            }
            OnPropertyChanged("CurrentCatalogFolder");
        }
        void RefreshSubMediaType()
        {
            // The configuration tool is asked again for the collection, and the cache is replaced
            // only when a different instance comes back.
            if (_CatalogFolders != ConfigFileTools.GetCatalogFolders() )
            {
                _CatalogFolders = ConfigFileTools.GetCatalogFolders();
            }

            // Unlike RefreshMediaType, this keeps the sub folder selection by looking up _SubMenu
            // again.
            GetSubCatalogImages();
        }

        void RefreshMediaType()
        {
            //if the media storage filter has been changed
            if (_CatalogFolders != ConfigFileTools.GetCatalogFolders() )
            {
                _CatalogFolders = ConfigFileTools.GetCatalogFolders();
            }
            // Reloads the root folder of MediaType and drops any sub folder selection.
            GetCatalogImages(MediaType);
        }
                
        #endregion

        #region UI
        
        /// <summary>
        /// Both start as null, so the first folder dialog of each kind opens at its default
        /// location.
        /// </summary>
        string _LastChosenFolderPath = null, _LastChosenSubFolderPath = null;
        SubCategoryItem _SubCategoryItem;
        /// <summary>
        /// Called by the view when a sub category element is picked; the element is kept so
        /// DeleteSubFolder can act on it later.
        /// </summary>
        public void Select(SubCategoryItem Elem)
        {
            _SubCategoryItem = Elem;
            // Only folders the user added can be deleted.
            if (Elem.IsUserAdded)
            {
                DelEnabled = true;
            }
            else
            {
                DelEnabled = false;
            }
            // A temporary CatalogFolder is built from the element's name and path just to read its
            // images; it does not become _SubMedia and the tree selection stays as it was.
            CatalogFolder CF = new CatalogFolder(Elem.Name, Elem.FolderPath);
            if (CF != null)
            {
                GetImagesFromCatalog(CF);
            }
            if (CF == null)
            {
                Images = null;
            }
        }
        #endregion
    }
}
