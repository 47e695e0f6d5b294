using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// What the material list asks of the engine; the answer comes back through the list's events.
    /// </summary>
    public partial class ShaderMgr
    {
        private const XCScene.EList Kind = XCScene.EList.eShaders;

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
        /// The last material selected opens in the inspector of its shader.
        /// </summary>
        public void SelectShader(List<ShaderNode> Selection, List<ShaderNode> Unselection)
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
    }
}
