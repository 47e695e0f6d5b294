namespace Renderer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The document's file: open, merge, save, save as, revert, close.
    /// </summary>
    public partial class Document
    {
        /// <summary>
        /// Opens the document of the file: its scene replaces the scene and is sent anew. False
        /// when the file is not a document.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Open(string FilePath)
        {
            bool Opened = XCScene.Open(FilePath);
            documentOpen = documentOpen || Opened;
            return Opened;
        }

        /// <summary>
        /// Adds the scene of another document's file to this one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Merge(string FilePath)
        {
            return XCScene.Merge(FilePath);
        }

        /// <summary>
        /// Saves the document into its file; false when it has none yet (SaveAs) or it can't be
        /// written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save()
        {
            return XCScene.Save();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveAs(string FilePath)
        {
            bool Saved = XCScene.SaveAs(FilePath);
            documentOpen = documentOpen || Saved;
            return Saved;
        }

        /// <summary>
        /// Opens the document's file again: the changes since it was saved are dropped.
        /// </summary>
        public void Revert()
        {
            if (XCScene.DocumentPath != null)
            {
                XCScene.Open(XCScene.DocumentPath);
            }
        }

        /// <summary>
        /// Tells how far the reading of a media file of the document is, in percent; an empty
        /// file name tells that none is read.
        /// </summary>
        public void UpdateProgressFileLoading(int inProgressValue, string inFileURL)
        {
            UpdateProgressFileLoadingHandler handler = this.UIUpdateProgressFileLoading;
            if (handler != null)
            {
                handler(inProgressValue, inFileURL);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Close()
        {
            XCScene.Close();
            documentOpen = false;
            return true;
        }
    }
}
