/*
 * Lists postcard files found in a user-managed set of folders and drives the postcard window's
 * commands. The folder set comes from `ConfigFileTools`, whose add and remove calls return the
 * whole new collection, which is then reassigned to `PostCardFoldersList`. `CalculFolder` is the
 * central step: it rescans every checked folder, rebuilds `PostCardItemList`, works out the
 * tri-state `AllFolderChecked` and resets the selection to the first item. Changing
 * `AllFolderChecked` pushes the check state onto every folder and then rescans. A mixed selection
 * is kept in `_LastFolderSelection` so it can be restored when the tri-state control returns to
 * "partial". The remaining commands create or apply a postcard, move the selection with
 * wrap-around, and add, remove or open folders.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using Common.ViewModel.Items;
using Common.Wrapper;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowPostCard : VMBase
    {
        #region Variables

        private ObservableCollection<PostCardItem> _PostCardItemList;
        private PostCardFoldersCollection _PostCardFoldersList;

        private int _SelectedPostCard;
        private int _SelectedPostCardFolder;

        /// <summary>
        /// Tri-state summary of the folder checks: true when all are checked, false when none are,
        /// null when mixed.
        /// </summary>
        private bool? _AllFolderChecked;
        /// <summary>
        /// Indices of the checked folders, recorded the last time the selection was mixed, and used
        /// to restore that mix when `AllFolderChecked` is set to null.
        /// </summary>
        private List<int> _LastFolderSelection;

        /// <summary>
        /// Start folder for the next folder picker, so the user can continue from the last folder
        /// they chose.
        /// </summary>
        private string _LastChosenFolderPath;
        #endregion Variables


        #region Properties

        /// <summary>
        /// The setter does not notify directly; `CalculFolderChecked` ends in `CalculFolder`, which
        /// raises `AllFolderChecked` with the recomputed value.
        /// </summary>
        public bool? AllFolderChecked
        {
            get { return _AllFolderChecked; }
            set
            {
                _AllFolderChecked = value;
                CalculFolderChecked();
            }
        }

        public int SelectedPostCard { get { return _SelectedPostCard; } set { _SelectedPostCard = value; OnPropertyChanged("SelectedPostCard"); OnPropertyChanged("HaveSelectedItem"); } }

        public int SelectedPostCardFolder { get { return _SelectedPostCardFolder; } set { _SelectedPostCardFolder = value; OnPropertyChanged("SelectedPostCardFolder"); } }

        public ObservableCollection<PostCardItem> PostCardItemList { get { return _PostCardItemList; } set { _PostCardItemList = value; OnPropertyChanged("PostCardItemList"); OnPropertyChanged("HaveSelectedItem"); } }

        public PostCardFoldersCollection PostCardFoldersList { get { return _PostCardFoldersList; } set { _PostCardFoldersList = value; OnPropertyChanged("PostCardFoldersList"); } }

        /// <summary>
        /// True only when at least one postcard is listed and the index is not -1. The index can be
        /// -1 after `Back` on an empty list.
        /// </summary>
        public bool HaveSelectedItem { get { return _PostCardItemList != null && _PostCardItemList.Count > 0 && _SelectedPostCard > -1; } }
        public ICommand ApplyAll
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Engine.Instance.WDocument.ApplyPostcardProperties(_PostCardItemList[_SelectedPostCard].Path);
                });
            }
        }

        public ICommand CreatePostCard
        {
            get
            {
                return new RelayCommand(x =>
                {
                    var fileName = string.Format("{0}{1}", Engine.Instance.WDocument.GetNewPostcardName(), PluginManager.ArtlantisExtensionPostcard);
                    var folder = string.Empty;

                    // The new postcard is proposed in the first checked folder, in list order, or
                    // in the shared documents folder when none is checked.
                    if (_PostCardFoldersList.Count > 0)
                    {
                        foreach (var item in _PostCardFoldersList)
                        {
                            if (item.IsChecked)
                            {
                                folder = item.FullPath;
                                break;
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(folder))
                        folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

                    var initName = Path.Combine(folder, fileName);
                    var name = WindowDialogTools.GetSaveFileDialog(PluginManager.ArtlantisPostcard, PluginManager.ArtlantisExtensionPostcard, initName, true);
                    if (!string.IsNullOrEmpty(name))
                    {
                        Engine.Instance.WDocument.CreatePostcard(name);

                        var path = Path.GetDirectoryName(name);
                        // A folder the user saved into that is not yet in the list is added. Its
                        // display name is the last path segment, e.g. "C:\Cards\Summer" gives
                        // "Summer"; a path with no backslash is used whole.
                        if (!PostCardFoldersList.Contains(path))
                            PostCardFoldersList = ConfigFileTools.AddPostCardFolder(new PostCardFolder(path.Substring(path.LastIndexOf("\\") + 1), path));

                        // Rescans so the new postcard shows up when its folder is checked.
                        CalculFolder();
                    }
                });
            }
        }

        public ICommand RevealFolder
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (SelectedPostCardFolder > -1)
                    {
                        try
                        {
                            // Opens the selected folder in Explorer; any failure to start the
                            // process is ignored.
                            Process.Start("explorer.exe", PostCardFoldersList[SelectedPostCardFolder].FullPath);
                        }
                        catch { }
                    }
                });
            }
        }

        public ICommand HelpCmd
        {
            get
            {
                return new RelayCommand(x =>
                    {
                         AppManager.Instance.LaunchHelp(WHelpType.ePostcard);
                    });
            }
        }

        public ICommand FolderCheckedChange
        {
            get
            {
                return new RelayCommand(x =>
                {
                    CalculFolder();
                });
            }
        }

        public ICommand AddFolder
        {
            get
            {
                return new RelayCommand(x =>
                {
                    var path = WindowDialogTools.GetOpenFolderDialog(_LastChosenFolderPath);
                    if (!string.IsNullOrEmpty(path))
                    {
                        _LastChosenFolderPath = path;
                        PostCardFoldersList = ConfigFileTools.AddPostCardFolder(new PostCardFolder(path.Substring(path.LastIndexOf("\\") + 1), path));
                        CalculFolder();
                    }
                });
            }
        }

        public ICommand DelFolder
        {
            get
            {
                return new RelayCommand(x =>
                {
                    if (SelectedPostCardFolder > -1)
                    {
                        PostCardFoldersList = ConfigFileTools.RemovePostCardFolder(PostCardFoldersList[SelectedPostCardFolder]);
                        CalculFolder();
                    }

                });
            }
        }

        public ICommand Next
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Moves forward with wrap-around. For example, with 3 items, index 2 goes to
                    // 0.
                    if (SelectedPostCard + 1 < PostCardItemList.Count)
                        SelectedPostCard = SelectedPostCard + 1;
                    else
                        SelectedPostCard = 0;
                });
            }
        }

        public ICommand Back
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Moves back with wrap-around. For example, with 3 items, index 0 goes to 2;
                    // on an empty list it sets -1.
                    if (SelectedPostCard - 1 < 0)
                        SelectedPostCard = PostCardItemList.Count - 1;
                    else
                        SelectedPostCard = SelectedPostCard - 1;
                });
            }
        }
        #endregion Properties

        #region Methods
        public override void Initialise()
        {
            base.Initialise();
            _LastFolderSelection = new List<int>();
            PostCardItemList = new ObservableCollection<PostCardItem>();
            PostCardFoldersList = ConfigFileTools.GetPostCardFolders();
            CalculFolder();
            // A refresh message resets the remembered selection, reloads folders from the
            // configuration and rescans, the same sequence as initialisation.
            Messager<EActionType>.Subscribe(EActionType.RefreshPostCard, (arg) =>
                {
                    _LastFolderSelection = new List<int>();
                    PostCardItemList = new ObservableCollection<PostCardItem>();
                    PostCardFoldersList = ConfigFileTools.GetPostCardFolders();
                    CalculFolder();
                });
        }

        public override void Dispose()
        {
            base.Dispose();
        }
        
        /// <summary>
        /// Rebuilds the postcard list from the checked folders and recomputes the tri-state. The
        /// first folder seeds the result with its own state; any later folder that disagrees with a
        /// true or false result turns it to null. For example, checked, checked, unchecked gives
        /// true, true, then null. With no folders it stays null.
        /// </summary>
        private void CalculFolder()
        {
            bool? allFolderChecked = null;
            PostCardItemList.Clear();
            // Setting the property to null raises its notification, so the view releases the old
            // list before the new one is assigned.
            PostCardItemList = null;

            var t = new ObservableCollection<PostCardItem>();
            for (int i = 0; i < _PostCardFoldersList.Count; i++)
            {
                //is check : on recupére les fichiers de ce folder
                if (_PostCardFoldersList[i].IsChecked)
                {
                    if (i == 0)
                        allFolderChecked = true;
                    else if (allFolderChecked != true)
                        allFolderChecked = null;

                    try
                    {
                        //si le dossier n'existe pas on le supprime de la liste
                        if (!Directory.Exists(_PostCardFoldersList[i].FullPath))
                        {
                            // A checked folder that no longer exists on disk is removed from the
                            // configuration and skipped. It still counted towards the tri-state
                            // above.
                            PostCardFoldersList = ConfigFileTools.RemovePostCardFolder(_PostCardFoldersList[i].Path);
                            continue;
                        }

                        var fileNames = Directory.GetFiles(_PostCardFoldersList[i].FullPath, string.Format("*{0}", PluginManager.ArtlantisExtensionPostcard));
                        foreach (var fileName in fileNames)
                        {
                            // test is postcard for filter not my file
                            if (Engine.Instance.WDocument.IsPostcard(fileName))
                                t.Add(new PostCardItem(Path.GetFileNameWithoutExtension(fileName), fileName));
                        }
                    }
                    catch { }
                }
                else //unchecked un folder
                    if (i == 0)
                        allFolderChecked = false;
                    else if (allFolderChecked != false)
                        allFolderChecked = null;
            }

            // Only a mixed state is remembered, so a later "partial" setting restores the last
            // mixed selection rather than all-or-nothing.
            if (!allFolderChecked.HasValue)
            {
                _LastFolderSelection.Clear();
                for (int i = 0; i < _PostCardFoldersList.Count; i++)
                {
                    if (_PostCardFoldersList[i].IsChecked)
                        _LastFolderSelection.Add(i);
                }
            }
            // The backing field is written directly to avoid the setter, which would call
            // `CalculFolderChecked` and rescan again.
            _AllFolderChecked = allFolderChecked;
            OnPropertyChanged("AllFolderChecked");
            PostCardItemList = t;
            // The selection always restarts at the first item; `HaveSelectedItem` guards the case
            // where the list is empty.
            SelectedPostCard = 0;
        }

        /// <summary>
        /// Applies the tri-state to the folders. True checks all and false unchecks all. Null
        /// unchecks all, then re-checks the remembered indices that are still in range, since
        /// folders may have been removed since they were recorded. It then rescans.
        /// </summary>
        private void CalculFolderChecked()
        {
            if (_AllFolderChecked == true)
            {
                foreach (var item in _PostCardFoldersList)
                {
                    item.IsChecked = true;
                }
            }
            else if (_AllFolderChecked == false)
            {
                foreach (var item in _PostCardFoldersList)
                {
                    item.IsChecked = false;
                }
            }
            else
            {
                foreach (var item in _PostCardFoldersList)
                {
                    item.IsChecked = false;
                }
                foreach (var item in _LastFolderSelection)
                {
                    if (item < _PostCardFoldersList.Count)
                        _PostCardFoldersList[item].IsChecked = true;
                }
            }
            CalculFolder();
        }
        #endregion Methods
    }
}
