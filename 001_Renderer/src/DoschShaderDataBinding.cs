/*
 * Ties one DoschShaderData object to a native data pointer and a native inspector pointer. Copying
 * from the native structure and checking a shader action are left to subclasses. InitInspector
 * sets the inspector and the managed data in one call, while the native data pointer is set only
 * through DataBase, so the two can happen in either order.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class DoschShaderDataBinding
    {
        private DoschShaderData managedData;
        /// <summary>
        /// Both pointers are only stored and returned. Nothing in this class allocates, frees,
        /// dereferences or null-checks them.
        /// </summary>
        private unsafe XCDoschShaderData* nativeData;
        private unsafe WCDoschShaderInspector* inspector;

        public DoschShaderDataBinding()
        {
        }

        public abstract unsafe void ToManaged(XCDoschShaderData* Source);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);

        protected DoschShaderData data
        {
            get
            {
                return this.managedData;
            }
            set
            {
                this.managedData = value;
            }
        }

        public virtual DoschShaderData Data
        {
            get
            {
                return this.managedData;
            }
            set
            {
                this.managedData = value;
            }
        }

        public unsafe XCDoschShaderData* DataBase
        {
            get
            {
                return this.nativeData;
            }
            set
            {
                this.nativeData = value;
            }
        }

        public unsafe WCDoschShaderInspector* Inspector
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

        public virtual unsafe void InitInspector(WCDoschShaderInspector* Inspector, DoschShaderData Data)
        {
            this.inspector = Inspector;
            // Assigns through the virtual Data property rather than the field, so an override of
            // its setter runs here.
            this.Data = Data;
        }
    }
}
