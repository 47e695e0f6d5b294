// Stands in for the render engine's protection as the engine reads it: the licence of this machine,
// the key server and the user's account. The stand-in has no protection: no licence is ever found
// (the licence check never passes), the key server refuses every connection and every sign-in to
// the account is refused. Nothing is sent over the network.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The licence the protection found, and the key server it is connected to. Nothing here ever
	/// sets Found or KeyServerConnected.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLicence
	{
		public bool Found;
		public bool Studio;
		public bool Education;
		public int DayLeft;
		public AString SerialNumber;
		public bool KeyServerConnected;
		public AString KeyServerName;
		public AString KeyServerLicence;
		public AString KeyServerSerialNumber;
	}

	internal static class XCAccount
	{
		/// <summary>
		/// Signs the user in to the account service: the stand-in has none, so every sign-in is
		/// refused.
		/// </summary>
		public static bool SignIn(string User, string Password)
		{
			return false;
		}
	}
}
