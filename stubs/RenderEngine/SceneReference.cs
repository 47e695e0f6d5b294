// Stands in for the render engine's reference document (Document.UseReferenceFile): the document
// takes from another document's file the elements that the options choose, as a merge takes a
// document's items, and keeps the reference in its own file (SceneFile.cs).
using System;
using System.Collections.Generic;
using System.Xml;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// The elements that the options after Identical choose, in their order (lights, heliodons,
		/// objects, perspectives, parallel views, panoramas, VR objects, animations): the list of
		/// each, and its kind of view (-1: every item of the list).
		/// </summary>
		private static readonly EList[] ReferenceLists = { EList.eLights, EList.eHeliodons, EList.eObjects, EList.eViews, EList.eViews, EList.ePanoramas, EList.eViews, EList.eViews };
		private static readonly int[] ReferenceViews = { -1, -1, -1, (int)WEInspectorKind.kWEInspectorPerspective, (int)WEInspectorKind.kWEInspectorOrtho, -1, (int)WEInspectorKind.kWEInspectorObjectVR, (int)WEInspectorKind.kWEInspectorAnimation };

		/// <summary>
		/// The element of an item of the given list (an index of ReferenceLists), -1 when none.
		/// </summary>
		private static int ReferenceElement(EList Kind, SceneItem Item)
		{
			for (int i = 0; i < ReferenceLists.Length; i++)
			{
				if (ReferenceLists[i] == Kind && (ReferenceViews[i] < 0 || ReferenceViews[i] == Item.Type)) { return i; }
			}
			return -1;
		}

		/// <summary>
		/// The document takes from the reference document the elements that Options choose (after
		/// Identical, in the order of ReferenceLists), under new IDs as a merge takes them. With
		/// Identical, they replace the document's own of each element that the reference holds;
		/// otherwise they are added. The reference is kept for the document's file. False, and
		/// nothing changed, when the file is no document.
		/// </summary>
		public static bool UseReference(string FilePath, bool[] Options)
		{
			XmlElement Root = Read(FilePath);
			if (Root == null || Root.Name != "Document") { return false; }
			bool[] Held = new bool[ReferenceLists.Length];
			List<SceneItem> Taken = Take(Root, (Kind, Item) =>
			{
				int Element = ReferenceElement(Kind, Item);
				if (Element < 0 || !Options[Element + 1]) { return false; }
				Held[Element] = true;
				return true;
			});
			if (Options[0])
			{
				foreach (EList Kind in Enum.GetValues(typeof(EList)))
				{
					SceneList List = XCScene.List(Kind);
					foreach (SceneItem Item in List.Items.ToArray())
					{
						int Element = ReferenceElement(Kind, Item);
						if (Element >= 0 && Held[Element] && !Taken.Contains(Item)) { List.Remove(Item); }
					}
				}
			}
			if (CurrentView != null && !Views.Items.Contains(CurrentView))
			{
				CurrentView = Views.Items.Find(View => View.Type == CurrentView.Type);
			}
			ShowLeft();
			ReferenceFile = FilePath;
			ReferenceOptions = Options;
			foreach (EList Kind in Enum.GetValues(typeof(EList)))
			{
				if (Kind != EList.eViews) { List(Kind).Send(); }
			}
			if (CurrentView != null) { Show(CurrentView); } else { Views.Send(); }
			return true;
		}

		/// <summary>
		/// Each dialog whose item has left its list shows the first item of its kind left, if any.
		/// </summary>
		private static void ShowLeft()
		{
			foreach (SceneDialog Entry in Registered)
			{
				if (Entry.Shown == null || Entry.Shown.List == null || Entry.Shown.List.Items.Contains(Entry.Shown)) { continue; }
				SceneItem First = Entry.Shown.List.Items.Find(Item => Item.Dialog == Entry && Item.Values != null);
				if (First != null)
				{
					Entry.Shown = First;
					Entry.Write(First.Values);
					Entry.Send();
				}
			}
		}
	}
}
