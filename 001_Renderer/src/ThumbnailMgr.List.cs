using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// What the list of views asks of the engine; the thumbnails come back through
    /// OnThumbnailRefreshList.
    /// </summary>
    public partial class ThumbnailMgr
    {
        private const XCScene.EList Kind = XCScene.EList.eViews;

        /// <summary>
        /// The view becomes the current view: its inspector opens on it.
        /// </summary>
        public void SelectView(ulong ID)
        {
            XCScene.SelectView(ID);
        }

        public void ChangeItemName(ulong ID, string Name)
        {
            XCScene.Rename(Kind, ID, Name);
        }

        /// <summary>
        /// Adds a copy of each selected view.
        /// </summary>
        public void Duplicate()
        {
            XCScene.DuplicateViews();
        }

        /// <summary>
        /// Removes the selected views, as long as a view of their kind stays.
        /// </summary>
        public void Delete()
        {
            XCScene.DeleteViews();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanDeleteSelectedItems()
        {
            return XCScene.CanDeleteViews();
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
