namespace Renderer
{
	public partial class WCCreateObjectContainer
	{
		/// <summary>
		/// How a click in the preview picks the faces of the new object (a triangle, a plane, an
		/// object...): the dialog takes it and sends its data back.
		/// </summary>
		public unsafe void SetSelectionMode(CreateObjectData.WESelectionMode Mode)
		{
			XCDialog* Dialog = (XCDialog*)this.Inspector;
			((XCCreateObjectData*)Dialog->Data)->mCurrentMode = Mode;
			Dialog->Notify();
		}

		/// <summary>
		/// Drops the faces picked so far: nothing is left to make an object of.
		/// </summary>
		public unsafe void CancelSelectionMode()
		{
			XCDialog* Dialog = (XCDialog*)this.Inspector;
			((XCCreateObjectData*)Dialog->Data)->mOkState = false;
			Dialog->Notify();
		}
	}
}
