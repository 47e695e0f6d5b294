/*
 * Billboard object inspector that wraps a WCObjectBaseContainer sharing its native inspector and
 * data, set up the same way as the animated object container.
 */
using System.Windows.Media.Media3D;

namespace Renderer
{
	public partial class WCBillboardObjectContainer : BillboardObjectBase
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

		public override BillboardObjectData Data
		{
			get
			{
				return base.data;
			}
		}

		/// <summary>
		/// Sets this object's inspector and data, then builds the sub-container and hands it the
		/// same inspector cast to XCObjectSubInspector*.
		/// </summary>
		public override unsafe void InitInspector(WCBillboardObjectInspector* Inspector, BillboardObjectData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			WCObjectBaseContainer objectBaseContainer = new WCObjectBaseContainer();
			this.objectContainer = objectBaseContainer;
			((ObjectEditorBase)objectBaseContainer).InitInspector((XCObjectSubInspector*)((void*)Inspector), Data);
			// Update requests raised by the object container come back to this container's Update.
			this.objectContainer.UIUpdateInspector += new ObjectUpdatableEditorBase.UpdateInspectorHandler(this.Update);
		}
	}
}
