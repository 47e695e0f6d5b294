/*
 * Holds the recent files, postcard folders and catalog folders lists under an XML root element
 * named ConfigFile, for use with System.Xml.Serialization. The parameterless constructor gives
 * each property an empty collection, so a new instance starts with no null lists.
 */
using Common.ViewModel.Items;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Controls;
using System.Windows;

namespace Common.Wrapper
{
    [System.Xml.Serialization.XmlRootAttribute("ConfigFile")]
    public class XmlConfigFile
    {
        #region methods

        private RecentFilesCollection _RecentFiles;
        private CatalogFoldersCollection _CatalogFolders;
        private PostCardFoldersCollection _PostCardFolders;

        public RecentFilesCollection RecentFiles
        {
            get { return _RecentFiles; }
            set { _RecentFiles = value; }
        }
        public PostCardFoldersCollection PostCardFolders
        {
            get { return _PostCardFolders; }
            set { _PostCardFolders = value; }
        }
        public CatalogFoldersCollection CatalogFolders
        {
            get { return _CatalogFolders; }
            set { _CatalogFolders = value; }
        }

        #endregion methods

        #region constructeur

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Creating the collections here
        /// also means a deserialized file that lacks one of the elements still leaves an empty
        /// collection rather than null.
        /// </summary>
        public XmlConfigFile()
        {
            RecentFiles = new RecentFilesCollection();
            PostCardFolders = new PostCardFoldersCollection();
            CatalogFolders = new CatalogFoldersCollection();
        }

        #endregion constructeur
    }
}
