// Stands in for the render engine's dialog functions of FormsCPP: the key server connection and the
// altitude picking of the light coordinates dialog.
using Renderer;

internal static unsafe class FormsCPP
{
	/// <summary>
	/// The licence key server: the stand-in has none, so every connection is refused; nothing is
	/// sent anywhere.
	/// </summary>
	public static bool ConnectKeyServerDialog(XCKeyServerDialog* Dialog, bool ManualSearch)
	{
		return false;
	}

	public static void ToggleAltitudePickingMode(XCLightCoordinatesDialog* Dialog)
	{
		XCLightCoordinatesDialogData* Data = (XCLightCoordinatesDialogData*)Dialog->Base.Data;
		Data->mPickingState = !Data->mPickingState;
		Dialog->Base.Notify();
	}
}
