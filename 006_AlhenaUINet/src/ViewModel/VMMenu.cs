/*
 * Backs the application menu for a WPF view: it holds enabled flags, shortcut label texts and one
 * command per menu entry, and raises OnPropertyChanged on every change. Each command closes the
 * menu by clearing IsOpen, then hands the work to AppManager.Instance or its ShortcutsManager.
 * Opening the menu (IsOpen set to true) re-queries the edit and save flags. Engine undo/redo
 * notifications start a short DispatcherTimer whose tick refreshes the undo, redo and save flags
 * and then stops it. Initialise must run before use, and Dispose removes what it set up.
 */
using System;
using WindowsStyle.ViewModel;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools;
using System.Windows.Threading;

namespace AlhenaUINet.ViewModel
{
    /// <summary>
    /// ViewModel du menu de l'application
    /// </summary>
    public class VMMenu : VMBase
    {
        /// <summary>
        /// The constructor does no setup. The timer, the flag values, the subscriptions and the
        /// shortcut labels all come from Initialise, so _UndoRedoTimer stays null until Initialise
        /// has run.
        /// </summary>
        public VMMenu()
        {

        }
        #region Private Members

        /// <summary>
        /// Used as a one-shot delay. OnUIUpdateUndoRedo starts it and UpdateUndoRedoState stops it
        /// on its first tick. Every notification that arrives before that tick is served by the
        /// same single refresh.
        /// </summary>
        private DispatcherTimer _UndoRedoTimer;

        #region Menus

        // Etat des fichiers
        private bool _InterfaceEnabled;

        // Etat des Undo et Redo
        private bool _UndoState;
        private bool _RedoState;

        // Etat des commandes Coller(Paste), Couper(Cut), Copier(Copy), Supprimer(Delete)
        private bool _PasteState;
        private bool _CutState;
        private bool _CopyState;
        private bool _DelState;

        // Etat de la commande Tout Selectionner (SelectAll)
        private bool _SelectAllState;

        // Menu ouvert ou non
        private bool _IsOpen;

        /// <summary>
        /// Display texts for the menu shortcut hints. ResetShortcut fills them through
        /// GetShortcutString, so each one is an empty string when no key is bound to that action.
        /// </summary>
        private string _OpenString;
        private string _SaveString;
        private string _CloseString;
        private string _UndoString;
        private string _RedoString;
        private string _CutString;
        private string _CopyString;
        private string _PasteString;
        private string _DeleteString;
        private string _PropertiesString;
        private string _HelpString;
        private string _QuitString;

        // Etat des Save
        private bool _SaveAsObjEnabled;
        /// <summary>
        /// Together with _SaveAsObjEnabled and _ExportEnabled, this mirrors the engine document's
        /// answers. It is forced to false whenever AppManager reports no open document.
        /// </summary>
        private bool _SaveEnabled;
        private bool _ExportEnabled;

        #endregion

        #endregion

        #region Public Members

        #region Menus

        /// <summary>
        /// Document's save as ob state
        /// </summary>
        public bool SaveAsObjEnabled
        {
            // Like every property here, the setter raises OnPropertyChanged even when the new
            // value equals the old one, so bindings are notified on each assignment.
            get { return _SaveAsObjEnabled; }
            set { _SaveAsObjEnabled = value; OnPropertyChanged("SaveAsObjEnabled"); }
        }

        /// <summary>
        /// Document's save/published state
        /// </summary>
        public bool SaveEnabled
        {
            get { return _SaveEnabled; }
            set { _SaveEnabled = value; OnPropertyChanged("SaveEnabled"); }
        }

        /// <summary>
        /// Document's export state
        /// </summary>
        public bool ExportEnabled
        {
            get { return _ExportEnabled; }
            set { _ExportEnabled = value; OnPropertyChanged("ExportEnabled"); }
        }

        /// <summary>
        /// Shortcut string for Quit action
        /// </summary>
        public string QuitString
        {
            get { return _QuitString; }
            set { _QuitString = value; OnPropertyChanged("QuitString"); }
        }

        /// <summary>
        /// Shortcut string for Help action
        /// </summary>
        public string HelpString
        {
            get { return _HelpString; }
            set { _HelpString = value; OnPropertyChanged("HelpString"); }
        }

