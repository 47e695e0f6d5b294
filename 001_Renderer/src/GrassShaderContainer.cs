//  GrassShaderContainer.cs
//  Alhena
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds the managed state behind a grass shader inspector: a GrassShaderData object plus raw
    /// pointers to a native XCGrassShaderData record and a WCGrassShaderInspector. The abstract
    /// base stores these values and leaves ToManaged and ValidateChange to subclasses.
    /// WCGrassShaderContainer's InitInspector records the inspector and data, then builds a
    /// WCShaderContainer and initializes it with the same data and the same pointer cast to
    /// XCShaderSubInspector*. Data and data both read and write one backing field.
    /// </summary>
    public abstract class GrassShaderContainerBase
    {
        private GrassShaderData data_0;
        private unsafe XCGrassShaderData* DataBase_1;
        private unsafe WCGrassShaderInspector* Inspector_2;

        public abstract unsafe void ToManaged(XCGrassShaderData* Source);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);

        protected GrassShaderData data {
            get { return this.data_0; }
            set { this.data_0 = value; }
        }

        public virtual GrassShaderData Data {
            get {
                return data_0;
            }
            set {
                data_0 = value;
            }
        }

        public unsafe XCGrassShaderData* DataBase {
            get { return DataBase_1; }
            set { DataBase_1 = value; }
        }

        public unsafe WCGrassShaderInspector* Inspector {
            get { return Inspector_2; }
            set { Inspector_2 = value; }
        }

        public virtual unsafe void InitInspector(WCGrassShaderInspector* Inspector, GrassShaderData Data)
        {
            this.Inspector_2 = Inspector;
            this.Data = Data;
            
        }
    }

    public partial class WCGrassShaderContainer : GrassShaderContainerBase
         {
        private WCShaderContainer ShaderContainer_3;

        private WCShaderContainer ShaderContainer {
            get { return this.ShaderContainer_3; }
            set { this.ShaderContainer_3 = value; }
        }

        /// <summary>
        /// Only the getter is overridden, so assignments such as the one in InitInspector still go
        /// through the base setter into data_0.
        /// </summary>
        public override GrassShaderData Data {
            get { return base.data; }
            
        }

        public override unsafe void InitInspector(WCGrassShaderInspector* Inspector, GrassShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            // A new sub-container is built on every call and replaces any earlier one held in
            // ShaderContainer.
            WCShaderContainer scontainer = new WCShaderContainer();
            this.ShaderContainer = scontainer;
            ((ShaderInspectorBase)scontainer).InitInspector((XCShaderSubInspector*)Inspector, Data);
        }
    }
}
