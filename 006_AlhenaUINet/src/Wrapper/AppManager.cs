namespace AlhenaUINet.Wrapper
{
    using AlhenaUINet.Controls;
    using AlhenaUINet.View.Windows;
    using AlhenaUINet.ViewModel.Windows;
    using Common.ViewModel.Items;
    using Common.Wrapper;
    using Renderer;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using WCTools;
    using WindowsStyle.Commands;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using WindowsStyle.UControls;

    /// <summary>
    /// The main program's single coordinator: it starts the render engine and answers its
    /// callbacks (licence choice, alerts, windows to show), opens and closes the program's windows,
    /// and runs the file commands (open, import, save, export, close, quit). Each window in
    /// _Windows is open (or, for the store and the 2D view, kept hidden to be shown again).
    /// </summary>
    public class AppManager
    {
        #region Types
        public enum WEWindowType
        {
            About,
            Alert,
            Batch,
            ExportAsObject,
            Final,
            LicenseChoice,
            Main,
            MelravanID,
            PostCard,
            Preferences,
            ReferenceFile,
            Relocalisation,
            SceneInfo,
            Shortcut,
            Store,
            Switch,
            View2D
        }
        #endregion

        #region Members
        private const string _BaseUrl = "http://help.vendor-docs.example/{0}/Help/";
        private const string _LangUrl = "Artlantis_HelpBook_w_{0}/ArtlantisHelp_S_{0}.htm";
        private const string _PageUrl = "#cshid={0}";
        private const string _ArtlantisWebSite = "http://www.product.example/";
        private const string _TwinlinkerWebSite = "http://www.twinlinker.example/";
        private const string _TutorialsUrl = "http://www.product.example/{0}/tutorials";
        private const string _RegisterUrl = "http://www.product.example/{0}/register";

        /// <summary>
        /// The windows whose place (and open state) the preferences keep.
        /// </summary>
        private static readonly WEWindowType[] _PlacedWindows = { WEWindowType.Store, WEWindowType.PostCard, WEWindowType.Switch, WEWindowType.View2D };

        private static AppManager _Instance;

        private readonly Dictionary<WEWindowType, Window> _Windows = new Dictionary<WEWindowType, Window>();
        private PreferencesManager _PreferencesManager;
        private ShortcutsManager _ShortcutsManager;
        private CursorManager _CursorManager;
        private TimelineControl _TControl;
        private Identification _Identity;
        private Window3DView _WindowView3D;
        private int _ModalCount;
        private bool _SubInspectorOpen;
        private bool _Started;
        private bool _UseDefault;
        private bool _Quitting;
        private string _CurrentDocumentPath;
        #endregion

        #region Properties
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static AppManager Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new AppManager();
                return _Instance;
            }
        }

        public PreferencesManager PreferencesManager { get { return _PreferencesManager; } }
        public ShortcutsManager ShortcutsManager { get { return _ShortcutsManager; } }
        public CursorManager CursorManager { get { return _CursorManager; } }
        public TimelineControl TControl { get { return _TControl; } }

        /// <summary>
        /// This machine's identity for the store, gathered once on first use.
        /// </summary>
        public Identification Identity
        {
            get
            {
                if (_Identity == null)
                    _Identity = new Identification();
                return _Identity;
            }
        }

        public WindowMain MainWindow { get { return GetWindow(WEWindowType.Main) as WindowMain; } }
        public WindowFinal WindowFinal { get { return GetWindow(WEWindowType.Final) as WindowFinal; } }
        public WindowStore WindowStore { get { return GetWindow(WEWindowType.Store) as WindowStore; } }

        /// <summary>
        /// The 2D view while it is shown; null while it is closed (hidden).
        /// </summary>
        public Window2DView WindowView2D
        {
            get
            {
                Window2DView View = GetWindow(WEWindowType.View2D) as Window2DView;
                return View != null && View.IsVisible ? View : null;
            }
        }

        /// <summary>
        /// The hidden window the engine draws the 3D view in.
        /// </summary>
        public Window3DView WindowView3D { get { return _WindowView3D; } }

        public bool HasDocumentOpen
        {
            get { return _Started && Engine.Instance.WDocument != null && Engine.Instance.WDocument.GetIsDocumentOpen(); }
        }

        /// <summary>
        /// The path of the document last opened or saved as an Artlantis document; null when it has
        /// none (nothing open, or an imported file).
        /// </summary>
        public string CurrentDocumentPath { get { return _CurrentDocumentPath; } }
        #endregion

        #region Start
        /// <summary>
        /// Hooks the engine's callbacks and starts it. The licence choice is hooked first, as the
        /// engine's start ends with the licence check, which asks through it; when the check refuses,
        /// the program ends here. Then come the views' managers, the engine's window events and the
        /// hidden window the engine draws the 3D view in.
        /// </summary>
        public void Init()
        {
            _PreferencesManager = new PreferencesManager();
            _PreferencesManager.Init(null);
            _ShortcutsManager = new ShortcutsManager();
            _CursorManager = new CursorManager();
            _TControl = new TimelineControl();

            Messager<EActionType>.Subscribe(EActionType.SubInspectorOpen, (arg) => { _SubInspectorOpen = true; });
            Messager<EActionType>.Subscribe(EActionType.SubInspectorClose, (arg) => { _SubInspectorOpen = false; });

            Engine.Instance.UIShowLicenseChoiceDialog += LicenseChoice;
            Engine.Instance.UIPlatformUserAlert += (string StringID, Engine.WEAlertType AlertType, string Message) =>
            {
                return Alert(AlertType, StringID, Message);
            };
            Engine.Instance.UIGetVersionNumber += () =>
            {
                return GetVersionNumber();
            };
            Engine.Instance.UIGetVersionNumberOut += (out int Major, out int Minor, out int Rev1, out int Rev2) =>
            {
                System.Version Value = Assembly.GetExecutingAssembly().GetName().Version;
                Major = Value.Major;
                Minor = Value.Minor;
                Rev1 = Value.Build;
                Rev2 = Value.Revision;
            };
            Engine.Instance.UICopyConfigFileFromPreviousVersion += _PreferencesManager.CopyPreviousPreferences;
            Engine.Instance.WManagedConfig = _PreferencesManager;

            if (!Engine.Instance.Init())
            {
                // No licence: the program quits. App goes on to OpenWindow(Main) right after this
                // call, so the process ends here.
                LogTools.Write("The licence check refused the start", LogTools.LogLevel.ERROR);
                Application.Current.Shutdown();
                Environment.Exit(0);
            }
            _Started = true;

            Engine.Instance.UIShowMelravanIDDialog += ShowMelravanID;
            Engine.Instance.UIShow2DView += () => DispatcherHelper.LaunchDispatcherAction(() => OpenWindow(WEWindowType.View2D));
            Engine.Instance.UIHide2DView += () => DispatcherHelper.LaunchDispatcherAction(() => CloseWindow(WEWindowType.View2D));
            Engine.Instance.UIShowRenderWindow += () => DispatcherHelper.LaunchDispatcherAction(() => OpenWindow(WEWindowType.Final));
            Engine.Instance.UICloseWindowFinal += () => DispatcherHelper.LaunchDispatcherAction(() => CloseWindow(WEWindowType.Final));
            Engine.Instance.WDocument.OnShowRelocation += () => DispatcherHelper.LaunchDispatcherAction(() => OpenWindow(WEWindowType.Relocalisation));
            Engine.Instance.WDocument.UIPlatformDeleteLayerDialog += (WCDeleteLayerValues Values) =>
            {
                return Alert(Engine.WEAlertType.eTypeYesNo, string.Empty, null, Values) == Engine.WEAlertAnswer.eAnswerYes;
            };

            _CursorManager.Init();
            _WindowView3D = new Window3DView();
            _WindowView3D.Init();
        }

        /// <summary>
        /// Reopens the windows that were open when the program last quit.
        /// </summary>
        public void OpenAllWindows()
        {
            foreach (WEWindowType WindowType in _PlacedWindows)
            {
                if (_PreferencesManager.GetWindowOpen(WindowType) && GetWindow(WindowType) == null)
                    OpenWindow(WindowType);
            }
        }
        #endregion

        #region Windows
        /// <summary>
        /// Shows a window of the program; a window already open comes to the front. The catalogue
        /// window (Switch) is closed instead when it is open: the same command reduces it back into
        /// the main window. Does nothing before the engine has started.
        /// </summary>
        public void OpenWindow(WEWindowType WindowType)
        {
            if (!_Started)
                return;

            Window Existing = GetWindow(WindowType);
            switch (WindowType)
            {
                case WEWindowType.Alert:
                case WEWindowType.LicenseChoice:
                    // Shown with their question by Alert and LicenseChoice.
                    break;
                case WEWindowType.Main:
                    if (Existing == null)
                        OpenMainWindow();
                    break;
                case WEWindowType.MelravanID:
                    ShowMelravanID();
                    break;
                case WEWindowType.Switch:
                    if (Existing != null)
                        Existing.Close();
                    else
                        OpenModelessWindow(WindowType, new WindowSwitch());
                    break;
                case WEWindowType.Store:
                case WEWindowType.View2D:
                case WEWindowType.PostCard:
                case WEWindowType.Batch:
                case WEWindowType.Final:
                    if (Existing == null)
                        OpenModelessWindow(WindowType, CreateModelessWindow(WindowType));
                    else
                        ShowAgain(WindowType, Existing);
                    break;
                default:
                    if (Existing == null)
                        ShowModal(WindowType, CreateModalWindow(WindowType));
                    break;
            }
        }

        /// <summary>
        /// Ends a window: its place is kept, and a tool window slides out. The windows that close
        /// themselves call this from their OnClosing; the store and the 2D view hide themselves and
        /// are kept to be shown again.
        /// </summary>
        public void CloseWindow(WEWindowType WindowType)
        {
            Window Closing = GetWindow(WindowType);
            if (Closing == null)
                return;

            SavePlace(WindowType, Closing);
            if (WindowType == WEWindowType.Store || WindowType == WEWindowType.View2D)
            {
                // Engine.UIHide2DView comes here with the 2D view still shown.
                if (Closing.IsVisible)
                    Closing.Hide();
                return;
            }

            _Windows.Remove(WindowType);
            WindowTool Tool = Closing as WindowTool;
            if (Tool != null && Tool.IsVisible)
                Tool.LaunchClose();
        }

        /// <summary>
        /// A modal window (or the alert or licence choice) is open.
        /// </summary>
        public bool HasModalWindowOpen()
        {
            return _ModalCount > 0;
        }

        /// <summary>
        /// A modal window or a sub-inspector dialog is open.
        /// </summary>
        public bool HasModalOpen()
        {
            return HasModalWindowOpen() || _SubInspectorOpen;
        }

        /// <summary>
        /// The interface may be enabled again: no modal window and no sub-inspector is open.
        /// </summary>
        public bool CanInterfaceEnabled()
        {
            return !HasModalOpen();
        }

        /// <summary>
        /// The last modal window has closed.
        /// </summary>
        public bool CanInterfaceEnabledModal()
        {
            return !HasModalWindowOpen();
        }

        /// <summary>
        /// Asks the user through the alert window and returns the answer; the message (details
        /// under the alert's text) is hidden when null, and layer values make it the layer deletion
        /// alert.
        /// </summary>
        public Engine.WEAlertAnswer Alert(Engine.WEAlertType AlertType, string StringID, string Message = null, WCDeleteLayerValues DeleteLayerValues = null)
        {
            Engine.WEAlertAnswer Answer = Engine.WEAlertAnswer.eAnswerOk;
            // The engine may ask from another thread; the window and its view model live on the
            // interface's.
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                VMWindowAlert Question = new VMWindowAlert();
                Question.Initialise();
                Question.AlertType = AlertType;
                Question.StringID = StringID;
                Question.Message = Message;
                Question.DeleteLayerValues = DeleteLayerValues;
                if (GetWindow(WEWindowType.Alert) == null)
                    ShowModal(WEWindowType.Alert, new WindowAlert { DataContext = Question });
                Question.Dispose();
                Answer = Question.Result;
            });
            return Answer;
        }

        /// <summary>
        /// The engine's licence check asks what to do without a licence; closing the window counts
        /// as quitting. After an activation the licence manager runs, and the engine checks again.
        /// </summary>
        public Engine.WELicenseAnswer LicenseChoice(bool DemoAvailable, string Message)
        {
            Engine.WELicenseAnswer Answer = Engine.WELicenseAnswer.eQuit;
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                VMWindowLicenseChoice Choice = new VMWindowLicenseChoice();
                Choice.Initialise();
                Choice.DemoAvailable = DemoAvailable;
                Choice.Message = Message ?? string.Empty;
                Choice.Result = Engine.WELicenseAnswer.eQuit;
                if (GetWindow(WEWindowType.LicenseChoice) == null)
                    ShowModal(WEWindowType.LicenseChoice, new WindowLicenseChoice { DataContext = Choice });
                Choice.Dispose();
                Answer = Choice.Result;
            });

            if (Answer == Engine.WELicenseAnswer.eActivated)
                LaunchProtection();
            return Answer;
        }

        /// <summary>
        /// Starts the inspector of the given kind in the engine, as the inspector bar does.
        /// </summary>
        public void SetInspecteur(WEInspectorKind Kind)
        {
            Engine.Instance.SetInspector(Kind, true);
        }

        /// <summary>
        /// Turns the 2D view to the given side.
        /// </summary>
        public void Set2DViewType(Camera2D.WEViewType ViewType)
        {
            Engine.Instance.WCamera2D.SetViewType(ViewType);
        }

        /// <summary>
        /// Every window that listens to shortcuts takes the shortcuts again (after the shortcut
        /// window changed them).
        /// </summary>
        public void ResetShortcut()
        {
            foreach (Window Open in _Windows.Values)
            {
                if (Open is WindowMain) ((WindowMain)Open).ResetShortcut();
                else if (Open is Window2DView) ((Window2DView)Open).ResetShortcut();
                else if (Open is WindowSwitch) ((WindowSwitch)Open).ResetShortcut();
                else if (Open is WindowPostCard) ((WindowPostCard)Open).ResetShortcut();
                else if (Open is WindowBatch) ((WindowBatch)Open).ResetShortcut();
                else if (Open is WindowStore) ((WindowStore)Open).ResetShortcut();
            }
        }

        /// <summary>
        /// The windows' places go back to their defaults when the program quits (it asks to be
        /// restarted).
        /// </summary>
        public void ResetPreferences()
        {
            _UseDefault = true;
        }
        #endregion

        #region Files
        /// <summary>
        /// Asks for a file of that kind and opens it.
        /// </summary>
        public bool Open(PluginManager.ExtensionInType Type)
        {
            string FilePath = WindowDialogTools.GetOpenFileDialog(PluginManager.GetExtensionInFilter(Type));
            if (string.IsNullOrEmpty(FilePath))
                return false;

            RecentFile File = PluginManager.GetValidRecentFile(FilePath);
            if (File == null)
            {
                Alert(Engine.WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertExtensionNotAllowed"));
                return false;
            }
            return Open(File);
        }

        /// <summary>
        /// Opens a document, an archive or an object, or imports another file through the import
        /// plug-in that takes it; the document open before is closed first. The file goes to the
        /// top of the recent files. False when the file is missing, the document before stays, or
        /// the engine or the plug-in can't read it.
        /// </summary>
        public bool Open(RecentFile File)
        {
            if (File == null)
                return false;
            if (!System.IO.File.Exists(File.FullPath))
            {
                Alert(Engine.WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertPathNotValid"), File.FullPath);
                AppMgr.RefreshRecentFilesList(ConfigFileTools.RemoveRecentFile(File));
                return false;
            }
            if (!Close())
                return false;

            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.StartOpenDocument, File));
            bool Opened;
            if (PluginManager.IsArtlantisFile(File.FullPath))
            {
                Opened = Engine.Instance.WDocument.Open(File.FullPath);
                if (Opened)
                {
                    _CurrentDocumentPath = File.FullPath;
                    _ShortcutsManager.RedirectSaveToSaveAs = false;
                }
            }
            else
            {
                // An imported file has no document yet: Save asks where to write it.
                Opened = Import(File.FullPath, false);
                if (Opened)
                {
                    _CurrentDocumentPath = null;
                    _ShortcutsManager.RedirectSaveToSaveAs = true;
                }
            }
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.EndOpenDocument, File));

            if (Opened)
            {
                ConfigFileTools.GetRecentFiles().AddRecentFile(File);
                ConfigFileTools.SaveConfigFile(true);
                AppMgr.RefreshRecentFilesList(ConfigFileTools.GetRecentFiles());
            }
            return Opened;
        }

        /// <summary>
        /// Adds the geometry of a document or of a file an import plug-in reads to the open document.
        /// </summary>
        public bool MergeGeometry()
        {
            if (!HasDocumentOpen)
                return false;

            string Filter = string.Format("{0}|{1}", PluginManager.ArtlantisFile, PluginManager.GetExtensionInFilter(PluginManager.ExtensionInType.Other)).TrimEnd('|');
            string FilePath = WindowDialogTools.GetOpenFileDialog(Filter);
            if (string.IsNullOrEmpty(FilePath))
                return false;
            if (PluginManager.IsArtlantisFile(FilePath))
                return Engine.Instance.WDocument.Merge(FilePath);
            return Import(FilePath, true);
        }

        /// <summary>
        /// Saves the document where it is; a document without a path asks where.
        /// </summary>
        public bool Save()
        {
            if (!HasDocumentOpen)
                return false;
            if (string.IsNullOrEmpty(_CurrentDocumentPath))
                return SaveAs(PluginManager.ExtensionOutType.ArtlantisDocument);
            return Engine.Instance.WDocument.Save();
        }

        /// <summary>
        /// Asks where to save the document as a document, an archive or a Twinmotion file, or
        /// exports it through the export plug-in whose file is chosen. Saved as a document, it
        /// becomes the document's path and goes to the recent files.
        /// </summary>
        public bool SaveAs(PluginManager.ExtensionOutType Type)
        {
            if (!HasDocumentOpen)
                return false;
            if (Type == PluginManager.ExtensionOutType.Other)
                return Export();

            string Filter = PluginManager.GetExtensionOutFilter(Type);
            string Extension = Filter.Substring(Filter.LastIndexOf("|*", StringComparison.Ordinal) + 2);
            string DefaultPath = string.IsNullOrEmpty(_CurrentDocumentPath) ? string.Empty : Path.ChangeExtension(_CurrentDocumentPath, Extension);
            string FilePath = WindowDialogTools.GetSaveFileDialog(Filter, Extension, DefaultPath, false);
            if (string.IsNullOrEmpty(FilePath) || !CheckFilePath.Check(FilePath, Filter))
                return false;

            if (!Engine.Instance.WDocument.SaveAs(FilePath))
                return false;
            if (Type == PluginManager.ExtensionOutType.ArtlantisDocument)
            {
                _CurrentDocumentPath = FilePath;
                _ShortcutsManager.RedirectSaveToSaveAs = false;
                ConfigFileTools.GetRecentFiles().AddRecentFile(new RecentFile(Path.GetFileNameWithoutExtension(FilePath), FilePath));
                ConfigFileTools.SaveConfigFile(true);
                AppMgr.RefreshRecentFilesList(ConfigFileTools.GetRecentFiles());
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshFileName, FilePath));
            }
            return true;
        }

        /// <summary>
        /// Exports the open document as an object (the export window does it).
        /// </summary>
        public void ExportAsObject()
        {
            if (HasDocumentOpen)
                OpenWindow(WEWindowType.ExportAsObject);
        }

        /// <summary>
        /// Chooses a reference file for the document (the reference file window does it).
        /// </summary>
        public void UseReferenceFile()
        {
            if (HasDocumentOpen)
                OpenWindow(WEWindowType.ReferenceFile);
        }

        /// <summary>
        /// Goes back to the document as last saved.
        /// </summary>
        public void Revert()
        {
            if (HasDocumentOpen && !string.IsNullOrEmpty(_CurrentDocumentPath))
                Engine.Instance.WDocument.Revert();
        }

        /// <summary>
        /// Closes the document (the engine asks whether to save it). True when no document is open
        /// any more.
        /// </summary>
        public bool Close()
        {
            if (!HasDocumentOpen)
                return true;
            if (!Engine.Instance.WDocument.Close())
                return false;

            _CurrentDocumentPath = null;
            CloseWindow(WEWindowType.Final);
            CloseWindow(WEWindowType.View2D);
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.CloseDocument));
            return true;
        }

        /// <summary>
        /// Quits the program once the document is closed: the windows' places and open state and the
        /// configuration file are saved. Keeps going when the user keeps the document.
        /// </summary>
        public void Quit()
        {
            // Shutting down closes the main window, whose Closing comes back here.
            if (_Quitting || HasModalWindowOpen() || !Close())
                return;
            _Quitting = true;

            foreach (WEWindowType WindowType in _PlacedWindows)
            {
                Window Placed = GetWindow(WindowType);
                _PreferencesManager.SetWindowOpen(WindowType, !_UseDefault && Placed != null && Placed.IsVisible);
                if (Placed != null)
                    SavePlace(WindowType, Placed);
            }
            if (MainWindow != null)
                SavePlace(WEWindowType.Main, MainWindow);
            ConfigFileTools.SaveConfigFile(true);

            Window2DView View = GetWindow(WEWindowType.View2D) as Window2DView;
            if (View != null)
                View.ForceClose();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The media dropped or downloaded join the catalogue's recent items.
        /// </summary>
        public void AddRecentCatalogItems(ArrayList Paths)
        {
            Engine.Instance.WDocument.WCatalogManager.AddRecentItems(Paths);
        }

        public void AddRecentCatalogItems(string Path)
        {
            if (!string.IsNullOrEmpty(Path))
                AddRecentCatalogItems(new ArrayList { Path });
        }

        public string GetMediaPath()
        {
            return Helpers.GetMediaFolder();
        }

        public string GetPostcardPath()
        {
            return Engine.Instance.GetPostcardPath();
        }
        #endregion

        #region Programs and web
        public string GetArtlantisName()
        {
            return WCTools.Version.ProductName();
        }

        public string GetVersionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Opens the help page of that subject, in the interface's language.
        /// </summary>
        public void LaunchHelp(WHelpType HelpType)
        {
            string Lang = _PreferencesManager != null ? _PreferencesManager.GetLang() : "en";
            LaunchUrl(string.Format("{0}{1}{2}", string.Format(_BaseUrl, WCTools.Version.ProductVersionFriendly()), string.Format(_LangUrl, Lang), string.Format(_PageUrl, (int)HelpType)));
        }

        public void LaunchArtlantisWebSite()
        {
            LaunchUrl(_ArtlantisWebSite);
        }

        public void LaunchTwinlinkerWebSite()
        {
            LaunchUrl(_TwinlinkerWebSite);
        }

        public void LaunchTutorials()
        {
            LaunchUrl(string.Format(_TutorialsUrl, _PreferencesManager.GetLang()));
        }

        public void LaunchOnlineRegister()
        {
            LaunchUrl(string.Format(_RegisterUrl, _PreferencesManager.GetLang()));
        }

        /// <summary>
        /// Shows the folder of the program's log files.
        /// </summary>
        public void LaunchLogFiles()
        {
            string Folder = Path.GetDirectoryName(Helpers.GetArtlantisLog());
            if (Directory.Exists(Folder))
            {
                try
                {
                    Process.Start("explorer.exe", string.Format("\"{0}\"", Folder));
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the licence manager beside this program, for the main program, and waits for it to
        /// end. Does nothing if it is missing or fails to start.
        /// </summary>
        public void LaunchProtection()
        {
            string File = Helpers.GetApplicationPath("ProtectionUINet.exe");
            if (System.IO.File.Exists(File))
            {
                try
                {
                    Process.Start(File, "-artlantis").WaitForExit();
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows the update window (the version history and the download of the newer version,
        /// after which the program quits). Asked from the menu (ShowAlways) it shows even when the
        /// history can't be read.
        /// </summary>
        public void CheckUpdate(bool ShowAlways)
        {
            try
            {
                WindowUpdater Updater = new WindowUpdater(GetVersionNumber(), WCTools.Version.ProductVersionFriendly(), _PreferencesManager.GetLang());
                Updater.ApplicationQuitEvent += Quit;
                Updater.Owner = MainWindow;
                Updater.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                Updater.Show();
            }
            catch (Exception e)
            {
                LogTools.Write(e.Message, LogTools.LogLevel.ERROR);
                if (ShowAlways)
                    Alert(Engine.WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertErrorDownload"), e.Message);
            }
        }
        #endregion

        #region Private
        private Window GetWindow(WEWindowType WindowType)
        {
            Window Found;
            return _Windows.TryGetValue(WindowType, out Found) ? Found : null;
        }

        private void OpenMainWindow()
        {
            WindowMain Main = new WindowMain();
            _Windows[WEWindowType.Main] = Main;
            Application.Current.MainWindow = Main;
            Place(WEWindowType.Main, Main, WindowStartupLocation.CenterScreen);
            // Its view model (VMWindowMain: the document's progress) lives as long as the program.
            new BaseNotifierControl(Main).Initialise();
            Main.Show();
            Main.Activate();
            if (_PreferencesManager.GetWindowMaximized(WEWindowType.Main))
                Main.WindowState = WindowState.Maximized;
        }

        private Window CreateModelessWindow(WEWindowType WindowType)
        {
            switch (WindowType)
            {
                case WEWindowType.Store: return new WindowStore();
                case WEWindowType.View2D: return new Window2DView();
                case WEWindowType.PostCard: return new WindowPostCard();
                case WEWindowType.Batch: return new WindowBatch();
                default: return new WindowFinal();
            }
        }

        private Window CreateModalWindow(WEWindowType WindowType)
        {
            switch (WindowType)
            {
                case WEWindowType.About: return new WindowAbout();
                case WEWindowType.ExportAsObject: return new WindowExportAsObject();
                case WEWindowType.Preferences: return new WindowPreferences();
                case WEWindowType.ReferenceFile: return new WindowReferenceFile();
                case WEWindowType.Relocalisation: return new WindowRelocalisable();
                case WEWindowType.SceneInfo: return new WindowSceneInfo();
                default: return new WindowShortcut();
            }
        }

        private void OpenModelessWindow(WEWindowType WindowType, Window Modeless)
        {
            _Windows[WindowType] = Modeless;
            Modeless.Owner = MainWindow;
            Modeless.Closed += (sender, e) =>
            {
                if (GetWindow(WindowType) == Modeless)
                    _Windows.Remove(WindowType);
            };
            Place(WindowType, Modeless, WindowStartupLocation.CenterOwner);
            // Their view models are shared by the program and kept once started.
            new BaseNotifierControl(Modeless).Initialise();
            Modeless.Show();
            if (_PreferencesManager.GetWindowMaximized(WindowType))
                Modeless.WindowState = WindowState.Maximized;
        }

        private void ShowAgain(WEWindowType WindowType, Window Hidden)
        {
            if (!Hidden.IsVisible)
                Hidden.Show();
            if (Hidden.WindowState == WindowState.Minimized)
                Hidden.WindowState = WindowState.Normal;
            Hidden.Activate();
        }

        /// <summary>
        /// Shows a modal window over the main one; the interface is told while it is open, and
        /// Alt+F4 closes it through CloseWindow.
        /// </summary>
        private void ShowModal(WEWindowType WindowType, Window Modal)
        {
            _Windows[WindowType] = Modal;
            Window Owner = MainWindow;
            if (Owner != null && Owner.IsVisible)
            {
                Modal.Owner = Owner;
                Modal.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                Modal.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            Modal.InputBindings.Add(new KeyBinding(new RelayCommand(x => CloseWindow(WindowType)), new KeyGesture(Key.F4, ModifierKeys.Alt)));
            // The view model in the window's DataContext lives as long as the window.
            BaseNotifierControl Context = new BaseNotifierControl(Modal);
            Context.Initialise();

            _ModalCount++;
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
            try
            {
                Modal.ShowDialog();
            }
            finally
            {
                if (GetWindow(WindowType) == Modal)
                    _Windows.Remove(WindowType);
                Context.Dispose();
                _ModalCount--;
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        /// <summary>
        /// The account window; its answer goes back to the engine when the engine asked for it.
        /// </summary>
        private Engine.WEAlertAnswer ShowMelravanID()
        {
            Engine.WEAlertAnswer Answer = Engine.WEAlertAnswer.eAnswerCancel;
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                if (GetWindow(WEWindowType.MelravanID) != null)
                    return;
                VMWindowMelravanID Account = new VMWindowMelravanID();
                Account.Initialise();
                // Closing the window without signing in counts as cancelling.
                Account.Result = Engine.WEAlertAnswer.eAnswerCancel;
                ShowModal(WEWindowType.MelravanID, new WindowMelravanID { DataContext = Account });
                Account.Dispose();
                Answer = Account.Result;
            });
            return Answer;
        }

        /// <summary>
        /// Puts a window where the preferences last saw it; without a saved place it keeps its own
        /// size and takes the given start location.
        /// </summary>
        private void Place(WEWindowType WindowType, Window Placed, WindowStartupLocation Default)
        {
            Point Position = _PreferencesManager.GetWindowPosition(WindowType);
            if (Position.X != -1d && Position.Y != -1d)
            {
                Placed.WindowStartupLocation = WindowStartupLocation.Manual;
                Placed.Left = Position.X;
                Placed.Top = Position.Y;
            }
            else
            {
                Placed.WindowStartupLocation = Default;
            }
            Size WindowSize = _PreferencesManager.GetWindowSize(WindowType);
            if (WindowSize.Width != 0d && WindowSize.Height != 0d)
            {
                Placed.Width = WindowSize.Width;
                Placed.Height = WindowSize.Height;
            }
        }

        /// <summary>
        /// Keeps the place of a window that was moved or resized (the default place after a reset
        /// of the preferences). A maximised window keeps its last normal size.
        /// </summary>
        private void SavePlace(WEWindowType WindowType, Window Placed)
        {
            if (_UseDefault)
            {
                _PreferencesManager.SetWindowPosition(WindowType, new Point(-1d, -1d));
                _PreferencesManager.SetWindowSize(WindowType, new Size(0d, 0d));
                _PreferencesManager.SetWindowMaximized(WindowType, false);
                return;
            }
            if (!HasChanged(Placed))
                return;

            _PreferencesManager.SetWindowMaximized(WindowType, Placed.WindowState == WindowState.Maximized);
            if (Placed.WindowState == WindowState.Normal)
            {
                _PreferencesManager.SetWindowPosition(WindowType, new Point(Placed.Left, Placed.Top));
                _PreferencesManager.SetWindowSize(WindowType, new Size(Placed.Width, Placed.Height));
            }
        }

        /// <summary>
        /// The windows with a place say when they were moved or resized; the main window is always
        /// saved.
        /// </summary>
        private static bool HasChanged(Window Placed)
        {
            if (Placed is WindowStore) return ((WindowStore)Placed).HasChanged;
            if (Placed is Window2DView) return ((Window2DView)Placed).HasChanged;
            if (Placed is WindowPostCard) return ((WindowPostCard)Placed).HasChanged;
            if (Placed is WindowSwitch) return ((WindowSwitch)Placed).HasChanged;
            return Placed is WindowMain;
        }

        /// <summary>
        /// Imports (or, for Merge, adds) a file through the import plug-in that takes it: its
        /// options are asked, its helper program converts the file into a document in the temporary
        /// folder, which the engine then opens or merges.
        /// </summary>
        private bool Import(string FilePath, bool Merge)
        {
            PluginObject Plugin = PluginManager.Instance.GetPlugin(ePluginType.kFileImport, FilePath);
            if (Plugin == null)
            {
                Alert(Engine.WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertExtensionNotAllowed"), FilePath);
                return false;
            }

            string Options = AskOptions(Plugin);
            if (Options == null)
                return false;

            string Converted = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(FilePath) + PluginMgr.ArtlantisExtensionFile);
            if (!PluginManager.Instance.RunHelper(Plugin, FilePath, Converted, Options))
            {
                Alert(Engine.WEAlertType.eTypeErrorOk, Engine.Instance.GetPlatformString("str_AlertImportFailed"), FilePath);
                return false;
            }
            return Merge ? Engine.Instance.WDocument.Merge(Converted) : Engine.Instance.WDocument.Open(Converted);
        }

        /// <summary>
        /// Exports the saved document through the export plug-in that takes the file chosen: its
        /// options are asked and its helper program writes the file. An unsaved document is saved
        /// first.
        /// </summary>
        private bool Export()
        {
            string Filter = PluginManager.GetExtensionOutFilter(PluginManager.ExtensionOutType.Other);
            if (string.IsNullOrEmpty(Filter))
                return false;
            string FilePath = WindowDialogTools.GetSaveFileDialog(Filter, string.Empty, string.Empty, false);
            if (string.IsNullOrEmpty(FilePath))
                return false;

            PluginObject Plugin = PluginManager.Instance.GetPlugin(ePluginType.kFileExport, FilePath);
            if (Plugin == null)
            {
                Alert(Engine.WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertExtensionNotAllowed"), FilePath);
                return false;
            }
            if (!Save())
                return false;

            string Options = AskOptions(Plugin);
            if (Options == null)
                return false;
            if (!PluginManager.Instance.RunHelper(Plugin, _CurrentDocumentPath, FilePath, Options))
            {
                Alert(Engine.WEAlertType.eTypeErrorOk, Engine.Instance.GetPlatformString("str_AlertExportFailed"), FilePath);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The plug-in's options, asked from the ones it was given last time (kept in the
        /// preferences under its tag); null when the user cancels.
        /// </summary>
        private string AskOptions(PluginObject Plugin)
        {
            string Tag = Plugin.Invoke<string>("GetOptionsTagName", null);
            bool Exist = false;
            string Options = PluginManager.Instance.ShowOptions(Plugin, _PreferencesManager.GetStringValueKey(Tag, ref Exist));
            if (Options != null)
                _PreferencesManager.SetStringValueKey(Tag, Options);
            return Options;
        }

        private static void LaunchUrl(string Address)
        {
            Uri Result;
            if (Uri.TryCreate(Address, UriKind.Absolute, out Result))
            {
                try
                {
                    Process.Start(Result.ToString());
                }
                catch { }
            }
        }
        #endregion
    }
}
