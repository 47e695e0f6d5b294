namespace Renderer
{
	public partial class WCReaffectMaterialContainer
	{
		/// <summary>
		/// The name of the material to make (TryCreateMaterial): the dialog takes it and sends its
		/// data back.
		/// </summary>
		public unsafe void SetNewMaterialName(string Name)
		{
			XCDialog* Dialog = (XCDialog*)this.Inspector;
			((XCReaffectMaterialData*)Dialog->Data)->mNewMaterialName.Set(Name);
			Dialog->Notify();
		}
	}
}
