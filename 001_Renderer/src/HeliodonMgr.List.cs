using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// What the heliodon list asks of the engine; the answer comes back through the list's events.
    /// </summary>
    public partial class HeliodonMgr
    {
        private const XCScene.EList Kind = XCScene.EList.eHeliodons;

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
        /// The last heliodon selected opens in the heliodon inspector.
        /// </summary>
        public void SelectHeliodon(List<HeliodonNode> Selection, List<HeliodonNode> Unselection)
        {
            XCScene.Select(Kind, Selection.ConvertAll(Node => Node.ID), Unselection.ConvertAll(Node => Node.ID));
        }

        /// <summary>
        /// The view of the view node ID becomes the current view.
        /// </summary>
        public void SelectView(ulong ID)
        {
            XCScene.SelectViewOf(ID);
        }

        public void ChangeExpand(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsExpanded)
        {
            XCScene.Expand(Kind, ID, IsExpanded);
        }

        /// <summary>
        /// Renames the heliodon, or the view of a view node.
        /// </summary>
        public void ChangeItemName(ulong ID, string Name)
        {
            XCScene.Rename(Kind, ID, Name);
        }
    }
}
