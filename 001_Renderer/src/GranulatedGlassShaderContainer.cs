/*
 * Links a granulated glass shader's settings to its inspector through a native pointer. The
 * abstract adapter keeps three pieces of state: the managed GranulatedGlassShaderData, a pointer
 * to native XCGranulatedGlassShaderData, and the inspector pointer. Reading native data
 * (ToManaged) and approving a shader action (ValidateChange) are left abstract.
 * WCGranulatedGlassShaderContainer's InitInspector first stores the inspector and the data. It
 * then makes a new WCShaderContainer and initialises it with the same inspector and data. No
 * InitInspector here writes DataBase, which changes only through its property.
 */
namespace Renderer 
{
    using Renderer;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public abstract class GranulatedGlassShaderAdapter
    {
        private GranulatedGlassShaderData mData;
        private unsafe XCGranulatedGlassShaderData* mDataBase;
        private unsafe WCGranulatedGlassShaderInspector* mInspector;

        public GranulatedGlassShaderAdapter()
        {
        }

        public abstract unsafe void ToManaged(XCGranulatedGlassShaderData* Source);
        /// <summary>
        /// The U1 attribute marshals the returned bool to native callers as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
        /// <summary>
        /// Both this protected property and the public Data property end at mData. An override of
        /// Data can read through this one without calling itself again.
        /// </summary>
        protected GranulatedGlassShaderData data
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

        public virtual GranulatedGlassShaderData Data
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

        public unsafe XCGranulatedGlassShaderData* DataBase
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

        public unsafe WCGranulatedGlassShaderInspector* Inspector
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

        /// <summary>
        /// The data is assigned through the virtual Data property rather than the field, so a
        /// subclass override of its setter is honoured.
        /// </summary>
        public virtual unsafe void InitInspector(WCGranulatedGlassShaderInspector* Inspector, GranulatedGlassShaderData Data)
        {
            this.mInspector = Inspector;
            this.Data = Data;
        }
    }

    public partial class WCGranulatedGlassShaderContainer : GranulatedGlassShaderAdapter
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
        /// Only get is overridden, so the setter used by InitInspector is still the base one.
        /// Reading and writing therefore share mData.
        /// </summary>
        public override GranulatedGlassShaderData Data
        {
            get
            {
                return this.data;
            }
        }

        public override unsafe void InitInspector(WCGranulatedGlassShaderInspector* Inspector, GranulatedGlassShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            // A new WCShaderContainer is created on every call and replaces any earlier one.
            WCShaderContainer container = new WCShaderContainer();
            this.mShaderContainer = container;
            // The cast keeps the inspector's address and only changes the pointer type it is
            // viewed as.
            container.InitInspector((XCShaderSubInspector*) Inspector, Data);
        }
    }
}
