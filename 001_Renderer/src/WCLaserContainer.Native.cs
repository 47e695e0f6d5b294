using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCLaserContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCLaserData* Source)
		{
			DataBase = Source;
			Data.mDistanceToPlane = Source->mDistanceToPlane;
			Data.mActiveFlag = Source->mActiveFlag;
			Data.mEditEnableState = Source->mEditEnableState;
			Data.mPickingPlaneState = Source->mPickingPlaneState;
			Data.mPickingDistanceState = Source->mPickingDistanceState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(LaserData.WEViewAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case LaserData.WEViewAction.kChangeAll:
					DataBase->mDistanceToPlane = Data.mDistanceToPlane;
					DataBase->mActiveFlag = Data.mActiveFlag;
					break;
				case LaserData.WEViewAction.kChangeLaserActiveFlag:
					DataBase->mActiveFlag = Data.mActiveFlag;
					break;
				case LaserData.WEViewAction.kChangeDistanceToPlane:
					DataBase->mDistanceToPlane = Data.mDistanceToPlane;
					break;
			}
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
