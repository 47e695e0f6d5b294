namespace Renderer
{
	public partial class WCGrassFallOffPickingContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCGrassFallOffPickingData* Source)
		{
			DataBase = Source;
			Data.mFallOffStartValue = Source->mFallOffStartValue;
			Data.mFallOffEndValue = Source->mFallOffEndValue;
		}
	}
}
