using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// What the layer and object list asks of the engine; the answer comes back through the list's
    /// events.
    /// </summary>
    public partial class ObjectMgr
    {
        private const XCScene.EList Kind = XCScene.EList.eObjects;

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShouldSelectItem(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsMulti)
        {
            return XCScene.ShouldSelect(Kind, ID, IsMulti);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShouldEditItem(ulong ID)
        {
            return XCScene.Has(Kind, ID);
        }

        /// <summary>
        /// The last layer or object selected opens in the object inspector.
        /// </summary>
        public void SelectObject(List<ObjectNode> Selection, List<ObjectNode> Unselection)
        {
            XCScene.Select(Kind, Selection.ConvertAll(Node => Node.ID), Unselection.ConvertAll(Node => Node.ID));
        }

        public void ChangeExpand(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsExpanded)
        {
            XCScene.Expand(Kind, ID, IsExpanded);
        }

        public void ChangeItemName(ulong ID, string Name)
        {
            XCScene.Rename(Kind, ID, Name);
        }

        /// <summary>
        /// Objects are dragged from layer to layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShouldDrag(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Copying)
        {
            return XCScene.IsType(Kind, ID, (int)LayerData.WEListItemType.eObject);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShouldDrop(ulong ID, int Index, [MarshalAs(UnmanagedType.U1)] bool Copying)
        {
            return XCScene.IsType(Kind, ID, (int)LayerData.WEListItemType.eLayer);
        }

        /// <summary>
        /// Moves (or copies) the selected objects into the layer ID (0: out of the layers).
        /// </summary>
        public void MoveTo(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Copying)
        {
            XCScene.MoveTo(Kind, (int)LayerData.WEListItemType.eObject, ID, Copying);
        }

        /// <summary>
        /// A media file dropped on the layer ID (or an object of it): an object joins the layer
        /// (other media go where a drop on the preview puts them).
        /// </summary>
        public void Drop(string FilePath, ulong ID)
        {
            XCScene.DropMedia(FilePath, ID);
        }

        /// <summary>
        /// The preview highlights the object or layer the mouse is over (0: none).
        /// </summary>
        public void HiliteSelection(ulong ID)
        {
            XCScene.HilitedObject = ID;
        }
    }
}
