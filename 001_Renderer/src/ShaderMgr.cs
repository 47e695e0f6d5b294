/*
 * Relays shader-list notifications to managed subscribers through six events: collapse all, add
 * item, refresh item, refresh selection, reset and end. Each event has a synchronized add/remove
 * pair, a protected raise_ method and a public method that invokes the current subscribers in the
 * same way. AddShaderItem and RefreshShaderItem first turn a native list-item pointer into a
 * ShaderNode through ConvertXCShaderToNode; the others forward their arguments unchanged or take
 * none. With no subscribers, a public method does nothing beyond that conversion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Renderer;

namespace Renderer
{
    public partial class ShaderMgr
    {
        /// <summary>
        /// Handlers are multicast: they run in subscription order, and an exception from one skips
        /// the rest and reaches the caller of CollapseAll.
        /// </summary>
        public delegate void OnCollapseAllHandler();

        private OnCollapseAllHandler collapseAllHandler;
        public event OnCollapseAllHandler OnCollapseAll
        {
            // MethodImplOptions.Synchronized locks the ShaderMgr instance during add, so two
            // threads subscribing at once both end up in the list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine appends, so subscribing the same handler twice makes it run twice per
                // raise, and one remove takes off only its last occurrence.
                this.collapseAllHandler = (OnCollapseAllHandler)Delegate.Combine((Delegate)this.collapseAllHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.collapseAllHandler = (OnCollapseAllHandler)Delegate.Remove((Delegate)this.collapseAllHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected void raise_OnCollapseAll()
        {
            // Copying to a local first means the list checked for null is the one invoked, even if
            // another thread unsubscribes meanwhile.
            OnCollapseAllHandler handler = this.collapseAllHandler;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Same work as raise_OnCollapseAll, but public, so outside code can trigger it.
        /// </summary>
        public void CollapseAll()
        {
            OnCollapseAllHandler handler = this.collapseAllHandler;
            if (handler != null)
            {
                handler();
            }
        }


        public delegate void OnAddShaderItemHandler(
          ShaderNode Item);

        private OnAddShaderItemHandler addShaderItemHandler;
        public event OnAddShaderItemHandler OnAddShaderItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.addShaderItemHandler = (OnAddShaderItemHandler)Delegate.Combine((Delegate)this.addShaderItemHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.addShaderItemHandler = (OnAddShaderItemHandler)Delegate.Remove((Delegate)this.addShaderItemHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected void raise_OnAddShaderItem(ShaderNode item)
        {
            OnAddShaderItemHandler handler = this.addShaderItemHandler;
            if (handler != null)
            {
                handler(item);
            }
        }

        /// <summary>
        /// InItem goes straight to ConvertXCShaderToNode; this method does not check it for null
        /// itself.
        /// </summary>
        public unsafe void AddShaderItem(XCShaderListItemData* InItem)
        {
            OnAddShaderItemHandler handler;
            // The node is built before the subscriber check, so the conversion runs even when no
            // one listens.
            ShaderNode node = ShaderMgr.ConvertXCShaderToNode(InItem);
            handler = this.addShaderItemHandler;
            if (handler != null)
            {
                handler(node);
            }
        }


        public delegate void OnRefreshShaderItemHandler(
          ShaderNode Item);

        private OnRefreshShaderItemHandler refreshShaderItemHandler;
        public event OnRefreshShaderItemHandler OnRefreshShaderItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.refreshShaderItemHandler = (OnRefreshShaderItemHandler)Delegate.Combine((Delegate)this.refreshShaderItemHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.refreshShaderItemHandler = (OnRefreshShaderItemHandler)Delegate.Remove((Delegate)this.refreshShaderItemHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected void raise_OnRefreshShaderItem(ShaderNode item)
        {
            OnRefreshShaderItemHandler handler = this.refreshShaderItemHandler;
            if (handler != null)
            {
                handler(item);
            }
        }

        public unsafe void RefreshShaderItem(XCShaderListItemData* InItem)
        {
            OnRefreshShaderItemHandler handler;
            // Same conversion as AddShaderItem; the two differ only in which event receives the
            // node.
            ShaderNode node = ShaderMgr.ConvertXCShaderToNode(InItem);
            handler = this.refreshShaderItemHandler;
            if (handler != null)
            {
                handler(node);
            }
        }


        /// <summary>
        /// If this delegate is marshaled to a native function pointer, MarshalAs(U1) makes
        /// IsSelected cross as one byte.
        /// </summary>
        public delegate void OnRefreshShaderSelectedHandler(
            ulong ID,
            [MarshalAs(UnmanagedType.U1)] bool IsSelected);

        private OnRefreshShaderSelectedHandler refreshShaderSelectedHandler;
        public event OnRefreshShaderSelectedHandler OnRefreshShaderSelected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.refreshShaderSelectedHandler = (OnRefreshShaderSelectedHandler)Delegate.Combine((Delegate)this.refreshShaderSelectedHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.refreshShaderSelectedHandler = (OnRefreshShaderSelectedHandler)Delegate.Remove((Delegate)this.refreshShaderSelectedHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected void raise_OnRefreshShaderSelected(
            ulong id,
            [MarshalAs(UnmanagedType.U1)] bool isSelected)
        {
            OnRefreshShaderSelectedHandler handler = this.refreshShaderSelectedHandler;
            if (handler != null)
            {
                handler(id, isSelected);
            }
        }

        /// <summary>
        /// ID and IsSelected are forwarded unchanged; no lookup or check of the ID happens here.
        /// </summary>
        public void RefreshShaderSelected(
            ulong ID,
            [MarshalAs(UnmanagedType.U1)] bool IsSelected)
        {
            OnRefreshShaderSelectedHandler handler = this.refreshShaderSelectedHandler;
            if (handler != null)
            {
                handler(ID, IsSelected);
            }
        }


        public delegate void OnResetShaderHandler();

        private OnResetShaderHandler resetShaderHandler;
        public event OnResetShaderHandler OnResetShader
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.resetShaderHandler = (OnResetShaderHandler)Delegate.Combine((Delegate)this.resetShaderHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.resetShaderHandler = (OnResetShaderHandler)Delegate.Remove((Delegate)this.resetShaderHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected void raise_OnResetShader()
        {
            OnResetShaderHandler handler = this.resetShaderHandler;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Takes no arguments, so subscribers get no indication of which shader is reset.
        /// </summary>
        public void ResetShader()
        {
            OnResetShaderHandler handler = this.resetShaderHandler;
            if (handler != null)
            {
                handler();
            }
        }


        public delegate void OnEndShaderHandler();

        private OnEndShaderHandler endShaderHandler;
        public event OnEndShaderHandler OnEndShader
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.endShaderHandler = (OnEndShaderHandler)Delegate.Combine((Delegate)this.endShaderHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.endShaderHandler = (OnEndShaderHandler)Delegate.Remove((Delegate)this.endShaderHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected void raise_OnEndShader()
        {
            OnEndShaderHandler handler = this.endShaderHandler;
            if (handler != null)
            {
                handler();
            }
        }

        public void EndShader()
        {
            OnEndShaderHandler handler = this.endShaderHandler;
            if (handler != null)
            {
                handler();
            }
        }


        /// <summary>
        /// Implicit values 0, 1 and 2 in order; reordering changes what each stored number means.
        /// </summary>
        public enum WEListOrder
        {
            kStandard,
            kAlphabetical,
            kObjectDefinition
        }
    }
}
