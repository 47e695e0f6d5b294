namespace Renderer
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.InteropServices;
    using WCTools;

    /// <summary>
    /// What the interface asks of the document: its state for the menus, the edit menu on the
    /// selection, the export of objects and the reference file, the relocation of missing media,
    /// the postcards, the media of the store and the view a batch task renders.
    /// </summary>
    public partial class Document
    {
        #region State

        /// <summary>
        /// Whether a rendering may be queued for the batch, which renders the saved document.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanRenderLater()
        {
            return XCScene.DocumentPath != null && !XCScene.IsModified();
        }

        /// <summary>
        /// Whether the document has changes to save.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveEnabled()
        {
            return XCScene.IsModified();
        }

        /// <summary>
        /// Whether objects are selected, that can be saved as an object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveAsObjEnabled()
        {
            return XCScene.HasSelectedObjects();
        }

        /// <summary>
        /// Whether the scene holds objects to export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ExportEnabled()
        {
            return XCScene.HasObjects();
        }

        #endregion

        #region Edit menu

        /// <summary>
        /// Cut, copy, paste or delete the selected objects.
        /// </summary>
        public void EditMenuItemAction(WEEditMenuItem Item)
        {
            XCScene.Edit(Item);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetEditMenuItemState(WEEditMenuItem Item)
        {
            return XCScene.EditState(Item);
        }

        #endregion

        #region Objects

        /// <summary>
        /// The names of the kinds of object (WEObjectType), in the current language.
        /// </summary>
        public void ConstructObjectTypeList(ref ArrayList ObjectTypeList)
        {
            ObjectTypeList = new ArrayList();
            foreach (WEObjectType Type in Enum.GetValues(typeof(WEObjectType)))
            {
                string Name = Type.ToString();
                Name = Name.StartsWith("k3D") ? Name.Substring(3) : Name;
                string StringID = "str_ObjectType_" + Name;
                string Text = Engine.Instance.GetPlatformString(StringID);
                ObjectTypeList.Add(Text == StringID ? Name : Text);
            }
        }

        /// <summary>
        /// The names of the light groups, and the index of the selected one (-1 when none is).
        /// </summary>
        public void GetLightGroup(ref ArrayList LightGroupList, ref int LightGroupIndex)
        {
            LightGroupList = XCScene.LightGroups(out LightGroupIndex);
        }

        /// <summary>
        /// Writes the selected objects (all of them when none is) as an object file; the light
        /// group is an index of GetLightGroup's list (-1: none). The progress of the conversion is
        /// told through UI...FileConversionInterface.
        /// </summary>
        public void ExportAsObject(string FilePath, WEObjectPlacement Placement, int LightGroupIndex, [MarshalAs(UnmanagedType.U1)] bool IsActor, [MarshalAs(UnmanagedType.U1)] bool IsDropCap)
        {
            XCScene.ExportAsObject(FilePath, Placement, LightGroupIndex, IsActor, IsDropCap);
        }

        internal void ProgressFileConversionInterface(double ProgressValue, string InformativeMessage)
        {
            ProgressFileConversionInterfaceHandler handler = this.UIProgressFileConversionInterface;
            if (handler != null)
            {
                handler(ProgressValue, InformativeMessage);
            }
        }

        /// <summary>
        /// The document takes the elements chosen from a reference document: with Identical they
        /// replace its own of each element that the reference holds, otherwise they are added. The
        /// reference is kept in the document's file. False, and nothing changed, when the file is
        /// no document.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool UseReferenceFile(string FilePath, [MarshalAs(UnmanagedType.U1)] bool Identical, [MarshalAs(UnmanagedType.U1)] bool UseLight, [MarshalAs(UnmanagedType.U1)] bool UseHeliodon, [MarshalAs(UnmanagedType.U1)] bool UseObject, [MarshalAs(UnmanagedType.U1)] bool UsePerspective, [MarshalAs(UnmanagedType.U1)] bool UseParallel, [MarshalAs(UnmanagedType.U1)] bool UsePanorama, [MarshalAs(UnmanagedType.U1)] bool UseVR, [MarshalAs(UnmanagedType.U1)] bool UseAnimation)
        {
            return XCScene.UseReference(FilePath, new[] { Identical, UseLight, UseHeliodon, UseObject, UsePerspective, UseParallel, UsePanorama, UseVR, UseAnimation });
        }

        /// <summary>
        /// The current view as a batch task names it (Melravan.Alhena.XCAutoViewData): its kind, its
        /// name and the document's file. It stays valid until the next call.
        /// </summary>
        public unsafe IntPtr GetAutoViewData()
        {
            return (IntPtr)XCScene.GetAutoViewData();
        }

        #endregion

        #region Relocation

        /// <summary>
        /// Sends the media that the document uses and that are missing (OnRefreshRelocation); they
        /// may be dropped.
        /// </summary>
        public void RefreshRelocation()
        {
            ArrayList Items = new ArrayList();
            foreach (string Media in XCScene.MissingMedia())
            {
                Items.Add(new RelocalisableItem { Index = Items.Count, Name = Media });
            }
            OnRefreshRelocationHandler handler = this.OnRefreshRelocation;
            if (handler != null)
            {
                handler(Items, true);
            }
        }

        /// <summary>
        /// The missing media of the list are dropped: their objects leave the scene.
        /// </summary>
        public void RelocalisationDelete(ArrayList RelocalisationList)
        {
            foreach (RelocalisableItem Item in RelocalisationList)
            {
                XCScene.Relocate(Item.Name, null);
            }
            RefreshRelocation();
        }

        /// <summary>
        /// The missing media of the list are looked for, by their file name, in the folder and its
        /// subfolders; those found are used from there.
        /// </summary>
        public void RelocalisationFolder(string FolderPath, ArrayList RelocalisationList)
        {
            foreach (RelocalisableItem Item in RelocalisationList)
            {
                string Found = Helpers.GetFileList(FolderPath, Path.GetFileName(Item.Name)).Find(File.Exists);
                if (Found != null)
                {
                    XCScene.Relocate(Item.Name, Found);
                }
            }
            RefreshRelocation();
        }

        public void RelocalisationReplace(string FilePath, RelocalisableItem Item)
        {
            XCScene.Relocate(Item.Name, FilePath);
            RefreshRelocation();
        }

        /// <summary>
        /// The document goes on with the media still missing: they stay as they are.
        /// </summary>
        public void RelocalisationContinue()
        {
        }

        #endregion

        #region Postcards

        /// <summary>
        /// Writes a postcard of the scene's materials: an image with a stripe per material,
        /// followed by the materials (kind, name, settings).
        /// </summary>
        public void CreatePostcard(string FilePath)
        {
            XCScene.CreatePostcard(FilePath);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsPostcard(string FilePath)
        {
            return XCScene.IsPostcard(FilePath);
        }

        public string GetNewPostcardName()
        {
            return XCScene.NewPostcardName();
        }

        /// <summary>
        /// The materials of the scene that the postcard holds (same name and kind) take its
        /// settings.
        /// </summary>
        public void ApplyPostcardProperties(string FilePath)
        {
            XCScene.ApplyPostcard(FilePath);
        }

        #endregion

        #region Media of the store

        /// <summary>
        /// Whether the file is the image of a media of the store (a JPEG image).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMaio(string FilePath)
        {
            return WCTools.Convert.GetPreviewImage(FilePath).Length > 0;
        }

        /// <summary>
        /// The file of the media library with the same name as this media's image; empty when the
        /// library has none.
        /// </summary>
        public string GetExistingMediaFilePath(string FilePath)
        {
            string Folder = Helpers.GetMediaFolder();
            if (!Directory.Exists(Folder)) { return string.Empty; }
            return Helpers.GetFileList(Folder, Path.GetFileName(FilePath)).Find(File.Exists) ?? string.Empty;
        }

        #endregion
    }
}
