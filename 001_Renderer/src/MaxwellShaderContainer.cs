//  MaxwellShaderContainer.cs
//  Alhena
//

namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Maxwell shader counterpart of the other containers: it stores a MaxwellShaderData object, a
    /// native XCMaxwellShaderData pointer and a WCMaxwellShaderInspector pointer. Subclasses must
    /// supply ToManaged and ValidateChange. WCMaxwellShaderContainer's InitInspector sets the
    /// inspector and data first, then creates a WCShaderContainer and hands it the same data and
    /// the same inspector cast to XCShaderSubInspector*.
    /// </summary>
    public abstract class MaxwellShaderContainerBase
    {
        private MaxwellShaderData data_0;
        private unsafe XCMaxwellShaderData* DataBase_1;
        private unsafe WCMaxwellShaderInspector* Inspector_2;

        public abstract unsafe void ToManaged(XCMaxwellShaderData* Source);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);

        protected MaxwellShaderData data {
            get { return this.data_0; }
            set { this.data_0 = value; }
        }

        public virtual MaxwellShaderData Data {
            get {
                return data_0;
            }
            set {
                data_0 = value;
            }
        }

        public unsafe XCMaxwellShaderData* DataBase {
            get { return DataBase_1; }
            set { DataBase_1 = value; }
        }

        public unsafe WCMaxwellShaderInspector* Inspector {
            get { return Inspector_2; }
            set { Inspector_2 = value; }
        }

        /// <summary>
        /// Base setup stores the pointer directly in the field but assigns Data through the virtual
        /// property, so a subclass that overrides the setter sees the assignment.
        /// </summary>
        public virtual unsafe void InitInspector(WCMaxwellShaderInspector* Inspector, MaxwellShaderData Data)
        {
            this.Inspector_2 = Inspector;
            this.Data = Data;
            
        }
    }

    public partial class WCMaxwellShaderContainer : MaxwellShaderContainerBase
    {
        /// <summary>
        /// Private helper created only by InitInspector; it is null before the first call.
        /// </summary>
        private WCShaderContainer ShaderContainer_3;

        private WCShaderContainer ShaderContainer {
            get { return this.ShaderContainer_3; }
            set { this.ShaderContainer_3 = value; }
        }

        public override MaxwellShaderData Data {
            get { return base.data; }
            
        }

        public override unsafe void InitInspector(WCMaxwellShaderInspector* Inspector, MaxwellShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            // Each call builds a fresh WCShaderContainer, and the one from any earlier call is
            // dropped from ShaderContainer.
            WCShaderContainer scontainer = new WCShaderContainer();
            this.ShaderContainer = scontainer;
            ((ShaderInspectorBase)scontainer).InitInspector((XCShaderSubInspector*)Inspector, Data);
        }
    }
}