        /// <summary>
        /// Shortcut string for Properties action
        /// </summary>
        public string PropertiesString
        {
            get { return _PropertiesString; }
            set { _PropertiesString = value; OnPropertyChanged("PropertiesString"); }
        }

        /// <summary>
        /// Shortcut string for Delete action
        /// </summary>
        public string DeleteString
        {
            get { return _DeleteString; }
            set { _DeleteString = value; OnPropertyChanged("DeleteString"); }
        }

        /// <summary>
        /// Shortcut string for Paste action
        /// </summary>
        public string PasteString
        {
            get { return _PasteString; }
            set { _PasteString = value; OnPropertyChanged("PasteString"); }
        }

        /// <summary>
        /// Shortcut string for Copy action
        /// </summary>
        public string CopyString
        {
            get { return _CopyString; }
            set { _CopyString = value; OnPropertyChanged("CopyString"); }
        }

        /// <summary>
        /// Shortcut string for Cut action
        /// </summary>
        public string CutString
        {
            get { return _CutString; }
            set { _CutString = value; OnPropertyChanged("CutString"); }
        }

        /// <summary>
        /// Shortcut string for Redo
        /// </summary>
        public string RedoString
        {
            get { return _RedoString; }
            set { _RedoString = value; OnPropertyChanged("RedoString"); }
        }

        /// <summary>
        /// Shortcut string for Undo
        /// </summary>
        public string UndoString
        {
            get { return _UndoString; }
            set { _UndoString = value; OnPropertyChanged("UndoString"); }
        }

        /// <summary>
        /// Shortcut string for Close action
        /// </summary>
        public string CloseString
        {
            get { return _CloseString; }
            set { _CloseString = value; OnPropertyChanged("CloseString"); }
        }

        /// <summary>
        /// Shortcut string for Save action
        /// </summary>
        public string SaveString
        {
            get { return _SaveString; }
            set { _SaveString = value; OnPropertyChanged("SaveString"); }
        }

        /// <summary>
        /// Shortcut string for Open action
        /// </summary>
        public string OpenString
        {
            get { return _OpenString; }
            set { _OpenString = value; OnPropertyChanged("OpenString"); }
        }

        /// <summary>
        /// Menu IsOpen State
        /// </summary>
        public bool IsOpen
        {
            get { return _IsOpen; }
            // RefreshEditMenu runs before the change notification. Bindings reacting to IsOpen
            // then already see current Copy/Cut/Delete/Paste/Undo/Redo and save flags. Setting
            // false, as every command does, triggers no refresh.
            set { _IsOpen = value; if (_IsOpen) RefreshEditMenu(); OnPropertyChanged("IsOpen"); }
        }

        /// <summary>
        /// SelectAll availability.
        /// </summary>
        public bool SelectAllState
        {
            get { return _SelectAllState; }
            set { _SelectAllState = value; OnPropertyChanged("SelectAllState"); }
        }

        /// <summary>
        /// Delete availability.
        /// </summary>
        public bool DelState
        {
            get { return _DelState; }
            set { _DelState = value; OnPropertyChanged("DelState"); }
        }

        /// <summary>
        /// Copy availability.
        /// </summary>
        public bool CopyState
        {
            get { return _CopyState; }
            set { _CopyState = value; OnPropertyChanged("CopyState"); }
        }

        /// <summary>
        /// Cut availability.
        /// </summary>
        public bool CutState
        {
            get { return _CutState; }
            set { _CutState = value; OnPropertyChanged("CutState"); }
        }

        /// <summary>
        /// Paste availability.
        /// </summary>
        public bool PasteState
        {
            get { return _PasteState; }
            set { _PasteState = value; OnPropertyChanged("PasteState"); }
        }

        /// <summary>
        /// Redo availability.
        /// </summary>
        public bool RedoState
        {
            get { return _RedoState; }
            set { _RedoState = value; OnPropertyChanged("RedoState"); }
        }

        /// <summary>
        /// Undo availability.
        /// </summary>
        public bool UndoState
        {
            get { return _UndoState; }
            set { _UndoState = value; OnPropertyChanged("UndoState"); }
        }

