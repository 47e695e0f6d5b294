/*
 * During InitInspector, creates an inner WCShaderContainer and passes it the same inspector
 * address and data object. Data is overridden only to read the shared field, so writes still use
 * the inherited setter.
 */
namespace Renderer
{
    using Melravan.Alhena;

    public partial class WCDoschShaderContainer : DoschShaderDataBinding
    {
        private WCShaderContainer shaderContainer;

        private WCShaderContainer ShaderContainer
        {
            get
            {
                return this.shaderContainer;
            }
            set
            {
                this.shaderContainer = value;
            }
        }

        public override DoschShaderData Data
        {
            get
            {
                return base.data;
            }
        }

        public override unsafe void InitInspector(WCDoschShaderInspector* Inspector, DoschShaderData Data)
        {
            base.Inspector = Inspector;
            base.Data = Data;
            WCShaderContainer container = new WCShaderContainer();
            // Each call replaces any earlier container. The new one is given the same address
            // viewed as XCShaderSubInspector* and this same data object, so both see every change
            // to it.
            this.shaderContainer = container;
            ((ShaderInspectorBase) container).InitInspector((XCShaderSubInspector*) Inspector, Data);
        }
    }
}
