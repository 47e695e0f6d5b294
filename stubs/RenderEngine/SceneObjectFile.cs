// Stands in for the render engine's reading of an object file, the <Object> that
// Document.ExportAsObject writes (SceneDocument.cs): opened, its objects are the document's;
// merged, they join it. They come in their group: a layer named after the file.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// Adds a layer named after the file holding a standard object per part of the object file,
		/// with the part's name and media and the scene's material of its material's name (none: its
		/// own). The parts become the selection, and the preview's frame is sent.
		/// </summary>
		private static void AddObjectFile(XmlElement Root, string FilePath)
		{
			SceneDialog LayerKind = Find((XCDialog*)Engine.Instance.LayerContainer.Inspector);
			string Name = Path.GetFileNameWithoutExtension(FilePath);
			SceneItem Layer = Objects.Add(NewItem(LayerKind, Objects, Name, (int)LayerData.WEListItemType.eLayer, 0, Objects.Items.Exists(Item => Item.Name == Name)));
			List<SceneItem> Parts = new List<SceneItem>();
			foreach (XmlElement Part in Root.GetElementsByTagName("Part"))
			{
				string PartName = Part.GetAttribute("Name");
				SceneItem Item = NewItem(ObjectKind, Objects, PartName, (int)LayerData.WEListItemType.eObject, Layer.ID, Objects.Items.Exists(Other => Other.Name == PartName));
				Item.Media = Part.GetAttribute("Media").Length > 0 ? Part.GetAttribute("Media") : null;
				SceneItem Material = Shaders.Items.Find(Other => Other.Values != null && Other.Name == Part.GetAttribute("Material"));
				Item.MaterialID = Material != null ? Material.ID : 0;
				Parts.Add(Objects.Add(Item));
			}
			Reselect(Objects, Parts.Count > 0 ? Parts : new List<SceneItem> { Layer });
			XCNavigation.SendFrame();
		}

		/// <summary>
		/// Opens an object file: its objects, in their layer, replace the scene's layers and objects;
		/// the rest of the scene stays. The file is the document's, with a new history.
		/// </summary>
		private static bool OpenObject(XmlElement Root, string FilePath)
		{
			Objects.Items.Clear();
			AddObjectFile(Root, FilePath);
			ShowLeft();
			Close();
			DocumentPath = FilePath;
			DocumentOpen = true;
			ReferenceFile = null;
			ReferenceOptions = null;
			AskRelocation();
			return true;
		}
	}
}
