// Stand-in for the native key-server client: the key server always refuses, so no connection is
// ever made and no licence is ever given; nothing is sent over the network.
internal static unsafe class CAW_KeyServerWrapper
{
	internal static bool RWConnectToKeyServer(WCKeyServerDialog* Dialog, bool inManualSearch)
	{
		return false;
	}
}
