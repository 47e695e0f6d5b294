/*
 * Ties neon light shader settings to an inspector reached through a native pointer. The abstract
 * adapter holds three pieces of state: the managed NeonLightShaderData, a pointer to native
 * XCNeonLightShaderData, and the inspector pointer. It leaves ToManaged and ValidateChange to
 * subclasses. WCNeonLightShaderContainer's InitInspector stores the inspector and the data. It
 * then creates a new WCShaderContainer and initialises it with the same inspector and data.
 * DataBase is not set during initialisation and changes only through its property.
 */
namespace Renderer 
{
    using Renderer;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public abstract class NeonLightShaderAdapter
    {
        private NeonLightShaderData mData;
        private unsafe XCNeonLightShaderData* mDataBase;
        private unsafe WCNeonLightShaderInspector* mInspector;

        public NeonLightShaderAdapter()
        {
        }

        public abstract unsafe void ToManaged(XCNeonLightShaderData* Source);
        /// <summary>
        /// Because of U1, the bool result is marshalled to native callers as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
        /// <summary>
        /// This protected property shares mData with Data, so an override of Data can read the
        /// field without recursing into itself.
        /// </summary>
        protected NeonLightShaderData data
        {
            get
            {
                return this.mData;
            }
            set
            {
                this.mData = value;
            }
        }

        public virtual NeonLightShaderData Data
        {
            get
            {
                return this.mData;
            }
            set
            {
                this.mData = value;
            }
        }

        public unsafe XCNeonLightShaderData* DataBase
        {
            get
            {
                return this.mDataBase;
            }
            set
            {
                this.mDataBase = value;
            }
        }

        public unsafe WCNeonLightShaderInspector* Inspector
        {
            get
            {
                return this.mInspector;
            }
            set
            {
                this.mInspector = value;
            }
        }

        public virtual unsafe void InitInspector(WCNeonLightShaderInspector* Inspector, NeonLightShaderData Data)
        {
            this.mInspector = Inspector;
            // Assigning through the virtual Data property lets a subclass's setter override run
            // during initialisation.
            this.Data = Data;
        }
    }

    public partial class WCNeonLightShaderContainer : NeonLightShaderAdapter
    {
        private WCShaderContainer mShaderContainer;

        private WCShaderContainer ShaderContainer
        {
            get
            {
                return this.mShaderContainer;
            }
            set
            {
                this.mShaderContainer = value;
            }
        }

        /// <summary>
        /// With only the getter overridden, the inherited setter still stores into mData, the same
        /// field this getter reads.
        /// </summary>
        public override NeonLightShaderData Data
        {
            get
            {
                return this.data;
            }
        }

        public override unsafe void InitInspector(WCNeonLightShaderInspector* Inspector, NeonLightShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            // Every call replaces the shader container with a newly built one.
            WCShaderContainer container = new WCShaderContainer();
            this.mShaderContainer = container;
            // The cast views the same inspector address as an XCShaderSubInspector, and the data
            // object is passed as is.
            container.InitInspector((XCShaderSubInspector*) Inspector, Data);
        }
    }
}
