/*
 * During InitInspector, creates a WCViewBaseContainer, initialises it with the same inspector
 * address and data object, and subscribes this object's Update to its UIUpdateInspector event.
 */
namespace Renderer
{
    using Melravan.Alhena;

    public partial class WCInsertionViewContainer : InsertionViewDataBinding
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

        public override InsertionViewData Data
        {
            get
            {
                return base.data;
            }
        }

        public override unsafe void InitInspector(WCInsertionInspector* Inspector, InsertionViewData Data)
        {
            base.Inspector = Inspector;
            base.Data = Data;
            WCViewBaseContainer container = new WCViewBaseContainer();
            // Each call makes a fresh container. It is then given the address unchanged, viewed as
            // XCViewInspector*, and this same data object.
            this.viewBaseContainer = container;
            ((ViewControllerBase) container).InitInspector((XCViewInspector*) Inspector, Data);
            // Subscribed only after the inner InitInspector returns, so an update raised during
            // that call does not reach Update. Setting ViewBaseContainer later leaves the handler
            // on the old container.
            this.viewBaseContainer.UIUpdateInspector += new ViewInspectorController.UpdateInspectorHandler(this.Update);
        }
    }
}
