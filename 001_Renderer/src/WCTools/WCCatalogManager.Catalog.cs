namespace WCTools
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The catalogue of the document as the engine keeps it: the media used (all of them, the
    /// recent ones first, the objects and the shaders), the user's selection of media, and the
    /// spread picking mode, in which a picked media is spread from that selection. Each change is
    /// told through the matching UIUpdate... event.
    /// </summary>
    public partial class WCCatalogManager
    {
        /// <summary>
        /// How many media the recent list keeps.
        /// </summary>
        private const int RecentCount = 20;

        private static readonly string[] ObjectExtensions = { ".atlo", ".aof", ".bb" };
        private static readonly string[] ShaderExtensions = { ".atls", ".xsh" };
        private static readonly string[] OtherExtensions = { ".atlp", ".jpg" };

        private bool mSpreadPickingMode;
        private readonly List<string> mSelectionItems = new List<string>();
        private readonly List<string> mRecentItems = new List<string>();
        private readonly List<string> mAllUsedItems = new List<string>();
        private readonly List<string> mObjectsInProject = new List<string>();
        private readonly List<string> mShadersInProject = new List<string>();

        public event UpdateSpreadPickingModeHandler UIUpdateSpreadPickingMode;

        public delegate void UpdateSpreadPickingModeHandler();

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetSpreadPickingMode()
        {
            return mSpreadPickingMode;
        }

        public void SetSpreadPickingMode([MarshalAs(UnmanagedType.U1)] bool SpreadPickingMode)
        {
            if (mSpreadPickingMode == SpreadPickingMode) { return; }
            mSpreadPickingMode = SpreadPickingMode;
            UpdateSpreadPickingModeHandler handler = this.UIUpdateSpreadPickingMode;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Adds the media (their paths, as the items give them) that the selection doesn't hold yet.
        /// </summary>
        public void AddToSelectionItems(ArrayList Items)
        {
            foreach (object Item in Items)
            {
                string Path = Item.ToString();
                if (!mSelectionItems.Contains(Path)) { mSelectionItems.Add(Path); }
            }
            UpdateSelectionItems();
        }

        /// <summary>
        /// The selection becomes the given media.
        /// </summary>
        public void NewSelectionItems(ArrayList Items)
        {
            mSelectionItems.Clear();
            AddToSelectionItems(Items);
        }

        public void DeleteFromSelectionItems(ArrayList Items)
        {
            foreach (object Item in Items)
            {
                mSelectionItems.Remove(Item.ToString());
            }
            UpdateSelectionItems();
        }

        public List<string> GetSelectionItems()
        {
            return new List<string>(mSelectionItems);
        }

        public List<string> GetRecentItems()
        {
            return new List<string>(mRecentItems);
        }

        public List<string> GetAllUsedItems()
        {
            return new List<string>(mAllUsedItems);
        }

        public List<string> GetObjectsInProject()
        {
            return new List<string>(mObjectsInProject);
        }

        public List<string> GetShadersInProject()
        {
            return new List<string>(mShadersInProject);
        }

        /// <summary>
        /// Whether the engine can use the media file: an object, a billboard, a shader, a picture
        /// or an image, by its extension.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMediaCompatible(string FilePath)
        {
            string Extension = Path.GetExtension(FilePath ?? string.Empty);
            return Is(Extension, ObjectExtensions) || Is(Extension, ShaderExtensions) || Is(Extension, OtherExtensions);
        }

        /// <summary>
        /// The engine was given a media (downloaded, used): it becomes the first of the recent
        /// media.
        /// </summary>
        public void AddRecentItem(string FilePath)
        {
            mRecentItems.Remove(FilePath);
            mRecentItems.Insert(0, FilePath);
            if (mRecentItems.Count > RecentCount) { mRecentItems.RemoveAt(RecentCount); }
            UpdateRecentItems();
        }

        /// <summary>
        /// The media given (their paths, as the items give them) become the first of the recent
        /// media, the last one first.
        /// </summary>
        public void AddRecentItems(ArrayList Items)
        {
            foreach (object Item in Items)
            {
                AddRecentItem(Item.ToString());
            }
        }

        /// <summary>
        /// The engine used a media in the document (dropped on the scene, a list or a view): it is
        /// a recent media, one of the media used and of the objects or the shaders of the project.
        /// </summary>
        public void AddUsedItem(string FilePath)
        {
            AddRecentItem(FilePath);
            if (mAllUsedItems.Contains(FilePath)) { return; }
            mAllUsedItems.Add(FilePath);
            UpdateAllUsedItems();
            string Extension = Path.GetExtension(FilePath);
            if (Is(Extension, ObjectExtensions))
            {
                mObjectsInProject.Add(FilePath);
                UpdateObjectsInProject();
            }
            else if (Is(Extension, ShaderExtensions))
            {
                mShadersInProject.Add(FilePath);
                UpdateShadersInProject();
            }
        }

        private static bool Is(string Extension, string[] Extensions)
        {
            return Array.Exists(Extensions, Known => string.Equals(Known, Extension, StringComparison.OrdinalIgnoreCase));
        }
    }
}
