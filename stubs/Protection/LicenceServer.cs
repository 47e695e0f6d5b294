// Stand-in for the licence server that the protection engine asks to activate or deactivate a
// licence. Nothing is sent over the network: each request gets the server's refusal, worded from
// the request. No answer grants anything, so no licence is ever activated or deactivated.

internal static class LicenceServer
{
	/// <summary>
	/// Online activation of a serial number for this machine's request code.
	/// </summary>
	internal static string Activate(string ApplicationID, string SerialNumber, string RequestCode)
	{
		return string.Format("The licence server refused to activate serial number {0} for licence {1} (request code {2}).",
			SerialNumber, ApplicationID, RequestCode);
	}

	/// <summary>
	/// Manual activation: the response code pasted by the user for a request code.
	/// </summary>
	internal static string CheckResponse(string ApplicationID, string SerialNumber, string RequestCode, string ResponseCode)
	{
		return string.Format("The licence server does not know response code {0} for request code {1} of serial number {2} (licence {3}).",
			ResponseCode, RequestCode, SerialNumber, ApplicationID);
	}

	internal static string Deactivate(string ApplicationID)
	{
		return string.Format("The licence server refused to deactivate licence {0}.", ApplicationID);
	}
}
