using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCGroundContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCGroundData* Source)
		{
			DataBase = Source;
			Data.mShowInfiniteGround = Source->mShowInfiniteGround;
			Data.mGroundPickingState = Source->mGroundPickingState;
			Data.mGroundAltitudeValue = Source->mGroundAltitudeValue;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(GroundData.WEGroundAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case GroundData.WEGroundAction.kChangeAll:
					DataBase->mShowInfiniteGround = Data.mShowInfiniteGround;
					DataBase->mGroundAltitudeValue = Data.mGroundAltitudeValue;
					break;
				case GroundData.WEGroundAction.kChangeAltitudeEdit:
					DataBase->mGroundAltitudeValue = Data.mGroundAltitudeValue;
					break;
				case GroundData.WEGroundAction.kChangeShowInfiniteGround:
					DataBase->mShowInfiniteGround = Data.mShowInfiniteGround;
					break;
			}
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
