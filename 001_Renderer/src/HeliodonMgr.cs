/*
 * Relays heliodon list changes to subscribers through events. Each public method copies its event
 * into a local, checks the copy for null and then invokes every attached handler. AddHeliodonItem
 * and RefreshHeliodonItem first turn the native list item into a HeliodonNode through
 * ConvertXCHeliodonToNode, so listeners receive managed nodes only. The other raisers pass no
 * payload, or just an ID and a selection flag.
 */
using System;
using System.Runtime.InteropServices;
using WidgetCore_NET;

namespace Renderer
{
    public partial class HeliodonMgr
    {
        /// <summary>
        /// Explicit values fix the three orderings at 0, 1 and 2 regardless of member order.
        /// </summary>
        public enum WEListOrder
        {
            kStandard = 0,
            kAlphabetical = 1,
            kObjectDefinition = 2
        };

        ///////////////////////////////////////////////////////////////////////////////////////
        // Data Dispatcher
        public delegate void OnRefreshHeliodonItemHandler(HeliodonNode Item);
        public event OnRefreshHeliodonItemHandler OnRefreshHeliodonItem;

        /// <summary>
        /// U1 marshals the bool as a single byte when this delegate crosses into native code.
        /// </summary>
        public delegate void OnRefreshHeliodonSelectedHandler(ulong ID, [MarshalAs(UnmanagedType.U1)]  bool IsSelected); 
        public event OnRefreshHeliodonSelectedHandler OnRefreshHeliodonSelected;

        public delegate void OnAddHeliodonItemHandler(HeliodonNode Item); 
        public event OnAddHeliodonItemHandler OnAddHeliodonItem;

        public delegate void OnCollapseAllHandler(); 
        public event OnCollapseAllHandler OnCollapseAll;

        public delegate void OnResetHeliodonHandler(); 
        public event OnResetHeliodonHandler OnResetHeliodon;

        public delegate void OnEndHeliodonHandler(); 
        public event OnEndHeliodonHandler OnEndHeliodon;

        public void ResetHeliodon()
        {
            // Reading the event into a local first means a handler removed on another thread
            // between the check and the call cannot cause a NullReferenceException.
            OnResetHeliodonHandler handler = OnResetHeliodon;
            if (handler != null)
            {
                handler(); // Dispatch to all Listeners
            }
        }

        public void EndHeliodon()
        {
            OnEndHeliodonHandler handler = OnEndHeliodon;
            if (handler != null)
            {
                handler(); // Dispatch to all Listeners
            }
        }

        public unsafe void AddHeliodonItem(XCHeliodonListItemData* InItem)
        {
            OnAddHeliodonItemHandler handler = OnAddHeliodonItem;
            // Conversion runs before the null check, so it happens even when no listener is
            // attached.
            HeliodonNode node = ConvertXCHeliodonToNode(InItem);
            if (handler != null)
            {
                handler(node); // Dispatch to all Listeners
            }
        }

        public unsafe void RefreshHeliodonItem(XCHeliodonListItemData* Item)
        {
            OnRefreshHeliodonItemHandler handler = OnRefreshHeliodonItem;
            HeliodonNode node = ConvertXCHeliodonToNode(Item);
            if (handler != null)
            {
                handler(node); // Dispatch to all Listeners
            }
        }

        public void CollapseAll()
        {
            OnCollapseAllHandler handler = OnCollapseAll;
            if (handler != null)
            {
                handler(); // Dispatch to all Listeners
            }
        }

        public void RefreshHeliodonSelected(ulong ID, [MarshalAs(UnmanagedType.U1)]  bool IsSelected)
        {
            // Same snapshot-then-check pattern as the other raisers; the ID and flag are forwarded
            // unchanged.
            OnRefreshHeliodonSelectedHandler handler = OnRefreshHeliodonSelected;
            if (handler != null)
            {
                handler(ID, IsSelected);
            }
        }

        public void MoveTo(UInt64 A_0)
        {
        }
    }
}
