// Stands in for what the render engine's document does besides its lists and dialogs: its file and
// name, the views' stored positions, the media dropped on it (objects, shaders, images) and the
// materials given to its objects, the edit menu on the selected objects, the export of objects,
// the relocation of missing media, the postcards (the materials of a scene kept in an image), the
// view a batch task renders, and the settings of the final renderings. Its file is in SceneFile.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// The document's file (SceneFile.cs): none until it is opened or saved.
		/// </summary>
		public static string DocumentPath;

		public static string DocumentName
		{
			get { return DocumentPath == null ? "Untitled" : Path.GetFileNameWithoutExtension(DocumentPath); }
		}

		/// <summary>
		/// The folder of the last final rendering.
		/// </summary>
		public static string LastRenderFolder;

		/// <summary>
		/// The kind of the view shown last (a view or a panorama): what a final rendering makes.
		/// </summary>
		public static WEInspectorKind CurrentKind = WEInspectorKind.kWEInspectorPerspective;

		/// <summary>
		/// The dialogs of the items that a dropped media makes: a standard object, a billboard, a
		/// material.
		/// </summary>
		public static SceneDialog ObjectKind;
		public static SceneDialog BillboardKind;
		public static SceneDialog MaterialKind;

		/// <summary>
		/// The material that the preview highlights, and the object (0: none).
		/// </summary>
		public static ulong HilitedMaterial;
		public static ulong HilitedObject;

		/// <summary>
		/// The objects cut or copied.
		/// </summary>
		private static readonly List<SceneItem> Clipboard = new List<SceneItem>();

		/// <summary>
		/// The reference document and what the document takes from it (Document.UseReferenceFile;
		/// SceneReference.cs), kept in the document's file.
		/// </summary>
		public static string ReferenceFile;
		public static bool[] ReferenceOptions;

		/// <summary>
		/// The insertion's calculation: whether it runs, and how many passes it had.
		/// </summary>
		public static bool InsertionRunning;
		public static int InsertionPasses;

		/// <summary>
		/// The dialog's data goes back to what it was when it opened, applied.
		/// </summary>
		public static void ResetDialog(XCDialog* Dialog)
		{
			SceneDialog Entry = Find(Dialog);
			if (Entry == null || Entry.Opened == null) { return; }
			Marshal.Copy(Entry.Opened, 0, (IntPtr)Dialog->Data, Entry.Opened.Length);
			Dialog->Notify();
		}

		private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".tif", ".tiff", ".tga", ".psd", ".hdr", ".epx" };

		/// <summary>
		/// The extensions (lower case, without the dot) of a dialog filter "label|*.a;*.b|...".
		/// </summary>
		public static string[] Extensions(string Filter)
		{
			List<string> Result = new List<string>();
			string[] Parts = Filter.Split('|');
			for (int i = 1; i < Parts.Length; i += 2)
			{
				foreach (string Pattern in Parts[i].Split(';'))
				{
					Result.Add(Pattern.Trim().TrimStart('*', '.').ToLowerInvariant());
				}
			}
			return Result.ToArray();
		}

		// The views

		/// <summary>
		/// Stores the current view as it is now.
		/// </summary>
		public static void StoreView()
		{
			if (CurrentView != null) { CurrentView.Stored = CurrentView.Values; }
		}

		/// <summary>
		/// The current view goes back to where it was stored: a step of the history.
		/// </summary>
		public static void RestoreView()
		{
			SceneItem View = CurrentView;
			if (View == null || View.Stored == null || View.Dialog.Shown != View) { return; }
			XCDialog* Dialog = View.Dialog.Dialog;
			Marshal.Copy(View.Stored, 0, (IntPtr)Dialog->Data, View.Stored.Length);
			((XCViewDataBase*)Dialog->Data)->mUndoable = true;
			Dialog->ValidateChange((int)ViewDataBase.WEViewAction.kChangeAll);
		}

		// Media

		/// <summary>
		/// A media file given to the scene: an object or a billboard joins the layer (0: the selected
		/// layer, else the first), a shader makes a material, an image becomes the current view's
		/// background. The catalogue counts it as used. Returns whether the scene took it.
		/// </summary>
		public static bool DropMedia(string FilePath, ulong Layer)
		{
			string Extension = (Path.GetExtension(FilePath) ?? string.Empty).ToLowerInvariant();
			bool Taken;
			if (Extension == ".atlo" || Extension == ".aof")
			{
				Taken = AddObject(ObjectKind, FilePath, Layer);
			}
			else if (Extension == ".bb")
			{
				Taken = AddObject(BillboardKind, FilePath, Layer);
			}
			else if (Extension == ".atls" || Extension == ".xsh")
			{
				Taken = AddMaterial(FilePath);
			}
			else if (Array.IndexOf(ImageExtensions, Extension) >= 0)
			{
				Taken = SetBackground(FilePath);
			}
			else
			{
				Taken = false;
			}
			if (Taken) { Engine.Instance.WDocument.WCatalogManager.AddUsedItem(FilePath); }
			return Taken;
		}

		/// <summary>
		/// A new item of the dialog's kind, holding what it holds now, renamed (or, without Rename,
		/// named so).
		/// </summary>
		public static SceneItem NewItem(SceneDialog Kind, SceneList List, string Name, int Type, ulong Parent, bool Rename = true)
		{
			SceneItem Item = new SceneItem { ID = NewID(), ParentID = Parent, Name = Rename ? List.NewName(Name) : Name, Type = Type, Dialog = Kind, Values = Kind.Read() };
			if (Kind.SetName != null)
			{
				fixed (byte* Data = Item.Values) { Kind.SetName(Data, Item.Name); }
			}
			return Item;
		}

		private static bool AddObject(SceneDialog Kind, string FilePath, ulong Layer)
		{
			int LayerType = (int)LayerData.WEListItemType.eLayer;
			SceneItem Parent = Objects.Find(Layer);
			if (Parent != null && Parent.Type != LayerType) { Parent = Objects.Find(Parent.ParentID); }
			if (Parent == null)
			{
				Parent = Objects.Selection().Find(Item => Item.Type == LayerType) ?? Objects.Items.Find(Item => Item.Type == LayerType);
			}
			if (Parent == null || Kind == null) { return false; }
			SceneItem Item = NewItem(Kind, Objects, Path.GetFileNameWithoutExtension(FilePath), (int)LayerData.WEListItemType.eObject, Parent.ID);
			Item.Media = FilePath;
			Objects.Add(Item);
			Reselect(Objects, new List<SceneItem> { Item });
			XCNavigation.SendFrame();
			return true;
		}

		private static bool AddMaterial(string FilePath)
		{
			if (MaterialKind == null) { return false; }
			SceneItem Item = NewItem(MaterialKind, Shaders, Path.GetFileNameWithoutExtension(FilePath), (int)ShaderData.WEListItemType.eInstance, 0);
			Item.Media = FilePath;
			Shaders.Add(Item);
			Reselect(Shaders, new List<SceneItem> { Item });
			return true;
		}

		private static bool SetBackground(string FilePath)
		{
			SceneItem View = CurrentView;
			if (View == null || View.Dialog.Shown != View) { return false; }
			XCDialog* Dialog = View.Dialog.Dialog;
			XCViewDataBase* Data = (XCViewDataBase*)Dialog->Data;
			Data->mBackgroundUrl.Set(FilePath);
			Data->mBackgroundType = ViewDataBase.WEBackgroundType.kBackgroundType2DImage;
			Data->mUndoable = true;
			Dialog->ValidateChange((int)ViewDataBase.WEViewAction.kChangeAll);
			return true;
		}

		/// <summary>
		/// A shader file dropped on a material: the material is now made from it.
		/// </summary>
		public static void DropOnMaterial(string FilePath, ulong ID)
		{
			SceneItem Material = Shaders.Find(ID);
			string Extension = (Path.GetExtension(FilePath) ?? string.Empty).ToLowerInvariant();
			if (Material == null || Material.Values == null || (Extension != ".atls" && Extension != ".xsh")) { return; }
			Material.Media = FilePath;
			Shaders.Refresh(Material);
			Engine.Instance.WDocument.WCatalogManager.AddUsedItem(FilePath);
		}

		/// <summary>
		/// The selected objects take the material; the materials they leave and take are told again
		/// (whether they can be removed).
		/// </summary>
		public static void GiveMaterial(ulong ID)
		{
			SceneItem Material = Shaders.Find(ID);
			if (Material == null) { return; }
			List<ulong> Left = new List<ulong>();
			foreach (SceneItem Item in Objects.Selection())
			{
				if (Item.Type != (int)LayerData.WEListItemType.eObject) { continue; }
				if (Item.MaterialID != 0) { Left.Add(Item.MaterialID); }
				Item.MaterialID = ID;
			}
			foreach (ulong Other in Left)
			{
				SceneItem Before = Shaders.Find(Other);
				if (Before != null && Before != Material) { Shaders.Refresh(Before); }
			}
			Shaders.Refresh(Material);
		}

		public static bool IsMaterialUsed(SceneItem Material)
		{
			return Objects.Items.Exists(Item => Item.MaterialID == Material.ID);
		}

		/// <summary>
		/// Moves (or copies) the selected materials to Index among the materials (-1: the end).
		/// </summary>
		public static void MoveMaterials(int Index, bool Copy)
		{
			List<SceneItem> Moved = new List<SceneItem>();
			foreach (SceneItem Item in Shaders.Selection())
			{
				Moved.Add(Copy ? Shaders.Copy(Item, Item.ParentID, true) : Item);
			}
			if (Moved.Count == 0) { return; }
			Shaders.Items.RemoveAll(Moved.Contains);
			int At = Index < 0 || Index > Shaders.Items.Count ? Shaders.Items.Count : Index;
			Shaders.Items.InsertRange(At, Moved);
			Reselect(Shaders, Moved);
		}

		// The edit menu, on the selected objects

		private static List<SceneItem> SelectedObjects()
		{
			return Objects.Selection().FindAll(Item => Item.Type == (int)LayerData.WEListItemType.eObject);
		}

		public static bool EditState(Document.WEEditMenuItem Item)
		{
			if (Item == Document.WEEditMenuItem.eEditPaste)
			{
				return Clipboard.Count > 0 && Objects.Items.Exists(Layer => Layer.Type == (int)LayerData.WEListItemType.eLayer);
			}
			return SelectedObjects().Count > 0;
		}

		public static void Edit(Document.WEEditMenuItem Item)
		{
			if (!EditState(Item)) { return; }
			switch (Item)
			{
				case Document.WEEditMenuItem.eEditCut:
				case Document.WEEditMenuItem.eEditCopy:
					Clipboard.Clear();
					foreach (SceneItem Object in SelectedObjects())
					{
						Clipboard.Add(new SceneItem { Name = Object.Name, ParentID = Object.ParentID, Type = Object.Type, Dialog = Object.Dialog, Values = Object.Values, Media = Object.Media, MaterialID = Object.MaterialID });
					}
					if (Item == Document.WEEditMenuItem.eEditCut) { Delete(EList.eObjects, (int)LayerData.WEListItemType.eObject); }
					break;
				case Document.WEEditMenuItem.eEditPaste:
					SceneItem Selected = Objects.Selection().Find(Layer => Layer.Type == (int)LayerData.WEListItemType.eLayer);
					List<SceneItem> Pasted = new List<SceneItem>();
					foreach (SceneItem Object in Clipboard)
					{
						SceneItem Layer = Selected ?? Objects.Find(Object.ParentID) ?? Objects.Items.Find(Other => Other.Type == (int)LayerData.WEListItemType.eLayer);
						SceneItem Copy = new SceneItem { ID = NewID(), ParentID = Layer.ID, Name = Objects.NewName(Object.Name), Type = Object.Type, Dialog = Object.Dialog, Values = (byte[])Object.Values.Clone(), Media = Object.Media, MaterialID = Object.MaterialID };
						if (Copy.Dialog.SetName != null)
						{
							fixed (byte* Data = Copy.Values) { Copy.Dialog.SetName(Data, Copy.Name); }
						}
						Pasted.Add(Objects.Add(Copy));
					}
					Reselect(Objects, Pasted);
					break;
				case Document.WEEditMenuItem.eEditDelete:
					Delete(EList.eObjects, (int)LayerData.WEListItemType.eObject);
					break;
			}
		}

		// The document

		public static bool HasObjects()
		{
			return Objects.Items.Exists(Item => Item.Type == (int)LayerData.WEListItemType.eObject);
		}

		public static bool HasSelectedObjects()
		{
			return SelectedObjects().Count > 0;
		}

		/// <summary>
		/// The names of the light groups, and the index of the selected one (or of the selected
		/// light's; -1 when none is).
		/// </summary>
		public static ArrayList LightGroups(out int Selected)
		{
			List<SceneItem> Groups = Lights.Items.FindAll(Item => Item.Type == (int)LightData.WEListItemType.eLightGroup);
			ArrayList Names = new ArrayList();
			Selected = -1;
			for (int i = 0; i < Groups.Count; i++)
			{
				Names.Add(Groups[i].Name);
				bool Chosen = Groups[i].IsSelected || Lights.Children(Groups[i].ID).Exists(Light => Light.IsSelected);
				if (Chosen && Selected < 0) { Selected = i; }
			}
			return Names;
		}

		/// <summary>
		/// Writes the selected objects (all of them when none is) as an object file: each with its
		/// name, its media and its material, and the placement, light group and kind chosen. Tells
		/// the progress of the conversion as it goes.
		/// </summary>
		public static void ExportAsObject(string FilePath, Document.WEObjectPlacement Placement, int LightGroup, bool Actor, bool DropCap)
		{
			List<SceneItem> Exported = SelectedObjects();
			if (Exported.Count == 0) { Exported = Objects.Items.FindAll(Item => Item.Type == (int)LayerData.WEListItemType.eObject); }
			Document Document = Engine.Instance.WDocument;
			Document.InitialiseFileConversionInterface();
			XmlDocument File = new XmlDocument();
			XmlElement Root = File.CreateElement("Object");
			Root.SetAttribute("Placement", Placement.ToString());
			int Unused;
			ArrayList Groups = LightGroups(out Unused);
			Root.SetAttribute("LightGroup", LightGroup >= 0 && LightGroup < Groups.Count ? (string)Groups[LightGroup] : string.Empty);
			Root.SetAttribute("Actor", Actor ? "true" : "false");
			Root.SetAttribute("DropCap", DropCap ? "true" : "false");
			File.AppendChild(Root);
			for (int i = 0; i < Exported.Count; i++)
			{
				XmlElement Part = File.CreateElement("Part");
				Part.SetAttribute("Name", Exported[i].Name);
				Part.SetAttribute("Media", Exported[i].Media ?? string.Empty);
				SceneItem Material = Shaders.Find(Exported[i].MaterialID);
				Part.SetAttribute("Material", Material != null ? Material.Name : string.Empty);
				Root.AppendChild(Part);
				Document.ProgressFileConversionInterface((i + 1) * 100.0 / Exported.Count, Exported[i].Name);
			}
			File.Save(FilePath);
			Document.TerminateFileConversionInterface();
		}

		// Relocation of the media that the document uses and that are missing

		public static List<string> MissingMedia()
		{
			List<string> Missing = new List<string>();
			foreach (SceneList List in new SceneList[] { Objects, Shaders })
			{
				foreach (SceneItem Item in List.Items)
				{
					if (!string.IsNullOrEmpty(Item.Media) && !File.Exists(Item.Media) && !Missing.Contains(Item.Media))
					{
						Missing.Add(Item.Media);
					}
				}
			}
			return Missing;
		}

		/// <summary>
		/// The media Before is now After (null: it is dropped: its objects are removed, its
		/// materials keep their settings).
		/// </summary>
		public static void Relocate(string Before, string After)
		{
			List<SceneItem> Gone = Objects.Items.FindAll(Item => Item.Media == Before);
			foreach (SceneItem Item in Objects.Items.FindAll(Other => Other.Media == Before))
			{
				if (After == null) { Objects.Remove(Item); } else { Item.Media = After; }
			}
			foreach (SceneItem Item in Shaders.Items.FindAll(Other => Other.Media == Before))
			{
				Item.Media = After;
				Shaders.Refresh(Item);
			}
			if (Gone.Count > 0) { Objects.Send(); }
		}

		// Postcards: an image holding the scene's materials, one stripe each, followed by a block
		// that lists them (kind, name and settings).

		private const string PostcardMark = "XCPOSTCARD";
		private const int PostcardSize = 256;

		private sealed class PostcardMaterial
		{
			public string Title;
			public string Name;
			public byte[] Values;
		}

		public static void CreatePostcard(string FilePath)
		{
			List<SceneItem> Materials = Shaders.Items.FindAll(Item => Item.Values != null);
			using (MemoryStream Stream = new MemoryStream())
			{
				using (Bitmap Image = new Bitmap(PostcardSize, PostcardSize))
				{
					using (Graphics Drawing = Graphics.FromImage(Image))
					{
						Drawing.Clear(Color.White);
						for (int i = 0; i < Materials.Count; i++)
						{
							int Shade = 255 * (i + 1) / (Materials.Count + 1);
							using (Brush Stripe = new SolidBrush(Color.FromArgb(Shade, Shade, Shade)))
							{
								Drawing.FillRectangle(Stripe, i * PostcardSize / Materials.Count, 0, PostcardSize / Materials.Count + 1, PostcardSize);
							}
						}
					}
					Image.Save(Stream, ImageFormat.Jpeg);
				}
				StringBuilder Block = new StringBuilder(PostcardMark).Append('\n');
				foreach (SceneItem Material in Materials)
				{
					Block.Append(Material.Dialog.Title).Append('\t').Append(Material.Name).Append('\t').Append(System.Convert.ToBase64String(Material.Values)).Append('\n');
				}
				byte[] Text = Encoding.UTF8.GetBytes(Block.ToString());
				Stream.Write(Text, 0, Text.Length);
				File.WriteAllBytes(FilePath, Stream.ToArray());
			}
		}

		private static List<PostcardMaterial> ReadPostcard(string FilePath)
		{
			byte[] Content;
			try
			{
				Content = File.ReadAllBytes(FilePath);
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException)
			{
				return null;
			}
			byte[] Image = WCTools.Convert.GetPreviewImage(FilePath);
			if (Image.Length == 0) { return null; }
			int Start = IndexOf(Content, Encoding.ASCII.GetBytes(PostcardMark + "\n"));
			if (Start < 0) { return null; }
			List<PostcardMaterial> Materials = new List<PostcardMaterial>();
			string Block = Encoding.UTF8.GetString(Content, Start, Content.Length - Start);
			foreach (string Line in Block.Split('\n'))
			{
				string[] Fields = Line.Split('\t');
				if (Fields.Length != 3) { continue; }
				Materials.Add(new PostcardMaterial { Title = Fields[0], Name = Fields[1], Values = System.Convert.FromBase64String(Fields[2]) });
			}
			return Materials;
		}

		private static int IndexOf(byte[] Content, byte[] Mark)
		{
			for (int i = 0; i + Mark.Length <= Content.Length; i++)
			{
				int j = 0;
				while (j < Mark.Length && Content[i + j] == Mark[j]) { j++; }
				if (j == Mark.Length) { return i; }
			}
			return -1;
		}

		public static bool IsPostcard(string FilePath)
		{
			return ReadPostcard(FilePath) != null;
		}

		/// <summary>
		/// The first "Postcard N" that the postcards folder doesn't hold yet.
		/// </summary>
		public static string NewPostcardName()
		{
			string Folder = WCTools.Helpers.GetPostcardFolder();
			for (int Number = 1; ; Number++)
			{
				string Name = "Postcard " + Number;
				if (!File.Exists(Path.Combine(Folder, Name + ".jpg"))) { return Name; }
			}
		}

		/// <summary>
		/// Each material of the scene named and made as one of the postcard takes its settings: a
		/// step of the history each.
		/// </summary>
		public static void ApplyPostcard(string FilePath)
		{
			List<PostcardMaterial> Materials = ReadPostcard(FilePath);
			if (Materials == null) { return; }
			foreach (PostcardMaterial Material in Materials)
			{
				SceneItem Item = Shaders.Items.Find(Other => Other.Name == Material.Name && Other.Dialog != null && Other.Dialog.Title == Material.Title);
				if (Item != null) { TakeMaterial(Item, Material); }
			}
		}

		/// <summary>
		/// The material of the stripe at (X, Y) of the postcard: the material ID takes its settings
		/// (and its kind); with no ID, it joins the scene and the selected objects take it.
		/// </summary>
		public static void DropFromPostcard(string FilePath, double X, double Y, ulong ID)
		{
			List<PostcardMaterial> Materials = ReadPostcard(FilePath);
			if (Materials == null || Materials.Count == 0) { return; }
			int Index = Math.Max(0, Math.Min(Materials.Count - 1, (int)(X * Materials.Count / PostcardSize)));
			PostcardMaterial Material = Materials[Index];
			SceneDialog Kind = KindOf(Material.Title);
			if (Kind == null || Kind.Dialog->DataSize != Material.Values.Length) { return; }
			SceneItem Target = Shaders.Find(ID);
			if (Target == null)
			{
				Target = new SceneItem { ID = NewID(), Name = Shaders.NewName(Material.Name), Type = (int)ShaderData.WEListItemType.eInstance, Dialog = Kind, Values = Material.Values };
				Shaders.Add(Target);
				Reselect(Shaders, new List<SceneItem> { Target });
				GiveMaterial(Target.ID);
				return;
			}
			TakeMaterial(Target, Material);
		}

		private static SceneDialog KindOf(string Title)
		{
			foreach (SceneDialog Entry in Dialogs.Values)
			{
				if (Entry.Title == Title && Entry.Inspector == WEInspectorKind.kWEInspectorShader) { return Entry; }
			}
			return null;
		}

		/// <summary>
		/// The material takes the settings (keeping its name): a step of the history.
		/// </summary>
		private static void TakeMaterial(SceneItem Item, PostcardMaterial Material)
		{
			SceneDialog Kind = KindOf(Material.Title);
			if (Kind == null || Kind.Dialog->DataSize != Material.Values.Length) { return; }
			byte[] Values = (byte[])Material.Values.Clone();
			if (Kind.SetName != null)
			{
				fixed (byte* Data = Values) { Kind.SetName(Data, Item.Name); }
			}
			Record(new SceneStep { Item = Item, Before = Item.Values, After = Values, NameBefore = Item.Name, NameAfter = Item.Name });
			Item.Dialog = Kind;
			Item.Values = Values;
			if (Kind.Shown == Item || Item.IsSelected) { Show(Item); }
			Shaders.Refresh(Item);
		}

		// The view that a batch task renders

		private static Melravan.Alhena.XCAutoViewData* AutoView;

		/// <summary>
		/// The kind of view, as a batch task names it, that the inspector of the given kind shows.
		/// </summary>
		public static Document.WETypeView ViewType(WEInspectorKind Kind)
		{
			switch (Kind)
			{
				case WEInspectorKind.kWEInspectorPerspective: return Document.WETypeView.ePerspective;
				case WEInspectorKind.kWEInspectorOrtho: return Document.WETypeView.eParallel;
				case WEInspectorKind.kWEInspectorAnimation: return Document.WETypeView.eAnimation;
				case WEInspectorKind.kWEInspectorObjectVR: return Document.WETypeView.eViewObject;
				case WEInspectorKind.kWEInspectorPanorama: return Document.WETypeView.ePanoramaV2;
				default: return Document.WETypeView.eNoView;
			}
		}

		/// <summary>
		/// The current view as a batch task names it: its kind, its name, the document's file and the
		/// size of the rendering. The
		/// data stays until the next call.
		/// </summary>
		public static Melravan.Alhena.XCAutoViewData* GetAutoViewData()
		{
			if (AutoView == null)
			{
				AutoView = (Melravan.Alhena.XCAutoViewData*)Marshal.AllocHGlobal(sizeof(Melravan.Alhena.XCAutoViewData));
				*AutoView = new Melravan.Alhena.XCAutoViewData();
			}
			Marshal.FreeHGlobal(AutoView->mViewName);
			Marshal.FreeHGlobal(AutoView->mDocumentPath);
			AutoView->mType = (int)ViewType(CurrentKind);
			AutoView->mViewName = Marshal.StringToHGlobalUni(CurrentView != null ? CurrentView.Name : string.Empty);
			AutoView->mDocumentPath = Marshal.StringToHGlobalUni(DocumentPath ?? string.Empty);
			XCRenderParameter* Render = (XCRenderParameter*)Engine.Instance.WSubInspector.RenderParamContainer.Inspector->Base.Data;
			AutoView->mWidth = Render->mWidth;
			AutoView->mHeight = Render->mHeight;
			return AutoView;
		}
	}
}

namespace Melravan.Alhena
{
	/// <summary>
	/// A view of a document, as a batch task names it: the same layout as the batch renderer's.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCAutoViewData
	{
		public int mType;
		public System.IntPtr mViewName;
		public System.IntPtr mDocumentPath;
		public int mWidth;
		public int mHeight;
	}
}
