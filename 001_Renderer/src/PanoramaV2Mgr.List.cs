using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// What the panorama list asks of the engine; the answer comes back through the list's events.
    /// </summary>
    public partial class PanoramaV2Mgr
    {
        private const XCScene.EList Kind = XCScene.EList.ePanoramas;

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
        /// The last panorama or node selected opens in the panorama inspector.
        /// </summary>
        public void SelectPanoramaV2(List<PanoramaV2Node> Selection, List<PanoramaV2Node> Unselection)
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
        /// Adds a copy of each selected panorama, with its nodes.
        /// </summary>
        public void DuplicatePano()
        {
            XCScene.Duplicate(Kind, (int)PanoramaV2Data.WEListItemType.ePanoramaV2);
        }

        public void DeletePano()
        {
            XCScene.Delete(Kind, (int)PanoramaV2Data.WEListItemType.ePanoramaV2);
        }

        /// <summary>
        /// Adds a copy of each selected node to its panorama.
        /// </summary>
        public void DuplicateNode()
        {
            XCScene.Duplicate(Kind, (int)PanoramaV2Data.WEListItemType.ePanoramaV2Node);
        }

        public void DeleteNode()
        {
            XCScene.Delete(Kind, (int)PanoramaV2Data.WEListItemType.ePanoramaV2Node);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanDeleteSelectedItems()
        {
            return XCScene.HasSelected(Kind, (int)PanoramaV2Data.WEListItemType.ePanoramaV2)
                || XCScene.HasSelected(Kind, (int)PanoramaV2Data.WEListItemType.ePanoramaV2Node);
        }

        public WEListOrder GetListOrder()
        {
            return (WEListOrder)XCScene.GetOrder(Kind);
        }

        public void SetListOrder(WEListOrder Order)
        {
            XCScene.SetOrder(Kind, (int)Order);
        }

        public string GetInputText()
        {
            return XCScene.GetText(Kind);
        }

        public void SetInputText(string Text)
        {
            XCScene.SetText(Kind, Text);
        }
    }
}
