using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;

using Common.ViewModel.Items;

namespace Common.Wrapper
{
    /// <summary>
    /// The user's config file (recent files, catalog folders, postcard folders), shared by the
    /// programs that link the Common folder. It is read on first use; every Get/Add/Remove works on
    /// that one copy and returns the same collection instance, and SaveConfigFile writes it back.
    /// </summary>
    public static class ConfigFileTools
    {
        private const string _ConfigFileName = "ConfigFile.xml";

        private static XmlConfigFile _ConfigFile;
        private static bool _Modified;

        private static XmlConfigFile ConfigFile
        {
            get
            {
                if (_ConfigFile == null)
                {
                    _ConfigFile = LoadConfigFile();
                }
                return _ConfigFile;
            }
        }

        /// <summary>
        /// Writes the config file when it was changed through these methods, or whenever Force is
        /// set. A config that was never read is not written, so a program that didn't use it
        /// leaves the file as it is. Returns false when the file can't be written.
        /// </summary>
        public static bool SaveConfigFile(bool Force)
        {
            if (_ConfigFile == null || (!Force && !_Modified))
            {
                return true;
            }
            try
            {
                string FilePath = WCTools.Helpers.GetConfigPath(_ConfigFileName);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
                using (StreamWriter Writer = new StreamWriter(FilePath))
                {
                    new XmlSerializer(typeof(XmlConfigFile)).Serialize(Writer, _ConfigFile);
                }
                _Modified = false;
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        #region RecentFiles

        /// <summary>
        /// The recent files, less those whose file no longer exists (they leave the list for good).
        /// </summary>
        public static RecentFilesCollection GetRecentFiles()
        {
            RecentFilesCollection RecentFiles = ConfigFile.RecentFiles;
            for (int i = RecentFiles.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(RecentFiles[i].FullPath) || !File.Exists(RecentFiles[i].FullPath))
                {
                    RecentFiles.RemoveAt(i);
                    _Modified = true;
                }
            }
            return RecentFiles;
        }

        /// <summary>
        /// Removes that entry (or the one with its full path) from the list.
        /// </summary>
        public static RecentFilesCollection RemoveRecentFile(RecentFile RecentFileToDelete)
        {
            RecentFilesCollection RecentFiles = ConfigFile.RecentFiles;
            if (RecentFileToDelete != null && (((Collection<RecentFile>)RecentFiles).Remove(RecentFileToDelete) || RecentFiles.Remove(RecentFileToDelete.FullPath)))
            {
                _Modified = true;
            }
            return RecentFiles;
        }

        #endregion

        #region CatalogFolders

        public static CatalogFoldersCollection GetCatalogFolders()
        {
            return ConfigFile.CatalogFolders;
        }

        /// <summary>
        /// A folder whose ParentGuid names a listed folder goes among that folder's children; any
        /// other goes at the top.
        /// </summary>
        public static CatalogFoldersCollection AddCatalogFolder(CatalogFolder NewCatalogFolder)
        {
            CatalogFoldersCollection CatalogFolders = ConfigFile.CatalogFolders;
            CatalogFolder Parent = NewCatalogFolder.ParentGuid.Equals(Guid.Empty) ? null : CatalogFolders[NewCatalogFolder.ParentGuid];
            if (Parent != null)
            {
                Parent.Children.Add(NewCatalogFolder);
            }
            else
            {
                CatalogFolders.Add(NewCatalogFolder);
            }
            _Modified = true;
            return CatalogFolders;
        }

        public static CatalogFoldersCollection RemoveCatalogFolder(CatalogFolder CatalogFolderToDelete)
        {
            CatalogFoldersCollection CatalogFolders = ConfigFile.CatalogFolders;
            CatalogFolder Parent = CatalogFolderToDelete.ParentGuid.Equals(Guid.Empty) ? null : CatalogFolders[CatalogFolderToDelete.ParentGuid];
            if ((Parent != null && Parent.Children.Remove(CatalogFolderToDelete)) || CatalogFolders.Remove(CatalogFolderToDelete))
            {
                _Modified = true;
            }
            return CatalogFolders;
        }

        /// <summary>
        /// Puts back the catalog of the media library: one folder per folder of the library (its
        /// category, e.g. "02_Wall") with one child per folder inside it (its subcategory, e.g.
        /// "Wood"), the media types found from their names.
        /// </summary>
        public static void ResetCatalogFolders()
        {
            CatalogFoldersCollection CatalogFolders = ConfigFile.CatalogFolders;
            CatalogFolders.Clear();
            string MediaPath = AppMgr.Instance.GetMediaPath();
            if (!string.IsNullOrEmpty(MediaPath) && Directory.Exists(MediaPath))
            {
                foreach (string CategoryPath in Directory.GetDirectories(MediaPath))
                {
                    CatalogFolder Category = new CatalogFolder(System.IO.Path.GetFileName(CategoryPath), CategoryPath);
                    Category.FindMediaTypeFromName();
                    foreach (string SubCategoryPath in Directory.GetDirectories(CategoryPath))
                    {
                        CatalogFolder SubCategory = new CatalogFolder(System.IO.Path.GetFileName(SubCategoryPath), SubCategoryPath, Category.CurrentGuid);
                        SubCategory.FindMediaTypeFromName();
                        Category.Children.Add(SubCategory);
                    }
                    CatalogFolders.Add(Category);
                }
            }
            _Modified = true;
        }

        #endregion

        #region PostCardFolders

        public static PostCardFoldersCollection GetPostCardFolders()
        {
            return ConfigFile.PostCardFolders;
        }

        public static PostCardFoldersCollection AddPostCardFolder(PostCardFolder NewPostCardFolder)
        {
            ConfigFile.PostCardFolders.Add(NewPostCardFolder);
            _Modified = true;
            return ConfigFile.PostCardFolders;
        }

        public static PostCardFoldersCollection RemovePostCardFolder(PostCardFolder PostCardFolderToDelete)
        {
            PostCardFoldersCollection PostCardFolders = ConfigFile.PostCardFolders;
            if (((Collection<PostCardFolder>)PostCardFolders).Remove(PostCardFolderToDelete))
            {
                _Modified = true;
                return PostCardFolders;
            }
            return RemovePostCardFolder(PostCardFolderToDelete.Path);
        }

        /// <summary>
        /// Removes the first folder whose stored or full path is Path.
        /// </summary>
        public static PostCardFoldersCollection RemovePostCardFolder(string Path)
        {
            PostCardFoldersCollection PostCardFolders = ConfigFile.PostCardFolders;
            for (int i = 0; i < PostCardFolders.Count; i++)
            {
                if (PostCardFolders[i].Path == Path || PostCardFolders[i].FullPath == Path)
                {
                    PostCardFolders.RemoveAt(i);
                    _Modified = true;
                    break;
                }
            }
            return PostCardFolders;
        }

        #endregion

        /// <summary>
        /// The saved config, or an empty one when there is none or it can't be read; a config
        /// without catalog folders gets the media library's.
        /// </summary>
        private static XmlConfigFile LoadConfigFile()
        {
            XmlConfigFile Config = null;
            string FilePath = WCTools.Helpers.GetConfigPath(_ConfigFileName);
            if (File.Exists(FilePath))
            {
                try
                {
                    using (StreamReader Reader = new StreamReader(FilePath))
                    {
                        Config = (XmlConfigFile)new XmlSerializer(typeof(XmlConfigFile)).Deserialize(Reader);
                    }
                }
                catch (IOException)
                {
                }
                catch (InvalidOperationException)
                {
                    // The file isn't a config file (XmlSerializer reports bad XML this way).
                }
            }
            _ConfigFile = Config ?? new XmlConfigFile();
            if (_ConfigFile.CatalogFolders.Count == 0)
            {
                ResetCatalogFolders();
            }
            return _ConfigFile;
        }
    }
}
