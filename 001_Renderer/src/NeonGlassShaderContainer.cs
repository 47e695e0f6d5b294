/*
 * Binds neon glass shader settings to an inspector held as a native pointer. The abstract adapter
 * keeps three pieces of state: the managed NeonGlassShaderData, a pointer to native
 * XCNeonGlassShaderData, and the inspector pointer. Subclasses supply ToManaged and
 * ValidateChange. WCNeonGlassShaderContainer's InitInspector first records the inspector and the
 * data. It then creates a fresh WCShaderContainer and initialises it with that same inspector and
 * data. DataBase is not set by either InitInspector and changes only through its property.
 */
namespace Renderer 
{
    using Renderer;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public abstract class NeonGlassShaderAdapter
    {
        private NeonGlassShaderData mData;
        private unsafe XCNeonGlassShaderData* mDataBase;
        private unsafe WCNeonGlassShaderInspector* mInspector;

        public NeonGlassShaderAdapter()
        {
        }

        public abstract unsafe void ToManaged(XCNeonGlassShaderData* Source);
        /// <summary>
        /// The returned bool crosses to native code as a single byte because of the U1 attribute.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
        /// <summary>
        /// This protected alias of mData lets an override of Data reach the stored object without
        /// calling itself again.
        /// </summary>
        protected NeonGlassShaderData data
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

        public virtual NeonGlassShaderData Data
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

        public unsafe XCNeonGlassShaderData* DataBase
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

        public unsafe WCNeonGlassShaderInspector* Inspector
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

        public virtual unsafe void InitInspector(WCNeonGlassShaderInspector* Inspector, NeonGlassShaderData Data)
        {
            this.mInspector = Inspector;
            // The virtual Data setter is used here, so a derived class that overrides the setter
            // takes part in initialisation.
            this.Data = Data;
        }
    }

    public partial class WCNeonGlassShaderContainer : NeonGlassShaderAdapter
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
        /// Only the getter is overridden, so assignments still go through the base setter. Both
        /// accessors share mData.
        /// </summary>
        public override NeonGlassShaderData Data
        {
            get
            {
                return this.data;
            }
        }

        public override unsafe void InitInspector(WCNeonGlassShaderInspector* Inspector, NeonGlassShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            // Each initialisation builds a new WCShaderContainer, replacing any earlier one.
            WCShaderContainer container = new WCShaderContainer();
            this.mShaderContainer = container;
            // The pointer cast reuses the inspector's address as an XCShaderSubInspector without
            // converting anything.
            container.InitInspector((XCShaderSubInspector*) Inspector, Data);
        }
    }
}