        /// <summary>
        /// If InterfaceEnabled is false, all interface element are disabled but application shortkey are available.
        /// </summary>
        public bool InterfaceEnabled
        {
            get { return _InterfaceEnabled; }
            // Initialise starts this at false. It becomes true on a StartOpenDocument message and
            // returns to false on CloseDocument.
            set { _InterfaceEnabled = value; OnPropertyChanged("InterfaceEnabled"); }
        }

        #region Commands

        /// <summary>
        /// Open Artlantis Document (.ATL) shortcut
        /// </summary>
        public System.Windows.Input.ICommand OpenDocArtlantis
        {
            get
            {
                // The getter builds a new RelayCommand on every read, so bindings get a fresh
                // instance each time they query it. The menu is closed first, before the open
                // request is passed to AppManager with the document extension kind.
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.Open(PluginManager.ExtensionInType.ArtlantisDocument);
                });
            }
        }

        /// <summary>
        /// Open Artlantis Object (.OBJ) shortcut
        /// </summary>
        public System.Windows.Input.ICommand OpenObjectArtlantis
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Same flow as OpenDocArtlantis, with the object extension kind.
                    AppManager.Instance.Open(PluginManager.ExtensionInType.ArtlantisObject);
                });
            }
        }

        /// <summary>
        /// Merge geometry shortcut
        /// </summary>
        public System.Windows.Input.ICommand MergeGeometry
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.MergeGeometry();
                });
            }
        }

        /// <summary>
        /// Open Other Document shortcut
        /// </summary>
        public System.Windows.Input.ICommand Import
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Import goes through the same Open call as the other open commands, with the
                    // Other extension kind.
                    AppManager.Instance.Open(PluginManager.ExtensionInType.Other);
                });
            }
        }

        /// <summary>
        /// Save shortcut
        /// </summary>
        public System.Windows.Input.ICommand Save
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // A plain save goes through ShortcutsManager, which the keyboard shortcut path
                    // uses too. The Save As commands below call AppManager.SaveAs directly with an
                    // output extension kind.
                    AppManager.Instance.ShortcutsManager.Save();
                });
            }
        }

        /// <summary>
        /// Save As Document (.ATL) shortcut
        /// </summary>
        public System.Windows.Input.ICommand SaveAsDocArtlantis
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.SaveAs(PluginManager.ExtensionOutType.ArtlantisDocument);
                });
            }
        }

        /// <summary>
        /// Save As Artlantis Archive (.ARC) shortcut
        /// </summary>
        public System.Windows.Input.ICommand SaveAsArchiveFolder
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.SaveAs(PluginManager.ExtensionOutType.ArtlantisArchive);
                });
            }
        }

        /// <summary>
        /// Save As Twinmotion (.TMLIB) shortcut
        /// </summary>
        public System.Windows.Input.ICommand SaveAsTwinmotion
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.SaveAs(PluginManager.ExtensionOutType.TwinmotionFile);
                });
            }
        }

        /// <summary>
        /// Save As Object Artlantis (.OBJ) shortcut
        /// </summary>
        public System.Windows.Input.ICommand SaveAsObjectArtlantis
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Unlike the other Save As entries, this one calls ExportAsObject rather than
                    // SaveAs.
                    AppManager.Instance.ExportAsObject();
                });
            }
        }

        /// <summary>
        /// Save As Other Document shortcut
        /// </summary>
        public System.Windows.Input.ICommand SaveAsOther
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.SaveAs(PluginManager.ExtensionOutType.Other);
                });
            }
        }

        /// <summary>
        /// Revert shortcut
        /// </summary>
        public System.Windows.Input.ICommand Revert
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.Revert();
                });
            }
        }

        /// <summary>
        /// Close shortcut
        /// </summary>
        public System.Windows.Input.ICommand Close
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Close goes through ShortcutsManager, like Save, Quit and the edit actions.
                    AppManager.Instance.ShortcutsManager.Close();
                });
            }
        }

        /// <summary>
        /// Use reference file shortcut
        /// </summary>
        public System.Windows.Input.ICommand UseReferenceFile
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.UseReferenceFile();
                });
            }
        }

        /// <summary>
        /// Print shortcut
        /// </summary>
        public System.Windows.Input.ICommand Print
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                });
            }
        }

        /// <summary>
        /// Layout shortcut
        /// </summary>
        public System.Windows.Input.ICommand Layout
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                });
            }
        }

        /// <summary>
        /// PrintPreview shortcut
        /// </summary>
        public System.Windows.Input.ICommand PrintPreview
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                });
            }
        }

        /// <summary>
        /// Help shortcut
        /// </summary>
        public System.Windows.Input.ICommand Help
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.ShortcutsManager.Help();
                });
            }
        }

        /// <summary>
        /// Launch log files Artlantis shortcut
        /// </summary>
        public System.Windows.Input.ICommand LogFiles
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.LaunchLogFiles();
                });
            }
        }

        /// <summary>
        /// Launch Artlantis 3D website shortcut
        /// </summary>
        public System.Windows.Input.ICommand ArtlantisWebSite
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.LaunchArtlantisWebSite();
                });
            }
        }

        /// <summary>
        /// Launch Twinlinker Panel shortcut
        /// </summary>
        public System.Windows.Input.ICommand TwinlinkerWebSite
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.LaunchTwinlinkerWebSite();
                });
            }
        }

        /// <summary>
        /// Launch tutorials shortcut
        /// </summary>
        public System.Windows.Input.ICommand Tutorials
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.LaunchTutorials();
                });
            }
        }

        /// <summary>
        /// Launch Online registration shortcut
        /// </summary>
        public System.Windows.Input.ICommand OnlineRegister
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.LaunchOnlineRegister();
                });
            }
        }

        /// <summary>
        /// Update Check shortcut
        /// </summary>
        public System.Windows.Input.ICommand CheckUpdate
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // The true argument is passed through to AppManager.CheckUpdate unchanged.
                    AppManager.Instance.CheckUpdate(true);
                });
            }
        }

        /// <summary>
        /// About shortcut
        /// </summary>
        public System.Windows.Input.ICommand About
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // The About entry opens a window through AppManager's window-type dispatch
                    // instead of a dedicated method.
                    AppManager.Instance.OpenWindow(AppManager.WEWindowType.About);
                });
            }
        }

        /// <summary>
        /// Quit shortcut
        /// </summary>
        public System.Windows.Input.ICommand Quit
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.ShortcutsManager.Quit();
                });
            }
        }

        /// <summary>
        /// Undo shortcut
        /// </summary>
        public System.Windows.Input.ICommand Undo
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Both flags are re-read right after the undo, so the menu reflects the new
                    // history at once instead of waiting for the timer tick. Redo is read first,
                    // because an undo is what can make it available. SaveEnabled is not updated on
                    // this path.
                    AppManager.Instance.ShortcutsManager.Undo();
                    RedoState = AppManager.Instance.ShortcutsManager.CanRedo();
                    UndoState = AppManager.Instance.ShortcutsManager.CanUndo();
                });
            }
        }

        /// <summary>
        /// Redo shortcut
        /// </summary>
        public System.Windows.Input.ICommand Redo
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Mirrors Undo: after the redo, both availability flags are queried again from
                    // ShortcutsManager.
                    AppManager.Instance.ShortcutsManager.Redo();
                    RedoState = AppManager.Instance.ShortcutsManager.CanRedo();
                    UndoState = AppManager.Instance.ShortcutsManager.CanUndo();
                });
            }
        }

        /// <summary>
        /// Cut shortcut
        /// </summary>
        public System.Windows.Input.ICommand Cut
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // Cut, Copy, Paste and Delete do not re-read their own flags afterwards. They
                    // are refreshed the next time the menu opens, through RefreshEditMenu.
                    AppManager.Instance.ShortcutsManager.Cut();
                });
            }
        }

        /// <summary>
        /// Copy shortcut
        /// </summary>
        public System.Windows.Input.ICommand Copy
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.ShortcutsManager.Copy();
                });
            }
        }

        /// <summary>
        /// Paste shortcut
        /// </summary>
        public System.Windows.Input.ICommand Paste
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.ShortcutsManager.Paste();
                });
            }
        }

        /// <summary>
        /// Delete shortcut
        /// </summary>
        public System.Windows.Input.ICommand Delete
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.ShortcutsManager.Delete();
                });
            }
        }

        /// <summary>
        /// SelectAll shortcut
        /// </summary>
        public System.Windows.Input.ICommand SelectAll
        {
            get { return new RelayCommand(x => { IsOpen = false; }); }
        }

        /// <summary>
        /// Licence shortcut
        /// </summary>
        public System.Windows.Input.ICommand Licence
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    AppManager.Instance.LaunchProtection();
                });
            }
        }

        /// <summary>
        /// Prefenrences shortcut
        /// </summary>
        public System.Windows.Input.ICommand Preferences
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // The Preferences entry maps to ShortcutsManager.Properties, the same action
                    // whose label is PropertiesString.
                    AppManager.Instance.ShortcutsManager.Properties();
                });
            }
        }

        /// <summary>
        /// clear all recent files
        /// </summary>
        public System.Windows.Input.ICommand ClearAllRecents
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsOpen = false;
                    // The user must confirm through a Yes/No alert. Any answer other than Yes
                    // leaves the recent files list untouched.
                    Renderer.Engine.WEAlertAnswer answer = AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeYesNo,
                        Renderer.Engine.Instance.GetPlatformString("str_AlertClearRecent"), "", null);
                    if (answer == Renderer.Engine.WEAlertAnswer.eAnswerYes)
                    {
                        // The collection is read once, and the loop below re-checks its Count on
                        // each pass. The loop ends only if each RemoveRecentFile call removes that
                        // entry from this same collection.
                        Common.ViewModel.Items.RecentFilesCollection oRecentFiles = Common.Wrapper.ConfigFileTools.GetRecentFiles();
                        if (oRecentFiles != null)
                        {
                            while (oRecentFiles.Count > 0)
                                Common.Wrapper.ConfigFileTools.RemoveRecentFile(oRecentFiles[0]);

                            // The list is read again after the removals, and the result is
                            // published so subscribers can redraw the recent files list. Nothing
                            // is published when GetRecentFiles returned null.
                            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecentFilesList,
                           Common.Wrapper.ConfigFileTools.GetRecentFiles()));
                        }
                    }
                });
            }
        }
        #endregion
        #endregion
        #endregion

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Core Initialisation
        /// </summary>
        public override void Initialise()
        {
            // Base initialisation comes first. The timer is then created before the engine event
            // is subscribed, so OnUIUpdateUndoRedo never finds it null.
            base.Initialise();

            _UndoRedoTimer = new DispatcherTimer();
            // With a 10 ms interval, notifications that arrive close together produce one refresh.
            // The tick runs on the dispatcher of the thread that created the timer, so property
            // changes are raised there.
            _UndoRedoTimer.Interval = TimeSpan.FromMilliseconds(10);
            _UndoRedoTimer.Tick += new EventHandler(UpdateUndoRedoState);

            // Every flag starts false, so the whole menu starts disabled until a document opens
            // and the menu is opened. IsOpen is not reset here.
            InterfaceEnabled = false;
            CopyState = false;
            CutState = false;
            DelState = false;
            PasteState = false;
            RedoState = false;
            SelectAllState = false;
            UndoState = false;
            SaveAsObjEnabled = false;
            SaveEnabled = false;
            ExportEnabled = false;

            // Subscribes to the wrapper

            Renderer.Engine.Instance.WUndoRedo.UIUpdateUndoRedo += OnUIUpdateUndoRedo;

            // Messages are subscribed with this as the key, which lets Dispose remove exactly
            // these two subscriptions through Unsubscribe.
            Messager<EActionType>.Subscribe(EActionType.StartOpenDocument, this, arg =>
            {
                InterfaceEnabled = true;
            });

            Messager<EActionType>.Subscribe(EActionType.CloseDocument, this, arg =>
            {
                InterfaceEnabled = false;
            });

            // The labels are filled last, once the rest of the state is ready. ResetShortcut can
            // also be called later to refresh them.
            ResetShortcut();
        }

        /// <summary>
        /// Starts the one-shot refresh timer when the engine reports an undo/redo change.
        /// </summary>
        private void OnUIUpdateUndoRedo()
        {
            // Only starts the timer. The actual queries happen later in UpdateUndoRedoState, on
            // the timer's dispatcher.
            _UndoRedoTimer.Start();
        }

        /// <summary>
        /// UndoRedoState update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UpdateUndoRedoState(object sender, EventArgs e)
        {
            // SaveEnabled asks the engine document only while AppManager reports an open document.
            // Otherwise it is set to false without any engine call.
            if (AppManager.Instance.HasDocumentOpen)
                SaveEnabled = Renderer.Engine.Instance.WDocument.SaveEnabled();
            else
                SaveEnabled = false;

            RedoState = AppManager.Instance.ShortcutsManager.CanRedo();
            UndoState = AppManager.Instance.ShortcutsManager.CanUndo();

            // Stopping at the end makes the timer one-shot. Without it, the flags would be
            // re-queried every 10 ms until the next Stop.
            _UndoRedoTimer.Stop();
        }

        /// <summary>
        /// Core destuction
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // The engine event is removed before the timer is set to null. A notification arriving
            // after that point could otherwise call Start on a null timer.
            Renderer.Engine.Instance.WUndoRedo.UIUpdateUndoRedo -= OnUIUpdateUndoRedo;

            // A new EventHandler built on the same method and target compares equal to the one
            // added in Initialise, so this removes the original subscription.
            _UndoRedoTimer.Tick -= new EventHandler(UpdateUndoRedoState);
            _UndoRedoTimer.Stop();
            _UndoRedoTimer = null;

            Messager<EActionType>.Unsubscribe(EActionType.StartOpenDocument, this);
            Messager<EActionType>.Unsubscribe(EActionType.CloseDocument, this);
        }

        /// <summary>
        /// Refresh the edit Menu
        /// </summary>
        void RefreshEditMenu()
        {
            // Called only from the IsOpen setter when the menu opens. It queries each edit
            // capability from ShortcutsManager at that moment rather than tracking changes
            // continuously.
            CopyState = AppManager.Instance.ShortcutsManager.CanCopy();
            CutState = AppManager.Instance.ShortcutsManager.CanCut();
            DelState = AppManager.Instance.ShortcutsManager.CanDelete();
            PasteState = AppManager.Instance.ShortcutsManager.CanPaste();
            RedoState = AppManager.Instance.ShortcutsManager.CanRedo();
            UndoState = AppManager.Instance.ShortcutsManager.CanUndo();

            // The three save-related flags come from the engine document only when one is open.
            // Otherwise all three are cleared, so no save entry stays enabled after a close.
            if (AppManager.Instance.HasDocumentOpen)
            {
                SaveAsObjEnabled = Renderer.Engine.Instance.WDocument.SaveAsObjEnabled();
                SaveEnabled = Renderer.Engine.Instance.WDocument.SaveEnabled();
                ExportEnabled = Renderer.Engine.Instance.WDocument.ExportEnabled();
            }
            else
            {
                SaveAsObjEnabled = false;
                SaveEnabled = false;
                ExportEnabled = false;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reset shortcuts for IHM
        /// </summary>
        public void ResetShortcut()
        {
            // Each label is looked up by the action name passed to ArtlantisShortcutMgr. Each of
            // the twelve names matches one label property.
            OpenString = GetShortcutString("Open");
            SaveString = GetShortcutString("Save");
            CloseString = GetShortcutString("Close");
            UndoString = GetShortcutString("Undo");
            RedoString = GetShortcutString("Redo");
            CutString = GetShortcutString("Cut");
            CopyString = GetShortcutString("Copy");
            PasteString = GetShortcutString("Paste");
            DeleteString = GetShortcutString("Delete");
            PropertiesString = GetShortcutString("Properties");
            HelpString = GetShortcutString("Help");
            QuitString = GetShortcutString("Quit");
        }

        /// <summary>
        /// The primary key wins, and the secondary key is used only when the primary equals
        /// ShortcutKey.Empty. For example, if Primary is Empty and Secondary is set, the result is
        /// Secondary.ToString().
        /// </summary>
        string GetShortcutString(string Method)
        {
            ArtlantisShortcut shortcut = ArtlantisShortcutMgr.GetShortCut(Method);
            if (shortcut != null)
            {
                if (!shortcut.Primary.Equals(ShortcutKey.Empty))
                    return shortcut.Primary.ToString();
                else if (!shortcut.Secondary.Equals(ShortcutKey.Empty))
                    return shortcut.Secondary.ToString();
            }
            // Reached when no shortcut is registered under that name, or when both keys equal
            // ShortcutKey.Empty. The bound label then shows an empty string.
            return string.Empty;
        }
        #endregion

        #endregion
    }
}
