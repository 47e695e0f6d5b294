// Stands in for the render engine's document file: the scene written as XML (each list with its
// order and filter, each item with its data and, for a view, its kind as the batch names it, the
// settings of the document's dialogs, the current view and the reference document), read back to
// open or revert a document, or added to the scene to merge another one. Opening a document whose
// media are missing asks for their relocation (Document.ShowRelocation). An object file is opened
// and merged by SceneObjectFile.cs. The file is the stand-in's own: the engine's documents of the
// product are not read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// The undo manager's count when the document was last opened or saved.
		/// </summary>
		private static int SavedUndoCount;

		public static bool DocumentOpen;

		// Writing

		public static bool SaveAs(string FilePath)
		{
			XmlDocument File = new XmlDocument();
			XmlElement Root = File.CreateElement("Document");
			File.AppendChild(Root);
			foreach (EList Kind in Enum.GetValues(typeof(EList)))
			{
				SceneList List = XCScene.List(Kind);
				XmlElement Element = File.CreateElement("List");
				Element.SetAttribute("Kind", Kind.ToString());
				Element.SetAttribute("Order", List.Order.ToString());
				Element.SetAttribute("Text", List.Text);
				Element.SetAttribute("Filter", List.Filter ? "true" : "false");
				foreach (SceneItem Item in List.Items)
				{
					XmlElement Node = Write(File, "Item", Item);
					Node.SetAttribute("ID", Item.ID.ToString());
					Node.SetAttribute("ParentID", Item.ParentID.ToString());
					Node.SetAttribute("Name", Item.Name);
					Node.SetAttribute("Type", Item.Type.ToString());
					Node.SetAttribute("Expanded", Item.IsExpanded ? "true" : "false");
					Node.SetAttribute("Selected", Item.IsSelected ? "true" : "false");
					Node.SetAttribute("Media", Item.Media ?? string.Empty);
					Node.SetAttribute("Material", Item.MaterialID.ToString());
					Node.SetAttribute("Link", Item.Link != null ? Item.Link.ID.ToString() : "0");
					Node.SetAttribute("Shown", Item.Dialog != null && Item.Dialog.Shown == Item ? "true" : "false");
					if (List == Views || (List == Panoramas && Item.Type == (int)PanoramaV2Data.WEListItemType.ePanoramaV2))
					{
						// What the batch reads of the document: its views of each kind.
						Node.SetAttribute("View", ViewType(List == Views ? (WEInspectorKind)Item.Type : WEInspectorKind.kWEInspectorPanorama).ToString());
					}
					Element.AppendChild(Node);
				}
				Root.AppendChild(Element);
			}
			// The settings of the dialogs that show no item of a list (fog, ground, rendering...).
			foreach (SceneDialog Entry in Registered)
			{
				if (Entry.InHistory && Entry.Shown != null && Entry.Shown.List == null)
				{
					Root.AppendChild(Write(File, "Settings", Entry.Shown));
				}
			}
			XmlElement Current = File.CreateElement("CurrentView");
			Current.SetAttribute("ID", CurrentView != null ? CurrentView.ID.ToString() : "0");
			Root.AppendChild(Current);
			if (ReferenceFile != null)
			{
				XmlElement Reference = File.CreateElement("Reference");
				Reference.SetAttribute("File", ReferenceFile);
				Reference.SetAttribute("Options", string.Join(",", Array.ConvertAll(ReferenceOptions, Option => Option ? "true" : "false")));
				Root.AppendChild(Reference);
			}
			try
			{
				File.Save(FilePath);
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException)
			{
				return false;
			}
			DocumentPath = FilePath;
			DocumentOpen = true;
			SavedUndoCount = RenderWindow.Wrap.Application->UndoManager.UndoCount;
			return true;
		}

		private static XmlElement Write(XmlDocument File, string Name, SceneItem Item)
		{
			XmlElement Node = File.CreateElement(Name);
			Node.SetAttribute("Dialog", Item.Dialog != null ? Registered.IndexOf(Item.Dialog).ToString() : "-1");
			Node.SetAttribute("Values", Item.Values != null ? System.Convert.ToBase64String(Item.Values) : string.Empty);
			return Node;
		}

		public static bool Save()
		{
			return DocumentPath != null && SaveAs(DocumentPath);
		}

		// Reading

		private static XmlElement Read(string FilePath)
		{
			try
			{
				XmlDocument File = new XmlDocument();
				using (FileStream Stream = System.IO.File.OpenRead(FilePath))
				{
					File.Load(Stream);
				}
				string Name = File.DocumentElement != null ? File.DocumentElement.Name : null;
				return Name == "Document" || Name == "Object" ? File.DocumentElement : null;
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException || E is XmlException)
			{
				return null;
			}
		}

		/// <summary>
		/// The item a file's element holds; null when its dialog or data don't fit this engine's.
		/// </summary>
		private static SceneItem ReadItem(XmlElement Node)
		{
			int Dialog;
			if (!int.TryParse(Node.GetAttribute("Dialog"), out Dialog) || Dialog >= Registered.Count) { return null; }
			SceneItem Item = new SceneItem { Dialog = Dialog >= 0 ? Registered[Dialog] : null };
			string Values = Node.GetAttribute("Values");
			if (Values.Length > 0)
			{
				try
				{
					Item.Values = System.Convert.FromBase64String(Values);
				}
				catch (FormatException)
				{
					return null;
				}
				if (Item.Dialog == null || Item.Values.Length != Item.Dialog.Dialog->DataSize) { return null; }
			}
			return Item;
		}

		/// <summary>
		/// The items of the file's list, with the IDs the file gives them (and their parents' and
		/// links' in the file's numbering).
		/// </summary>
		private static List<KeyValuePair<SceneItem, XmlElement>> ReadList(XmlElement List)
		{
			List<KeyValuePair<SceneItem, XmlElement>> Items = new List<KeyValuePair<SceneItem, XmlElement>>();
			foreach (XmlElement Node in List.GetElementsByTagName("Item"))
			{
				SceneItem Item = ReadItem(Node);
				ulong ID, ParentID, MaterialID;
				int Type;
				if (Item == null || !ulong.TryParse(Node.GetAttribute("ID"), out ID) || !ulong.TryParse(Node.GetAttribute("ParentID"), out ParentID)
					|| !int.TryParse(Node.GetAttribute("Type"), out Type) || !ulong.TryParse(Node.GetAttribute("Material"), out MaterialID))
				{
					continue;
				}
				Item.ID = ID;
				Item.ParentID = ParentID;
				Item.Name = Node.GetAttribute("Name");
				Item.Type = Type;
				Item.IsExpanded = Node.GetAttribute("Expanded") == "true";
				Item.IsSelected = Node.GetAttribute("Selected") == "true";
				Item.Media = Node.GetAttribute("Media").Length > 0 ? Node.GetAttribute("Media") : null;
				Item.MaterialID = MaterialID;
				Items.Add(new KeyValuePair<SceneItem, XmlElement>(Item, Node));
			}
			return Items;
		}

		/// <summary>
		/// Opens the document's file: its scene replaces the scene, the history starts again and
		/// everything is sent anew; an object file is opened as OpenObject says. False, and the scene
		/// kept, when the file is neither.
		/// </summary>
		public static bool Open(string FilePath)
		{
			XmlElement Root = Read(FilePath);
			if (Root == null) { return false; }
			if (Root.Name == "Object") { return OpenObject(Root, FilePath); }
			Dictionary<ulong, SceneItem> ByID = new Dictionary<ulong, SceneItem>();
			List<KeyValuePair<SceneItem, XmlElement>> Links = new List<KeyValuePair<SceneItem, XmlElement>>();
			List<KeyValuePair<SceneItem, XmlElement>> Shown = new List<KeyValuePair<SceneItem, XmlElement>>();
			// The progress of the reading: its items, and the media files that they name.
			Document Progress = Engine.Instance.WDocument;
			int Count = Root.GetElementsByTagName("Item").Count, Done = 0;
			Progress.UpdateProgress(0, Count);
			foreach (XmlElement Element in Root.GetElementsByTagName("List"))
			{
				EList Kind;
				if (!Enum.TryParse(Element.GetAttribute("Kind"), out Kind)) { continue; }
				SceneList List = XCScene.List(Kind);
				List.Items.Clear();
				int Order;
				List.Order = int.TryParse(Element.GetAttribute("Order"), out Order) ? Order : 0;
				List.Text = Element.GetAttribute("Text");
				List.Filter = Element.GetAttribute("Filter") != "false";
				foreach (KeyValuePair<SceneItem, XmlElement> Pair in ReadList(Element))
				{
					List.Add(Pair.Key);
					ByID[Pair.Key.ID] = Pair.Key;
					LastID = Math.Max(LastID, Pair.Key.ID);
					if (Pair.Value.GetAttribute("Link") != "0") { Links.Add(Pair); }
					if (Pair.Value.GetAttribute("Shown") == "true" && Pair.Key.Values != null) { Shown.Add(Pair); }
					if (Pair.Key.Media != null) { Progress.UpdateProgressFileLoading(100, Pair.Key.Media); }
					Progress.UpdateProgress(++Done, Count);
				}
			}
			Progress.UpdateProgressFileLoading(100, string.Empty);
			foreach (KeyValuePair<SceneItem, XmlElement> Pair in Links)
			{
				ulong Link;
				if (ulong.TryParse(Pair.Value.GetAttribute("Link"), out Link) && ByID.ContainsKey(Link)) { Pair.Key.Link = ByID[Link]; }
			}
			foreach (XmlElement Node in Root.GetElementsByTagName("Settings"))
			{
				SceneItem Settings = ReadItem(Node);
				if (Settings != null && Settings.Dialog != null && Settings.Values != null)
				{
					Settings.Dialog.Shown = Settings;
					Settings.Dialog.Write(Settings.Values);
				}
			}
			// Each dialog shows the item it showed when the document was saved, else its first one.
			foreach (SceneDialog Entry in Registered)
			{
				if (Entry.Shown != null && Entry.Shown.List == null) { continue; }
				SceneItem First = null;
				foreach (EList Kind in Enum.GetValues(typeof(EList)))
				{
					First = First ?? List(Kind).Items.Find(Item => Item.Dialog == Entry && Item.Values != null);
				}
				KeyValuePair<SceneItem, XmlElement> Saved = Shown.Find(Pair => Pair.Key.Dialog == Entry);
				SceneItem Item = Saved.Key ?? First;
				if (Item != null)
				{
					Entry.Shown = Item;
					Entry.Write(Item.Values);
				}
			}
			UndoSteps.Clear();
			RedoSteps.Clear();
			RenderWindow.Wrap.Application->UndoManager.Clear();
			SavedUndoCount = 0;
			DocumentPath = FilePath;
			DocumentOpen = true;
			ulong Current;
			CurrentView = ulong.TryParse(((XmlElement)Root.GetElementsByTagName("CurrentView")[0])?.GetAttribute("ID"), out Current) ? Views.Find(Current) : null;
			CurrentView = CurrentView ?? (Views.Items.Count > 0 ? Views.Items[0] : null);
			XmlElement Reference = (XmlElement)Root.GetElementsByTagName("Reference")[0];
			ReferenceFile = Reference != null ? Reference.GetAttribute("File") : null;
			ReferenceOptions = Reference != null ? Array.ConvertAll(Reference.GetAttribute("Options").Split(','), Option => Option == "true") : null;
			foreach (SceneDialog Entry in Registered)
			{
				if (Entry.InHistory) { Entry.Send(); }
			}
			foreach (EList Kind in Enum.GetValues(typeof(EList)))
			{
				if (Kind != EList.eViews) { List(Kind).Send(); }
			}
			if (CurrentView != null) { Show(CurrentView); } else { Views.Send(); }
			AskRelocation();
			return true;
		}

		/// <summary>
		/// The media that the document uses and that are missing are to be relocated: the
		/// interface is asked to (Document.OnShowRelocation).
		/// </summary>
		private static void AskRelocation()
		{
			if (MissingMedia().Count > 0) { Engine.Instance.WDocument.ShowRelocation(); }
		}

		/// <summary>
		/// Adds the items of another document (or an object file's objects) to the scene, under new
		/// IDs; its settings are not taken. False when the file is not a document.
		/// </summary>
		public static bool Merge(string FilePath)
		{
			XmlElement Root = Read(FilePath);
			if (Root == null) { return false; }
			if (Root.Name == "Object")
			{
				AddObjectFile(Root, FilePath);
			}
			else
			{
				Take(Root, (Kind, Item) => true);
				foreach (EList Kind in Enum.GetValues(typeof(EList)))
				{
					List(Kind).Send();
				}
			}
			AskRelocation();
			return true;
		}

		/// <summary>
		/// Adds the items of a document's file that Which chooses to the scene, under new IDs. A view
		/// node of a heliodon whose view is not taken stands for the scene's view of its name, else it
		/// is left out. Returns the items added.
		/// </summary>
		private static List<SceneItem> Take(XmlElement Root, Func<EList, SceneItem, bool> Which)
		{
			Dictionary<ulong, ulong> NewIDs = new Dictionary<ulong, ulong>();
			List<KeyValuePair<SceneItem, XmlElement>> Added = new List<KeyValuePair<SceneItem, XmlElement>>();
			Dictionary<SceneItem, SceneList> Lists = new Dictionary<SceneItem, SceneList>();
			foreach (XmlElement Element in Root.GetElementsByTagName("List"))
			{
				EList Kind;
				if (!Enum.TryParse(Element.GetAttribute("Kind"), out Kind)) { continue; }
				foreach (KeyValuePair<SceneItem, XmlElement> Pair in ReadList(Element))
				{
					if (!Which(Kind, Pair.Key)) { continue; }
					NewIDs[Pair.Key.ID] = NewID();
					Added.Add(Pair);
					Lists[Pair.Key] = XCScene.List(Kind);
				}
			}
			Dictionary<ulong, SceneItem> ByID = new Dictionary<ulong, SceneItem>();
			foreach (KeyValuePair<SceneItem, XmlElement> Pair in Added)
			{
				SceneItem Item = Pair.Key;
				ByID[NewIDs[Item.ID]] = Item;
				Item.ID = NewIDs[Item.ID];
				Item.ParentID = NewIDs.ContainsKey(Item.ParentID) ? NewIDs[Item.ParentID] : 0;
				Item.MaterialID = NewIDs.ContainsKey(Item.MaterialID) ? NewIDs[Item.MaterialID] : 0;
				Item.IsSelected = false;
				Lists[Item].Add(Item);
			}
			List<SceneItem> Taken = new List<SceneItem>();
			foreach (KeyValuePair<SceneItem, XmlElement> Pair in Added)
			{
				ulong Link;
				if (ulong.TryParse(Pair.Value.GetAttribute("Link"), out Link) && Link != 0)
				{
					Pair.Key.Link = NewIDs.ContainsKey(Link) ? ByID[NewIDs[Link]] : Views.Items.Find(View => View.Name == Pair.Key.Name);
					if (Pair.Key.Link == null)
					{
						Pair.Key.List.Remove(Pair.Key);
						continue;
					}
				}
				Taken.Add(Pair.Key);
			}
			return Taken;
		}

		/// <summary>
		/// The document is closed: it has no file and no history any more; the scene stays until a
		/// document is opened.
		/// </summary>
		public static void Close()
		{
			UndoSteps.Clear();
			RedoSteps.Clear();
			RenderWindow.Wrap.Application->UndoManager.Clear();
			SavedUndoCount = 0;
			DocumentPath = null;
			DocumentOpen = false;
		}

		/// <summary>
		/// Whether the document changed since it was opened or saved.
		/// </summary>
		public static bool IsModified()
		{
			return RenderWindow.Wrap.Application->UndoManager.UndoCount != SavedUndoCount;
		}
	}
}
