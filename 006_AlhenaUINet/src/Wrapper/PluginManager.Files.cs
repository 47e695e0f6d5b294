using System.IO;
using Common.ViewModel.Items;
using Common.Wrapper;

namespace AlhenaUINet.Wrapper
{
    /// <summary>
    /// The files the program opens and saves: the extensions and dialog filters of its own
    /// documents, the plug-ins' for the others, and which files it can open.
    /// </summary>
    public partial class PluginManager
    {
        #region Extensions
        public enum ExtensionInType
        {
            ArtlantisDocument,
            ArtlantisObject,
            Other
        }

        public enum ExtensionOutType
        {
            ArtlantisDocument,
            ArtlantisArchive,
            TwinmotionFile,
            Other
        }

        public static string ArtlantisExtension5Object { get { return PluginMgr.ArtlantisExtension5Object; } }
        public static string ArtlantisExtension5Shader { get { return PluginMgr.ArtlantisExtension5Shader; } }
        public static string ArtlantisExtension5Picture { get { return PluginMgr.ArtlantisExtension5Picture; } }
        public static string ArtlantisExtensionImageMAIO { get { return PluginMgr.ArtlantisExtensionImageMAIO; } }
        public static string ArtlantisExtensionPostcard { get { return PluginMgr.ArtlantisExtensionPostcard; } }

        /// <summary>
        /// Dialog filters ("Label (*.ext)|*.ext"); CheckFilePath finds an extension by its "(*.ext)".
        /// </summary>
        public static string ArtlantisFile { get { return GetFilter("Artlantis Document", PluginMgr.ArtlantisExtensionFile); } }
        public static string ArtlantisArchive { get { return GetFilter("Artlantis Archive", PluginMgr.ArtlantisExtensionArchive); } }
        public static string Artlantis5Object { get { return GetFilter("Artlantis Object", PluginMgr.ArtlantisExtension5Object); } }
        public static string Artlantis5Shader { get { return GetFilter("Artlantis Shader", PluginMgr.ArtlantisExtension5Shader); } }
        public static string ArtlantisPostcard { get { return GetFilter("Artlantis Postcard", PluginMgr.ArtlantisExtensionPostcard); } }
        private static string Artlantis4Object { get { return GetFilter("Artlantis 4 Object", PluginMgr.ArtlantisExtension4Object); } }
        private static string TwinmotionFile { get { return GetFilter("Twinmotion", PluginMgr.TwinmotionExtension); } }

        /// <summary>
        /// The open dialog's filter: documents and archives, objects, or what the import plug-ins
        /// read.
        /// </summary>
        public static string GetExtensionInFilter(ExtensionInType Type)
        {
            switch (Type)
            {
                case ExtensionInType.ArtlantisDocument: return string.Format("{0}|{1}", ArtlantisFile, ArtlantisArchive);
                case ExtensionInType.ArtlantisObject: return string.Format("{0}|{1}", Artlantis5Object, Artlantis4Object);
                default: return Instance.GetFilter(ePluginType.kFileImport);
            }
        }

        /// <summary>
        /// The save dialog's filter: a document, an archive, a Twinmotion file, or what the export
        /// plug-ins write.
        /// </summary>
        public static string GetExtensionOutFilter(ExtensionOutType Type)
        {
            switch (Type)
            {
                case ExtensionOutType.ArtlantisDocument: return ArtlantisFile;
                case ExtensionOutType.ArtlantisArchive: return ArtlantisArchive;
                case ExtensionOutType.TwinmotionFile: return TwinmotionFile;
                default: return Instance.GetFilter(ePluginType.kFileExport);
            }
        }

        /// <summary>
        /// Whether the program opens this file itself: a document, an archive or an object.
        /// </summary>
        public static bool IsArtlantisFile(string FilePath)
        {
            string Extension = Path.GetExtension(FilePath).ToLower();
            return Extension.Equals(PluginMgr.ArtlantisExtensionFile) || Extension.Equals(PluginMgr.ArtlantisExtensionArchive)
                || Extension.Equals(PluginMgr.ArtlantisExtension5Object) || Extension.Equals(PluginMgr.ArtlantisExtension4Object);
        }

        /// <summary>
        /// A recent-file entry for a file that exists and that the program opens, itself or through
        /// an import plug-in; null otherwise.
        /// </summary>
        public static RecentFile GetValidRecentFile(string FilePath)
        {
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
                return null;
            if (!IsArtlantisFile(FilePath) && Instance.GetPlugin(ePluginType.kFileImport, FilePath) == null)
                return null;
            return new RecentFile(Path.GetFileNameWithoutExtension(FilePath), FilePath);
        }

        private static string GetFilter(string Label, string Extension)
        {
            return string.Format("{0} (*{1})|*{1}", Label, Extension);
        }
        #endregion

        #region Instance
        private static PluginManager _Instance;

        /// <summary>
        /// The plug-ins of the program's plug-ins folder, loaded on first use in the interface's
        /// language.
        /// </summary>
        public static PluginManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PluginManager();
                    _Instance.Load(GetPluginsFolder(), AppManager.Instance.PreferencesManager.GetLang());
                }
                return _Instance;
            }
        }

        #endregion
    }
}
