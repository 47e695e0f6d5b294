/*
 * Animated object inspector that delegates to a WCObjectBaseContainer and listens for its update
 * requests.
 */
using System.Windows.Media.Media3D;

namespace Renderer
{
	public partial class WCAnimatedObjectContainer : AnimatedObjectBase
	{
		private WCObjectBaseContainer objectContainer;

		public WCObjectBaseContainer ObjectContainer
		{
			get
			{
				return this.objectContainer;
			}
			set
			{
				this.objectContainer = value;
			}
		}

		public override AnimatedObjectData Data
		{
			get
			{
				return base.data;
			}
		}

		public override unsafe void InitInspector(WCAnimatedObjectInspector* Inspector, AnimatedObjectData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			// The sub-container is stored before its InitInspector runs. It receives the same
			// inspector address cast to XCObjectSubInspector*, together with this object's data.
			WCObjectBaseContainer objectBaseContainer = new WCObjectBaseContainer();
			this.objectContainer = objectBaseContainer;
			((ObjectEditorBase)objectBaseContainer).InitInspector((XCObjectSubInspector*)((void*)Inspector), Data);
			// Wires UIUpdateInspector to this container's Update. Each InitInspector call builds a
			// new container and a new subscription.
			this.objectContainer.UIUpdateInspector += new ObjectUpdatableEditorBase.UpdateInspectorHandler(this.Update);
		}
	}
}
