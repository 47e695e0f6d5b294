/*
 * Models one node of a catalog folder tree on top of the tokenized path handling of BaseXmlFolder.
 * Each node has its own Guid, its parent's Guid, a media type and a collection of child nodes,
 * plus view state flags that are kept out of XML. Static helpers walk a collection up to a node's
 * root by parent Guid, and map an image file to a catalog folder using its IPTC category fields
 * and the folders from ConfigFileTools. GetImages gathers image files under the folder and under
 * its children that have no media type, marking each child empty or not along the way. Clone
 * copies the serialized data and the whole child tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;

using WCTools;
using Common.Wrapper;

namespace Common.ViewModel.Items
{
    [XmlRoot("CatalogFolder")]
    public class CatalogFolder : BaseXmlFolder, ICloneable
    {
        CatalogFoldersCollection _Children;
        WCTools.CatalogTool.WEMediaType _MediaType;
        string _DisplayName;
        Guid _ParentGuid;
        Guid _CurrentGuid;
        bool _IsSelected;
        bool _IsExpanded;
        bool _IsEmpty;
        bool _HaveV4Element;

        #region Properties
        /// <summary>
        /// The first read while empty falls back to Name, then to FullPath, and caches that value.
        /// A later change of Name does not show here until DisplayName is cleared.
        /// </summary>
        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                if(string.IsNullOrEmpty(_DisplayName))
                {
                    _DisplayName = !string.IsNullOrEmpty(Name) ? Name : FullPath;
                }
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        [XmlIgnore]
        public bool HaveV4Element
        {
            get {
                return _HaveV4Element; 
            }
            set {
                _HaveV4Element = value;
                OnPropertyChanged("HaveV4Element");
            }
        }

        /// <summary>
        /// Set to true by the constructor; GetImages updates it on child folders after scanning
        /// them.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                return _IsEmpty;
            }
            set
            {
                _IsEmpty = value;
                OnPropertyChanged("IsEmpty");
            }
        }

        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        [XmlIgnore]
        public bool IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                _IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Serialized tree of sub folders. The constructor sets it to an empty collection, and
        /// replacing it raises no change notification.
        /// </summary>
        public CatalogFoldersCollection Children
        {
            get
            {
                return _Children;
            }
            set
            {
                _Children = value;
            }
        }

        /// <summary>
        /// Guid.Empty marks a top level folder, which is where GetRoot stops.
        /// </summary>
        public Guid ParentGuid
        {
            get
            {
                return _ParentGuid;
            }
            set
            {
                _ParentGuid = value;
            }
        }

        public Guid CurrentGuid
        {
            get
            {
                return _CurrentGuid;
            }
            set
            {
                _CurrentGuid = value;
            }
        }

        public WCTools.CatalogTool.WEMediaType MediaType
        {
            get
            {
                return _MediaType;
            }
            set
            {
                _MediaType = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Each shorter constructor fills in whatever it is not given, using kUndefinedCode, a new
        /// Guid for the folder and Guid.Empty for the parent, then chains to the full constructor.
        /// </summary>
        public CatalogFolder() : this(string.Empty, string.Empty, CatalogTool.WEMediaType.kUndefinedCode, Guid.NewGuid(), Guid.Empty)
        {
        }

        public CatalogFolder(string Name, string Path) : this(Name, Path, CatalogTool.WEMediaType.kUndefinedCode, Guid.NewGuid(), Guid.Empty)
        {
        }

        public CatalogFolder(string Name, string Path,Guid ParentGuid) : this(Name, Path, CatalogTool.WEMediaType.kUndefinedCode, Guid.NewGuid(), ParentGuid)
        {
        }

        public CatalogFolder(string Name, string Path, Guid CurrentGuid,Guid ParentGuid) : this(Name, Path, CatalogTool.WEMediaType.kUndefinedCode, CurrentGuid, ParentGuid)
        {
        }

        public CatalogFolder(string Name, string Path, CatalogTool.WEMediaType MediaType, Guid ParentGuid) : this(Name, Path, MediaType, Guid.NewGuid(), ParentGuid)
        {
        }

        public CatalogFolder(string Name, string Path, CatalogTool.WEMediaType MediaType, Guid CurrentGuid, Guid ParentGuid) : base(Name,Path)
        {
            IsEmpty = true;
            IsSelected = false;
            IsExpanded = false;
            Children = new CatalogFoldersCollection();
            this.MediaType = MediaType;
            this.ParentGuid = ParentGuid;
            this.CurrentGuid = CurrentGuid;
            // Any failure to localize the media type is swallowed, which leaves DisplayName to the
            // fallbacks below.
            try
            {
                if (MediaType != CatalogTool.WEMediaType.kUndefinedCode)
                {
                    DisplayName = AppMgr.GetLocalizedSubCategoryName(MediaType);
                }
            }
            catch
            {
            }
            // The getter already falls back to Name or FullPath, so this branch runs only when
            // both are empty.
            if (string.IsNullOrEmpty(DisplayName))
            {
                DisplayName = Name;
            }
        }
        #endregion

        public void FindMediaTypeFromName()
        {
            try
            {
                MediaType = CatalogTool.WEMediaType.kUndefinedCode;
                if (!String.IsNullOrEmpty(Name))
                {
                    // The name is prefixed with k and parsed case-insensitively, so a Name of
                    // "Abc" is looked up as kAbc. An unknown name throws inside the try, and
                    // MediaType stays kUndefinedCode.
                    MediaType = (CatalogTool.WEMediaType)Enum.Parse(typeof(CatalogTool.WEMediaType), String.Format("k{0}", Name), true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Retrieve the top root from a CatalogFolder.
        /// </summary>
        /// <param name="CollectionToSearch"></param>
        /// <param name="StartElem"></param>
        /// <returns>null if no top CatalogFolder has been found.</returns>
        public static CatalogFolder GetRoot(CatalogFoldersCollection CollectionToSearch, CatalogFolder StartElem)
        {
            CatalogFolder FatherElem = StartElem;

            // Follows ParentGuid links through the collection's Guid indexer until it reaches a
            // folder whose parent is Guid.Empty.
            while(!FatherElem.ParentGuid.Equals(Guid.Empty))
            {
                //Retrieve father Catalogfolder
                FatherElem = CollectionToSearch[FatherElem.ParentGuid];
                if(FatherElem == null)
                {
                    //if no father, set it to null and break the loop
                    break;
                }
            }

            //If everything work fine, FatherElem should not be null
            return FatherElem;
        }

        public List<string> GetImages()
        {
            List<String> Images = new List<string>();
            
            string FilterString = ExtensionTool.GetImageExtensionIn(false, false);
            // The filter is read as description and pattern-list pairs separated by |, with the
            // patterns at odd indices. Example: "Images (*.jpg;*.png)|*.jpg;*.png" loses its stars
            // and spaces and splits to "Images(.jpg;.png)" and ".jpg;.png". Index 1 then yields
            // .jpg and .png.
            string[] FilterString_A = FilterString.Replace("*", "").Replace(" ", "").Split('|');
            List<string> lstFilter = new List<string>();
            string[] ExtensionStringArray;

            for (int i = 1; i < FilterString_A.Length; i += 2)
            {
                ExtensionStringArray = FilterString_A[i].Split(';');

                foreach (string str in ExtensionStringArray)
                {
                    // Duplicates are skipped by comparing the lower-case form against the list.
                    if (!string.IsNullOrEmpty(str) && !lstFilter.Contains(str.ToLower()))
                    {
                        lstFilter.Add(str);
                    }
                }
            }

            // Null when FullPath is not an existing directory; it becomes a list again only if a
            // child adds results.
            Images = GetFiles(FullPath, lstFilter);

            foreach (CatalogFolder Child in Children)
            {
                // Only children without a media type are scanned. Typed children are marked
                // non-empty without looking at their files.
                if (Child.MediaType == CatalogTool.WEMediaType.kUndefinedCode)
                {

                    List<string> bob = Child.GetImages();
                    if (bob != null)
                    {
                        // The child's IsEmpty reflects whether its own scan found any image.
                        if (bob.Count > 0)
                        {
                            Child.IsEmpty = false;
                        }
                        else
                        {
                            Child.IsEmpty = true;
                        }

                        if (Images == null)
                        {
                            Images = new List<string>();
                        }

                        Images.AddRange(bob);
                    }
                }
                else
                {
                    Child.IsEmpty = false;
                }
            }

            // May be null when this folder's directory does not exist and no untyped child
            // returned a list.
            return Images;
        }

        private List<string> GetFiles(string Path, IEnumerable<string> SearchPatterns)
        {
            if(!Directory.Exists(Path))
            {
                return null;
            }
            // Matches each file's lower-cased extension, dot included, against the pattern list.
            return DirectoryEnumerateFiles(Path, "*", SearchOption.AllDirectories).Where(f => SearchPatterns.Contains(System.IO.Path.GetExtension(f).ToLower())).ToList();
        }

        private IEnumerable<string> DirectoryEnumerateFiles(string path, string searchPattern, SearchOption searchOpt)
        {
            try
            {
                //...+ add handling for top level directory-level files 
                var dirFiles = Enumerable.Empty<string>();
                // Recurses into each subdirectory first, so deeper files come before this
                // directory's own files; the search pattern is applied in every directory.
                if (searchOpt == SearchOption.AllDirectories)
                    dirFiles = Directory.EnumerateDirectories(path).SelectMany(x => DirectoryEnumerateFiles(x, searchPattern, searchOpt));

                return dirFiles.Concat(Directory.EnumerateFiles(path, searchPattern));
            }
            catch (UnauthorizedAccessException)
            {
                // An access failure caught here gives an empty sequence for this directory.
                return Enumerable.Empty<string>();
            }
        }

        #region ICloneable Members

        public override object Clone()
        {
            // Keeps this folder's Guids, so the copy links to the same parent, and deep clones the
            // children. View state flags and a custom DisplayName are not carried over; the
            // constructor resets them.
            return new CatalogFolder(Name, Path, MediaType, CurrentGuid, ParentGuid){Children = (CatalogFoldersCollection)this.Children.Clone()};
        }

        #endregion

        /// <summary>
        /// Retrieve the folder 
        /// Return string.Empty if the folder doesn't exist.
        /// </summary>
        /// <param name="ImageFile"></param>
        /// <returns></returns>
        public static string GetRealFolderPath(string ImageFile)
        {
            try
            {
                CatalogTool.WEMediaType cat = CatalogTool.WEMediaType.kUndefinedCode;
                CatalogTool.WEMediaType SubCat = CatalogTool.WEMediaType.kUndefinedCode;

                // Loads the whole image into memory (OnLoad) and reads the first frame's metadata.
                System.Windows.Media.Imaging.BitmapDecoder t = System.Windows.Media.Imaging.BitmapDecoder.Create(new Uri(ImageFile), System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                System.Windows.Media.Imaging.BitmapMetadata Metadata = (System.Windows.Media.Imaging.BitmapMetadata)t.Frames[0].Metadata;

                // The IPTC Category and Supplemental Category are read as integers and cast to
                // media types; a missing or non-numeric value leaves kUndefinedCode.
                object objSplit = Metadata.GetQuery("/app13/irb/8bimiptc/iptc/Category");
                int CatInt;

                if (objSplit != null && int.TryParse(objSplit.ToString(), out CatInt))
                {
                    cat = (CatalogTool.WEMediaType)CatInt;
                }

                object objSplitSupplemental = Metadata.GetQuery("/app13/irb/8bimiptc/iptc/Supplemental Category");
                int SubCatInt;

                if (objSplitSupplemental != null && int.TryParse(objSplitSupplemental.ToString(), out SubCatInt))
                {
                    SubCat = (CatalogTool.WEMediaType)SubCatInt;
                }

                CatalogFoldersCollection CatFoldersCollection = ConfigFileTools.GetCatalogFolders();

                // Takes the first top level folder whose media type equals the category. With no
                // category, that is the first untyped folder.
                foreach (CatalogFolder CatFolder in CatFoldersCollection)
                {
                    if (CatFolder.MediaType != cat)
                    {
                        continue;
                    }

                    // A sub category is looked up only among that folder's direct children.
                    // Without a match, the category folder's own FullPath is returned.
                    if (SubCat != CatalogTool.WEMediaType.kUndefinedCode)
                    {
                        foreach (CatalogFolder SubCatFolder in CatFolder.Children)
                        {
                            if (SubCatFolder.MediaType == SubCat)
                            {
                                return SubCatFolder.FullPath;
                            }
                        }
                    }

                    return CatFolder.FullPath;
                }
            }
            catch
            {
                
            }
            // Any failure, such as an unreadable file or missing metadata, falls through to
            // string.Empty.
            return string.Empty;
        }
    }
}
