/*
 * Animation inspector built on a WCViewBaseContainer, which receives the same native inspector and
 * AnimationData and reports back through UIUpdateInspector.
 */
using System.Windows.Media.Media3D;

namespace Renderer
{
	public partial class WCAnimationContainer : AnimationBase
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

		public override AnimationData Data
		{
			get
			{
				return base.data;
			}
		}

		public override unsafe void InitInspector(WCAnimationInspector* Inspector, AnimationData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			// The view container receives the address held in Inspector, reinterpreted as its view
			// inspector pointer type.
			WCViewBaseContainer wcviewBaseContainer = new WCViewBaseContainer();
			this.viewBaseContainer = wcviewBaseContainer;
			((ViewControllerBase)wcviewBaseContainer).InitInspector((Melravan.Alhena.XCViewInspector*)((void*)Inspector), Data);
			// Update requests from the view container are routed to this container's Update.
			this.viewBaseContainer.UIUpdateInspector += new ViewInspectorController.UpdateInspectorHandler(this.Update);
		}
	}
}
