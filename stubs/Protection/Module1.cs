// Stand-in for the native functions of the protection engine that PROTECTION_ProtectionWrapper
// calls under their native names (Module1): the activation dialog's Register and close, the
// inspector's Refresh/Start/Update/Stop, and NativeInterop.NativeHandle's assign and destroy.
using NativeInterop;

internal static unsafe class Module1
{
	/// <summary>
	/// Register: sends the activation dialog's request to the licence server.
	/// </summary>
	internal static bool cve(XCProtectionActivation* Activation)
	{
		return ProtectionEngine.Register(Activation);
	}

	/// <summary>
	/// Closes the activation dialog; a non-zero Delete frees it.
	/// </summary>
	internal static void cvo(XCProtectionActivation* Activation, int Delete)
	{
		ProtectionEngine.CloseActivation(Activation, Delete != 0);
	}

	/// <summary>
	/// Refresh: sends the licence objects again.
	/// </summary>
	internal static void cvn(XCProtectionInspector* Inspector)
	{
		if (Inspector->mStarted)
			ProtectionEngine.SendObjects();
	}

	/// <summary>
	/// Start: the inspector sends the licence objects, now and on each later change.
	/// </summary>
	internal static void cvm(XCProtectionInspector* Inspector)
	{
		Inspector->mStarted = true;
		ProtectionEngine.SendObjects();
	}

	/// <summary>
	/// Update: refreshes each licence object in place.
	/// </summary>
	internal static void cvl(XCProtectionInspector* Inspector)
	{
		if (Inspector->mStarted)
			ProtectionEngine.RefreshObjects();
	}

	/// <summary>
	/// Stop: the inspector sends nothing more.
	/// </summary>
	internal static void cvk(XCProtectionInspector* Inspector)
	{
		Inspector->mStarted = false;
	}

	/// <summary>
	/// NativeHandle assign: the handle owns nothing here, so its bytes are copied.
	/// </summary>
	internal static void crf(NativeHandle* Target, NativeHandle* Source)
	{
		*Target = *Source;
	}

	/// <summary>
	/// NativeHandle destroy.
	/// </summary>
	internal static void cnp(NativeHandle* Target)
	{
		*Target = default(NativeHandle);
	}
}
