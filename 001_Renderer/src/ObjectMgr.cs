/*
 * Relays list updates for three UI lists to subscribers through events: a layer list, an object
 * list and a popup list. Each list has raisers to add an item, refresh an item, set one item's
 * selection by ID, reset the list and end it. Add and refresh take a native item pointer, convert
 * it to an ObjectNode, and pass only that node to handlers. Popup items reuse the layer item type
 * and its conversion. EndLayer and EndObject also flip the shared _IsLayerActivate flag, so it
 * shows which of those two lists ended most recently.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
    public partial class ObjectMgr
    {
        /// <summary>
        /// Layer 表示 Object 表示 Popup 的分组 用于UI控制
        /// </summary>
        public delegate void OnCollapseAllHandler();
        public event OnCollapseAllHandler OnCollapseAll;
        public void CollapseAll()
        {
            // The event is copied into a local before the null test, as in every raiser here. A
            // handler removed on another thread between the test and the call then cannot cause a
            // NullReferenceException.
            OnCollapseAllHandler act = OnCollapseAll;
            if (act != null)
                act();
        }
        #region Layer 表示的分组 那些列表的内容
        public delegate void OnAddLayerItemHandler(ObjectNode Item);
        public event OnAddLayerItemHandler OnAddLayerItem;
        public unsafe void AddLayerItem(XCLayerListItemData* InItem)
        {
            // The node is built before subscribers are checked, so conversion runs even when no
            // handler is attached. Handlers get the converted node and never the raw pointer.
            ObjectNode tmp = ConvertXCLayerToNode(InItem);
            OnAddLayerItemHandler act = OnAddLayerItem;
            if (act != null)
                act(tmp);
        }
        public delegate void OnRefreshLayerItemHandler(ObjectNode Item);
        public event OnRefreshLayerItemHandler OnRefreshLayerItem;
        public unsafe void RefreshLayerItem(XCLayerListItemData* InItem)
        {
            ObjectNode tmp = ConvertXCLayerToNode(InItem);
            OnRefreshLayerItemHandler act = OnRefreshLayerItem;
            if (act != null)
                act(tmp);
        }
        /// <summary>
        /// MarshalAs U1 makes the bool cross a native boundary as one byte rather than the default
        /// four-byte BOOL. The same applies to the object and popup selection delegates.
        /// </summary>
        public delegate void OnRefreshLayerSelectedHandler(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsSelected);
        public event OnRefreshLayerSelectedHandler OnRefreshLayerSelected;
        public void RefreshLayerSelected(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Value)
        {
            OnRefreshLayerSelectedHandler act = OnRefreshLayerSelected;
            if (act != null)
                act(ID, Value);
        }
        public delegate void OnResetLayerHandler();
        public event OnResetLayerHandler OnResetLayer;
        public void ResetLayer()
        {
            OnResetLayerHandler act = OnResetLayer;
            if (act != null)
                act();
        }
        public delegate void OnEndLayerHandler();
        public event OnEndLayerHandler OnEndLayer;
        public void EndLayer()
        {
            OnEndLayerHandler act = OnEndLayer;
            if (act != null)
                act();
            // The flag is set after the handlers have run, so any OnEndLayer handler still sees
            // the value left by the previous EndLayer or EndObject call.
            _IsLayerActivate = true;
        }
        #endregion
        #region Object 表示 那些列表的内容
        public delegate void OnAddObjectItemHandler(ObjectNode Item);
        public event OnAddObjectItemHandler OnAddObjectItem;
        public unsafe void AddObjectItem(XCObjectListItemData* InItem)
        {
            ObjectNode tmp = ConvertXCObjectToNode(InItem);
            OnAddObjectItemHandler act = OnAddObjectItem;
            if (act != null)
                act(tmp);
        }
        public delegate void OnRefreshObjectItemHandler(ObjectNode Item);
        public event OnRefreshObjectItemHandler OnRefreshObjectItem;
        public unsafe void RefreshObjectItem(XCObjectListItemData* InItem)
        {
            ObjectNode tmp = ConvertXCObjectToNode(InItem);
            OnRefreshObjectItemHandler act = OnRefreshObjectItem;
            if (act != null)
                act(tmp);
        }
        public delegate void OnRefreshObjectSelectedHandler(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsSelected);
        public event OnRefreshObjectSelectedHandler OnRefreshObjectSelected;
        public void RefreshObjectSelected(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Value)
        {
            OnRefreshObjectSelectedHandler act = OnRefreshObjectSelected;
            if (act != null)
                act(ID, Value);
        }
        public delegate void OnResetObjectHandler();
        public event OnResetObjectHandler OnResetObject;
        public void ResetObject()
        {
            OnResetObjectHandler act = OnResetObject;
            if (act != null)
                act();
        }
        public delegate void OnEndObjectHandler();
        public event OnEndObjectHandler OnEndObject;
        public void EndObject()
        {
            OnEndObjectHandler act = OnEndObject;
            if (act != null)
                act();
            // As in EndLayer, this runs after the handlers. Handlers of OnEndObject therefore
            // observe the flag before it is cleared.
            _IsLayerActivate = false;
        }
        #endregion
        #region popup 列表(这里和Layer的列表共用数据
        public delegate void OnAddPopupItemHandler(ObjectNode Item);
        public event OnAddPopupItemHandler OnAddPopupItem;
        /// <summary>
        /// Popup entries take the layer item structure and ConvertXCLayerToNode, matching the
        /// region note that the popup list shares the layer list's data. Only the event raised
        /// differs from AddLayerItem.
        /// </summary>
        public unsafe void AddPopupItem(XCLayerListItemData* InItem)
        {
            ObjectNode tmp = ConvertXCLayerToNode(InItem);
            OnAddPopupItemHandler act = OnAddPopupItem;
            if (act != null)
                act(tmp);
        }
        public delegate void OnRefreshPopupItemHandler(ObjectNode Item);
        public event OnRefreshPopupItemHandler OnRefreshPopupItem;
        public unsafe void RefreshPopupItem(XCLayerListItemData* InItem)
        {
            ObjectNode tmp = ConvertXCLayerToNode(InItem);
            OnRefreshPopupItemHandler act = OnRefreshPopupItem;
            if (act != null)
                act(tmp);
        }
        public delegate void OnRefreshPopupSelectedHandler(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsSelected);
        public event OnRefreshPopupSelectedHandler OnRefreshPopupSelected;
        public void RefreshPopupSelected(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Value)
        {
            OnRefreshPopupSelectedHandler act = OnRefreshPopupSelected;
            if (act != null)
                act(ID, Value);
        }
        public delegate void OnResetPopupHandler();
        public event OnResetPopupHandler OnResetPopup;
        public void ResetPopup()
        {
            OnResetPopupHandler act = OnResetPopup;
            if (act != null)
                act();
        }
        public delegate void OnEndPopupHandler();
        public event OnEndPopupHandler OnEndPopup;
        public void EndPopup()
        {
            OnEndPopupHandler act = OnEndPopup;
            // Unlike EndLayer and EndObject, ending the popup list leaves _IsLayerActivate
            // unchanged.
            if (act != null)
                act();
        }
        #endregion
        /// <summary>
        /// Starts false, becomes true after EndLayer and false again after EndObject. No other
        /// member shown here writes it.
        /// </summary>
        private bool _IsLayerActivate = false;
        /// <summary>
        /// The int base type fixes the underlying size at four bytes. kStandard is 0, and the later
        /// members count up implicitly, giving kAlphabetical 1 and kObjectDefinition 2.
        /// </summary>
        public enum WEListOrder : int
        {
            kStandard = 0,
            kAlphabetical,
            kObjectDefinition
        }
    }
}
