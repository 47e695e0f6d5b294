/*
 * Wraps a glazing shader's settings for an inspector that is reached through a native pointer. The
 * abstract adapter holds three pieces of state: the managed GlazingShaderData, a pointer to native
 * XCGlazingShaderData, and the inspector pointer. Subclasses must supply ToManaged, which reads
 * native data, and ValidateChange, which approves a shader action. WCGlazingShaderContainer
 * extends InitInspector in two steps. It first stores the inspector and the data. It then builds a
 * new WCShaderContainer and gives it the same inspector and data. InitInspector never assigns
 * DataBase, so that pointer changes only through its own property.
 */
namespace Renderer 
{
    using Renderer;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public abstract class GlazingShaderAdapter
    {
        private GlazingShaderData mData;
        private unsafe XCGlazingShaderData* mDataBase;
        private unsafe WCGlazingShaderInspector* mInspector;

        public GlazingShaderAdapter()
        {
        }

        public abstract unsafe void ToManaged(XCGlazingShaderData* Source);
        /// <summary>
        /// The bool result is marshalled as a single byte (U1) when it crosses to native code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
        /// <summary>
        /// This protected accessor reads and writes the same mData field as Data. A subclass that
        /// overrides Data can use it and avoid calling its own override again, which would recurse
        /// forever.
        /// </summary>
        protected GlazingShaderData data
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

        public virtual GlazingShaderData Data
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

        public unsafe XCGlazingShaderData* DataBase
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

        public unsafe WCGlazingShaderInspector* Inspector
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

        public virtual unsafe void InitInspector(WCGlazingShaderInspector* Inspector, GlazingShaderData Data)
        {
            // The inspector goes straight into the field, but the data goes through the virtual
            // Data setter, so a subclass that overrides that setter takes part here.
            this.mInspector = Inspector;
            this.Data = Data;
        }
    }

    public partial class WCGlazingShaderContainer : GlazingShaderAdapter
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
        /// Only the getter is overridden, so writes still reach the base setter. Both accessors end
        /// at mData, so a value read back is the one last written.
        /// </summary>
        public override GlazingShaderData Data
        {
            get
            {
                return this.data;
            }
        }

        public override unsafe void InitInspector(WCGlazingShaderInspector* Inspector, GlazingShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            // Each call builds a fresh WCShaderContainer and drops the previous one.
            WCShaderContainer container = new WCShaderContainer();
            this.mShaderContainer = container;
            // The pointer cast treats the glazing inspector's address as an XCShaderSubInspector
            // without changing it.
            container.InitInspector((XCShaderSubInspector*) Inspector, Data);
        }
    }
}
