/*
 * Recent-document entry that is serialized as the base folder's name and path. Its save path,
 * temporary flag and thumbnail are excluded from XML and rebuilt at run time. The base class calls
 * FullPathInitialised once a full path is set. The override then checks that the file exists,
 * records the path as SavePath and picks a thumbnail by file extension. The parameterless
 * constructor used by XmlSerializer chains down to the three-argument one, with empty name and
 * path and IsTmp false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using Renderer;
using WindowsStyle;
using WindowsStyle.Commands;
using WindowsStyle.Tools;
using WCTools;
using Common.Wrapper;

namespace Common.ViewModel.Items
{
    [XmlRoot("RecentFile")]
    public class RecentFile : BaseXmlFolder
    {
        private BitmapImage _Image;
        /// <summary>
        /// Temporary entries are dropped by RecentFilesCollection, which never adds them to the
        /// list or moves them.
        /// </summary>
        private bool _IsTmp;
        private string _SavePath;

        [XmlIgnore]
        public string SavePath
        {
            get { return _SavePath; }
            set { _SavePath = value; }
        }

        [XmlIgnore]
        public bool IsTmp
        {
            get { return _IsTmp; }
            set { _IsTmp = value; }
        }

        [XmlIgnore]
        public BitmapImage Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public RecentFile()
            : this(string.Empty, string.Empty)
        {
            
        }

        public RecentFile(string Name, string Path)
            : this(Name, Path, false)
        {
           
        }
        public RecentFile(string Name, string Path, bool IsTmp)
            : base(Name, Path)
        {
            this.IsTmp = IsTmp;
        }

        /// <summary>
        /// The base runs first. Nothing further happens when the path is empty or the file no
        /// longer exists, so SavePath and Image keep their previous values.
        /// </summary>
        protected override void FullPathInitialised()
        {
            base.FullPathInitialised();
            if (!string.IsNullOrEmpty(FullPath))
            {
                if (File.Exists(FullPath))
                {
                    SavePath = FullPath;
                    // The extension is lowercased before it is compared with the PluginMgr
                    // extension constants.
                    string Extension = System.IO.Path.GetExtension(FullPath).ToLower();
                    if (Extension.Equals(PluginMgr.ArtlantisExtensionFile) || Extension.Equals(PluginMgr.ArtlantisExtension4Object))
                    {
                        // An empty preview array falls back to the generic document icon.
                        byte[] Thumbnail = WCTools.Convert.GetPreviewImage(FullPath);
                        if (Thumbnail.Length != 0)
                        {
                            Image = WindowsStyle.Tools.ImageTools.ConvertToBitmapImage(Thumbnail);
                        }
                        else
                        {
                           Image = ImageTools.GetResourceBitmapImage("icone/ArtlantisRdocument.png");
                        }
                    }
                    else if (Extension.Equals(PluginMgr.ArtlantisExtensionArchive))
                    {
                        // Archives read their preview through a separate WCTools call. The same
                        // empty-array fallback applies.
                        byte[] Thumbnail = WCTools.Convert.GetArchivePreviewImage(FullPath);
                        if (Thumbnail.Length != 0)
                        {
                            Image = WindowsStyle.Tools.ImageTools.ConvertToBitmapImage(Thumbnail);
                        }
                        else
                        {
                            Image = ImageTools.GetResourceBitmapImage("icone/ArtlantisRdocument.png");
                        }

                    }
                    else if (Extension.Equals(PluginMgr.ArtlantisExtension5Object) || Extension.Equals(PluginMgr.ArtlantisExtension5Shader))
                    {
                        // These two types take their picture from a sibling file with the same
                        // name and the PluginMgr image extension, for example "dir/a.x" becomes
                        // "dir/a" plus that extension.
                        string ImageFile = System.IO.Path.ChangeExtension(FullPath, PluginMgr.ArtlantisExtensionImageMAIO);
                        if (File.Exists(ImageFile))
                        {
                            Image = WindowsStyle.Tools.ImageTools.ConvertToBitmapImage(ImageFile);
                        }
                        else
                        {
                            Image = ImageTools.GetResourceBitmapImage("icone/ArtlantisRdocument.png");
                        }

                    }
                    else
                    {
                        // Any other extension gets the generic document icon.
                        Image = ImageTools.GetResourceBitmapImage("icone/ArtlantisRdocument.png");
                    }
                }
            }
        }
    }
}
