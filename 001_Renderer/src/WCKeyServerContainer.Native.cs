using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCKeyServerContainer
	{
		/// <summary>
		/// What a change of the key server's address asks the dialog to check again: the licence,
		/// the serial number (flags, combined).
		/// </summary>
		public enum ActionType
		{
			kLicense = 1,
			kSerialNumber = 2
		}

		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCKeyServerData* Source)
		{
			DataBase = Source;
			Data.mIPPart1 = Source->mIPPart1;
			Data.mIPPart2 = Source->mIPPart2;
			Data.mIPPart3 = Source->mIPPart3;
			Data.mIPPart4 = Source->mIPPart4;
			Data.mPort = Source->mPort;
		}

		/// <summary>
		/// Copies the key server address from Data into the native data, then lets the dialog apply it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(int Action)
		{
			if (DataBase == null) { return false; }
			DataBase->mIPPart1 = Data.mIPPart1;
			DataBase->mIPPart2 = Data.mIPPart2;
			DataBase->mIPPart3 = Data.mIPPart3;
			DataBase->mIPPart4 = Data.mIPPart4;
			DataBase->mPort = Data.mPort;
			return Inspector->Base.ValidateChange(Action);
		}
	}
}
