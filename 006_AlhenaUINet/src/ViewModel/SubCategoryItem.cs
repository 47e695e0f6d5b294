using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.ViewModel.Items;
using Common.Wrapper;

namespace AlhenaUINet.ViewModel
{
    /// <summary>
    /// A sub-folder of the catalogue as the catalogue view picks it: its folder (BaseCatalog), its
    /// name and path, and whether the user added it (a folder outside the media library, which
    /// the user may remove again).
    /// </summary>
    public class SubCategoryItem
    {
        public CatalogFolder BaseCatalog { get; private set; }

        public string Name
        {
            get { return BaseCatalog.Name; }
        }

        public string FolderPath
        {
            get { return BaseCatalog.FullPath; }
        }

        public bool IsUserAdded
        {
            get
            {
                string MediaPath = AppMgr.Instance.GetMediaPath();
                if (string.IsNullOrEmpty(MediaPath) || string.IsNullOrEmpty(FolderPath))
                    return true;
                string Library = Path.GetFullPath(MediaPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return !Path.GetFullPath(FolderPath).StartsWith(Library, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The folder's sub-folders, as the catalogue lists them for VMCatalog.Select.
        /// </summary>
        public List<SubCategoryItem> Children
        {
            get { return BaseCatalog.Children.Select(Child => new SubCategoryItem(Child)).ToList(); }
        }

        public SubCategoryItem(CatalogFolder BaseCatalog)
        {
            this.BaseCatalog = BaseCatalog;
        }
    }
}
