/*
 * Relays panorama list notifications from native code to managed subscribers through .NET events.
 * Item notifications take a pointer to a native list item, turn it into a PanoramaV2Node with
 * ConvertXCPanoramaV2ToNode and hand that node to the matching event. Selection, reset, end and
 * collapse notifications forward their arguments unchanged. Each raise method checks its event for
 * null first, so with no subscriber it does nothing beyond the conversion.
 */
namespace Renderer
{
    public partial class PanoramaV2Mgr
    {
        #region Enums
        /// <summary>
        /// Ordering modes for the panorama list, with explicit values 0, 1 and 2 so casts to and
        /// from int stay fixed.
        /// </summary>
        public enum WEListOrder
        {
            kStandard = 0,
            kAlphabetical = 1,
            kObjectDefinition = 2
        }

        #endregion

        public delegate void OnCollapseAllHandler();
        public event OnCollapseAllHandler OnCollapseAll;
        public void CollapseAll()
        {
            if (OnCollapseAll != null)
                OnCollapseAll();
        }

        public delegate void OnAddPanoramaV2ItemHandler(PanoramaV2Node Item);
        public event OnAddPanoramaV2ItemHandler OnAddPanoramaV2Item;
        public unsafe void AddPanoramaV2Item(XCPanoramaV2ListItemData* InItem)
        {
            // The conversion runs before the subscriber check, so it happens even when nobody
            // listens to the event.
            PanoramaV2Node newItem = ConvertXCPanoramaV2ToNode(InItem);

            if (OnAddPanoramaV2Item != null)
                OnAddPanoramaV2Item(newItem);
        }

        public delegate void OnRefreshPanoramaV2ItemHandler(PanoramaV2Node Item);
        public event OnRefreshPanoramaV2ItemHandler OnRefreshPanoramaV2Item;
        public unsafe void RefreshPanoramaV2Item(XCPanoramaV2ListItemData* InItem)
        {
            PanoramaV2Node newItem = ConvertXCPanoramaV2ToNode(InItem);

            if (OnRefreshPanoramaV2Item != null)
                OnRefreshPanoramaV2Item(newItem);
        }

        public delegate void OnRefreshPanoramaV2SelectedHandler(ulong ID, bool IsSelected);
        public event OnRefreshPanoramaV2SelectedHandler OnRefreshPanoramaV2Selected;
        public void RefreshPanoramaV2Selected(ulong ID, bool IsSelected)
        {
            if (OnRefreshPanoramaV2Selected != null)
                OnRefreshPanoramaV2Selected(ID, IsSelected);
        }

        public delegate void OnResetPanoramaV2Handler();
        public event OnResetPanoramaV2Handler OnResetPanoramaV2;
        public void ResetPanoramaV2()
        {
            if (OnResetPanoramaV2 != null)
                OnResetPanoramaV2();
        }

        public delegate void OnEndPanoramaV2Handler();
        public event OnEndPanoramaV2Handler OnEndPanoramaV2;
        public void EndPanoramaV2()
        {
            if (OnEndPanoramaV2 != null)
                OnEndPanoramaV2();
        }
    }


}
