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

        /// <summary>
        /// Materials are dragged within the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShouldDrag(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Copying)
        {
            return XCScene.IsType(Kind, ID, (int)ShaderData.WEListItemType.eInstance);
        }

        /// <summary>
        /// Materials of the list may be dropped anywhere in it; files from outside onto a material.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ShouldDrop(ulong ID, int Index, [MarshalAs(UnmanagedType.U1)] bool FromList, [MarshalAs(UnmanagedType.U1)] bool Copying)
        {
            return FromList || XCScene.IsType(Kind, ID, (int)ShaderData.WEListItemType.eInstance);
        }

        /// <summary>
        /// The selected materials move (or are copied) to Index in the list (-1: the end).
        /// </summary>
        public void DropItem(ulong ID, int Index, [MarshalAs(UnmanagedType.U1)] bool Copying)
        {
            XCScene.MoveMaterials(Index, Copying);
        }

        /// <summary>
        /// A shader file dropped on the material ID: the material is now made from it.
        /// </summary>
        public void Drop(string FilePath, ulong ID)
        {
            XCScene.DropOnMaterial(FilePath, ID);
        }

        /// <summary>
        /// The material at PostcardPoint of a postcard, dropped on the material ID: it takes its
        /// settings.
        /// </summary>
        public void DropFromPostcard(string PostcardPath, System.Windows.Point PostcardPoint, ulong ID)
        {
            XCScene.DropFromPostcard(PostcardPath, PostcardPoint.X, PostcardPoint.Y, ID);
        }

        /// <summary>
        /// The preview highlights the material the mouse is over (0: none).
        /// </summary>
        public void HiliteSelection(ulong ID)
        {
            XCScene.HilitedMaterial = ID;
        }

        /// <summary>
        /// The options that the list shows for a material (visible, shadows, smoothness, bevel)
        /// changed on its node: the material takes them and is told again.
        /// </summary>
        public void ChangeValue(ShaderNode Node, ShaderData.WEShaderAction Action)
        {
            XCScene.Shaders.SetOptions(Node.ID, Node.mVisible, Node.mCastShadows, Node.mReceiveShadows, Node.mMaterialSmoothness, Node.mMaterialBevel);
        }
    }
}
