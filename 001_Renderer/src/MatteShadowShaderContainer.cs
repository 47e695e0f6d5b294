//  MatteShadowShaderContainer.cs
//  Alhena

namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Keeps a MatteShadowShaderData object together with raw pointers to a native
    /// XCMatteShadowShaderData and a WCMatteShadowShaderInspector, in the same shape as the grass
    /// container. The base only stores these values and declares ToManaged and ValidateChange as
    /// abstract. WCMatteShadowShaderContainer adds a private WCShaderContainer, which its
    /// InitInspector creates and initializes with the same data and the inspector pointer cast to
    /// XCShaderSubInspector*.
    /// </summary>
    public abstract class MatteShadowShaderContainerBase
    {
        private MatteShadowShaderData data_0;
        private unsafe XCMatteShadowShaderData* DataBase_1;
        private unsafe WCMatteShadowShaderInspector* Inspector_2;

        public abstract unsafe void ToManaged(XCMatteShadowShaderData* Source);

        /// <summary>
        /// The result is marshaled as a one-byte bool; the action argument is ShaderData's
        /// WEShaderAction type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);

        protected MatteShadowShaderData data {
            get { return this.data_0; }
            set { this.data_0 = value; }
        }

        public virtual MatteShadowShaderData Data {
            get {
                return data_0;
            }
            set {
                data_0 = value;
            }
        }

        /// <summary>
        /// The pointer is only stored and returned; InitInspector does not set it, so it stays null
        /// until assigned through this property.
        /// </summary>
        public unsafe XCMatteShadowShaderData* DataBase {
            get { return DataBase_1; }
            set { DataBase_1 = value; }
        }

        public unsafe WCMatteShadowShaderInspector* Inspector {
            get { return Inspector_2; }
            set { Inspector_2 = value; }
        }

        public virtual unsafe void InitInspector(WCMatteShadowShaderInspector* Inspector, MatteShadowShaderData Data)
        {
            this.Inspector_2 = Inspector;
            this.Data = Data;
            
        }
    }

    public partial class WCMatteShadowShaderContainer : MatteShadowShaderContainerBase
         {
        private WCShaderContainer ShaderContainer_3;

        private WCShaderContainer ShaderContainer {
            get { return this.ShaderContainer_3; }
            set { this.ShaderContainer_3 = value; }
        }

        /// <summary>
        /// Getter-only override; writing Data still reaches the base setter and thus data_0.
        /// </summary>
        public override MatteShadowShaderData Data {
            get { return base.data; }
            
        }

        public override unsafe void InitInspector(WCMatteShadowShaderInspector* Inspector, MatteShadowShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            WCShaderContainer scontainer = new WCShaderContainer();
            this.ShaderContainer = scontainer;
            ((ShaderInspectorBase)scontainer).InitInspector((XCShaderSubInspector*)Inspector, Data);
        }
    }
}
