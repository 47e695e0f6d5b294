/*
 * Backs the reference-file dialog. Loaded fills the studio flag and a default file path from the
 * engine, and OpenFile lets the user pick another document. The eight Use flags choose what to
 * take from the reference file, and AddAll/AddNone set them all at once. OkCmd checks the path and
 * then passes it to the document's UseReferenceFile with Identical and the eight flags before
 * closing the window; IsStudio and Adds are not part of that call. Each command getter builds a
 * new RelayCommand.
 */
using System.IO;
using System.Windows.Input;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using Forms = System.Windows.Forms;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools.Platform;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowReferenceFile : VMBase
    {
        #region Fields (12)

        private bool _Identical;
        private bool _Adds;
        private bool _IsStudio;
        private string _FilePath;
        private bool _UseLight;
        private bool _UseHeliodon;
        private bool _UseObject;
        private bool _UsePersperctive;
        private bool _UseParallele;
        private bool _UsePanorama;
        private bool _UseVR;
        private bool _UseAnimation;

        #endregion Fields
        #region Public properties (12)

        public bool UseLight { get { return _UseLight; } set { _UseLight = value; OnPropertyChanged("UseLight"); } }
        public bool UseHeliodon { get { return _UseHeliodon; } set { _UseHeliodon = value; OnPropertyChanged("UseHeliodon"); } }
        public bool UseObject { get { return _UseObject; } set { _UseObject = value; OnPropertyChanged("UseObject"); } }
        public bool UsePersperctive { get { return _UsePersperctive; } set { _UsePersperctive = value; OnPropertyChanged("UsePersperctive"); } }
        public bool UseParallele { get { return _UseParallele; } set { _UseParallele = value; OnPropertyChanged("UseParallele"); } }
        public bool UsePanorama { get { return _UsePanorama; } set { _UsePanorama = value; OnPropertyChanged("UsePanorama"); } }
        public bool UseVR { get { return _UseVR; } set { _UseVR = value; OnPropertyChanged("UseVR"); } }
        public bool UseAnimation { get { return _UseAnimation; } set { _UseAnimation = value; OnPropertyChanged("UseAnimation"); } }

        public bool IsStudio { get { return _IsStudio; } set { _IsStudio = value; OnPropertyChanged("IsStudio"); } }
        public bool Adds { get { return _Adds; } set { _Adds = value; OnPropertyChanged("Adds"); } }
        public bool Identical { get { return _Identical; } set { _Identical = value; OnPropertyChanged("Identical"); } }
        public string FilePath { get { return _FilePath; } set { _FilePath = value; OnPropertyChanged("FilePath"); } }
        #endregion Public properties
        #region Commands (7)

        /// <summary>
        /// Each assignment goes through its setter, so every checkbox binding gets its own
        /// notification.
        /// </summary>
        public ICommand AddAll
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    UseLight = true;
                    UseHeliodon = true;
                    UseObject = true;
                    UsePersperctive = true;
                    UseParallele = true;
                    UsePanorama = true;
                    UseVR = true;
                    UseAnimation = true;
                }
                );
            }
        }

        public ICommand AddNone
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    UseLight = false;
                    UseHeliodon = false;
                    UseObject = false;
                    UsePersperctive = false;
                    UseParallele = false;
                    UsePanorama = false;
                    UseVR = false;
                    UseAnimation = false;
                }
                );
            }
        }

        public ICommand HelpCmd
        {
            get
            {
                return new RelayCommand(
                    x =>
                    {
                        AppManager.Instance.LaunchHelp(WHelpType.HELPTOPIC_REFERENCE_FILE_DIALOG);
                    });
            }
        }

        /// <summary>
        /// Replaces any FilePath set earlier with the engine's default render path for the file.
        /// </summary>
        public ICommand Loaded
        {
            get
            {
                return new RelayCommand(
                    (x) =>
                    {
                        IsStudio = Engine.Instance.IsStudioVersion();
                        FilePath = Engine.Instance.GetDefaultRenderPathForFile();
                    });
            }
        }

        public ICommand OpenFile
        {
            get
            {
                return new RelayCommand(
                    (x) =>
                    {
                        GetFilePath();
                    });
            }
        }

        /// <summary>
        /// If the path check fails, the window stays open. Otherwise the reference file is applied
        /// before the window is closed.
        /// </summary>
        public ICommand OkCmd
        {
            get
            {
                return new RelayCommand(
                    (x) =>
                    {
                        if (CheckFilePath(FilePath))
                        {
                            Engine.Instance.WDocument.UseReferenceFile(FilePath, Identical, UseLight, UseHeliodon, UseObject, UsePersperctive, UseParallele, UsePanorama, UseVR, UseAnimation);
                            AppManager.Instance.CloseWindow(AppManager.WEWindowType.ReferenceFile);
                        }
                    }
                    );
            }
        }

        public ICommand CancelCmd
        {
            get
            {
                return new RelayCommand(
                    (x) =>
                    {
                        AppManager.Instance.CloseWindow(AppManager.WEWindowType.ReferenceFile);
                    }
                    );
            }
        }

        /// <summary>
        /// A cancelled or empty dialog result leaves the current FilePath unchanged.
        /// </summary>
        private void GetFilePath()
        {
            string szPath = string.Empty;

            // The filter is limited to the Artlantis document extensions that the plugin manager
            // reports.
            string OpenExtension = PluginManager.GetExtensionInFilter(PluginManager.ExtensionInType.ArtlantisDocument);

            szPath = WindowDialogTools.GetOpenFileDialog(OpenExtension);

            if (!string.IsNullOrEmpty(szPath))
            {
                FilePath = szPath;
            }
        }

        /// <summary>
        /// Checks the argument, which shadows the property of the same name. The first stage tests
        /// it against the file and archive extensions joined with "|". The second stage requires
        /// the file to exist and shows an OK alert when it does not.
        /// </summary>
        private bool CheckFilePath(string FilePath)
        {
            if (!AlhenaUINet.Wrapper.CheckFilePath.Check(FilePath, PluginManager.ArtlantisFile + "|" + PluginManager.ArtlantisArchive))
                return false;

            if (!System.IO.File.Exists(FilePath))
            {
                AppManager.Instance.Alert(Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_AlertPathNotValid"), string.Empty, null);
                return false;
            }

            return true;
        }

        #endregion Commands
    }
}
