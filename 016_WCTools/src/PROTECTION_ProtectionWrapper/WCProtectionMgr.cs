namespace PROTECTION_ProtectionWrapper
{
	public partial class WCProtectionMgr
	{
		/// <summary>
		/// Called by WCEngine.InitStart: the engine's inspector, and the one activation container
		/// that every activation dialog fills.
		/// </summary>
		internal unsafe void InitInspector(WCProtectionInspector* Inspector)
		{
			WCPInspector = Inspector;
			ProtectionActivationContainer = new WCProtectionActivationContainer();
		}

		/// <summary>
		/// Opens the engine's activation (IsActivate) or deactivation dialog for the licence
		/// ApplicationID; its first record arrives through UIUpdateProtectionActivation.
		/// </summary>
		public unsafe void OpenProtectionActivation(bool IsActivate, string ApplicationID)
		{
			WCProtectionActivation* Dialog = ProtectionEngine.OpenActivation(IsActivate, ApplicationID);
			ProtectionActivationContainer.InitInspector(Dialog, ProtectionActivationContainer.Data);
			ProtectionActivationContainer.mIsOpen = true;
			ProtectionEngine.SendActivation((XCProtectionActivation*)Dialog);
		}
	}
}
