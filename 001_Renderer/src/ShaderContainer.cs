/*
 * Base classes tie a managed ShaderData to two native pointers, a data block and a sub-inspector,
 * and let subscribers hear when the inspector should refresh. InitInspector stores the inspector
 * pointer and the data, but DataBase is set separately, so UpdateInspector hands handlers a null
 * pointer until it is assigned. WCShaderContainer reads Data through the protected accessor and
 * rejects every change action.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EnumWEShaderAction = Renderer.ShaderData.WEShaderAction;


namespace Renderer
{
    public abstract class ShaderInspectorBase
    {
        /// <summary>
        /// Backs both the protected data and the public Data properties, so a write through either
        /// is seen by both.
        /// </summary>
        private ShaderData shaderData;
        private unsafe XCBaseShaderData* dataBase;
        private unsafe XCShaderSubInspector* inspector;

        public abstract unsafe void ToManaged(XCBaseShaderData* Source);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(EnumWEShaderAction Action);

        protected ShaderData data
        {
            get
            {
                return this.shaderData;
            }
            set
            {
                this.shaderData = value;
            }
        }

        public virtual ShaderData Data
        {
            get
            {
                return this.shaderData;
            }
            set
            {
                this.shaderData = value;
            }
        }

        public unsafe XCBaseShaderData* DataBase
        {
            get
            {
                return this.dataBase;
            }
            set
            {
                this.dataBase = value;
            }
        }

        public unsafe XCShaderSubInspector* Inspector
        {
            get
            {
                return this.inspector;
            }
            set
            {
                this.inspector = value;
            }
        }

        /// <summary>
        /// Data goes through the virtual property, so a subclass setter override runs here; the
        /// inspector pointer is written straight to the field.
        /// </summary>
        public virtual unsafe void InitInspector(XCShaderSubInspector* Inspector, ShaderData Data)
        {
            this.inspector = Inspector;
            this.Data = Data;
        }

        public ShaderInspectorBase()
        {
        }
    }

    public abstract class UpdatableShaderInspectorBase : ShaderInspectorBase
    {
        public unsafe delegate void UpdateInspectorHandler(
          XCBaseShaderData* Data);

        private UpdateInspectorHandler updateInspectorHandler;
        public event UpdateInspectorHandler UIUpdateInspector
        {
            // Synchronized locks this instance, so concurrent add and remove calls cannot lose a
            // subscriber while the list is combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.updateInspectorHandler = (UpdateInspectorHandler)Delegate.Combine((Delegate)this.updateInspectorHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.updateInspectorHandler = (UpdateInspectorHandler)Delegate.Remove((Delegate)this.updateInspectorHandler, (Delegate)value);
            }
        }

        [SpecialName]
        protected unsafe void raise_UIUpdateInspector(XCBaseShaderData* data)
        {
            UpdateInspectorHandler handler = this.updateInspectorHandler;
            if (handler != null)
            {
                handler(data);
            }
        }

        public virtual unsafe void UpdateInspector()
        {
            UpdateInspectorHandler handler;
            // DataBase is read at call time, so handlers get the current pointer, or null if it
            // was never assigned.
            XCBaseShaderData* dataBase = this.DataBase;
            handler = this.updateInspectorHandler;
            if (handler != null)
            {
                handler(dataBase);
            }
        }
    }

    public partial class WCShaderContainer : UpdatableShaderInspectorBase
    {
        /// <summary>
        /// Only the getter is overridden; the base setter still applies, so InitInspector's
        /// assignment still lands in the shared field.
        /// </summary>
        public override ShaderData Data
        {
            get
            {
                return this.data;
            }
        }

        /// <summary>
        /// Returns false for every action, kChangeAll included.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ValidateChange(EnumWEShaderAction action)
        {
            return false;
        }
    }
}
