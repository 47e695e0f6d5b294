/*
 * During InitInspector, creates a WCViewBaseContainer, initialises it with the same inspector
 * address and VRObjectData object, and subscribes this object's Update to its UIUpdateInspector
 * event.
 */
namespace Renderer
{
    using Melravan.Alhena;

    public partial class WCVRObjectContainer : VRObjectDataBinding
    {
        private WCViewBaseContainer viewBaseContainer;

        public WCViewBaseContainer ViewBaseContainer
        {
            get
            {
                return this.viewBaseContainer;
            }
            set
            {
                this.viewBaseContainer = value;
            }
        }

        public override VRObjectData Data
        {
            get
            {
                return base.data;
            }
        }

        public override unsafe void InitInspector(WCVRObjectInspector* Inspector, VRObjectData Data)
        {
            base.Inspector = Inspector;
            base.Data = Data;
            WCViewBaseContainer container = new WCViewBaseContainer();
            // A fresh container on every call. It receives the address unchanged, viewed as
            // XCViewInspector*, and this same data object.
            this.viewBaseContainer = container;
            ((ViewControllerBase) container).InitInspector((XCViewInspector*) Inspector, Data);
            // Added after the inner InitInspector returns, so an update raised during that call
            // does not reach Update. Replacing ViewBaseContainer later does not move the handler.
            this.viewBaseContainer.UIUpdateInspector += new ViewInspectorController.UpdateInspectorHandler(this.Update);
        }
    }
}
