using System;
using System.Runtime.CompilerServices;
using WCTools;

namespace PROTECTION_ProtectionWrapper
{
	public partial class WCEngine
	{
		private GetProductNumberHandler getProductNumberHandler;
		private bool startInspector;

		public delegate int GetProductNumberHandler();
		public event GetProductNumberHandler UIGetProductNumber
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { getProductNumberHandler = (GetProductNumberHandler)Delegate.Combine(getProductNumberHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { getProductNumberHandler = (GetProductNumberHandler)Delegate.Remove(getProductNumberHandler, value); }
		}

		/// <summary>
		/// The product number the interface gives, 0 when none is subscribed.
		/// </summary>
		public int GetProductNumber()
		{
			GetProductNumberHandler handler = getProductNumberHandler;
			if (handler != null)
				return handler();
			return 0;
		}

		/// <summary>
		/// The engine's way to ask the user: raises UIPlatformUserAlert.
		/// </summary>
		internal WEAlertAnswer PlatformUserAlert(string StringID, WEAlertType AlertType, string Message)
		{
			return raise_UIPlatformUserAlert(StringID, AlertType, Message);
		}

		/// <summary>
		/// The text of StringID in the translation file of the language the interface gives
		/// (Helpers.GetTranslationFilePath, English by default): elements &lt;String ID="..."&gt;text&lt;/String&gt;.
		/// A key found nowhere comes back as itself.
		/// </summary>
		public string GetPlatformString(string StringID)
		{
			string Lang = GetLang();
			return Translation.GetString(string.IsNullOrEmpty(Lang) ? "en" : Lang, StringID);
		}

		/// <summary>
		/// Starts the engine: its inspector over the licence objects and the activation container.
		/// With StartInspector, InitEnd starts the inspector, which then sends the licence objects.
		/// </summary>
		public unsafe void InitStart(bool StartInspector)
		{
			startInspector = StartInspector;
			if (!IsInitialized)
				WCProtectionMgr.Instance.InitInspector(ProtectionEngine.InitStart());
			IsInitialized = true;
		}

		public void InitEnd()
		{
			if (startInspector)
				WCProtectionMgr.Instance.Start();
		}

		/// <summary>
		/// The licence manager started by another program (-artlantis, -batch): the engine records
		/// the caller and grants nothing.
		/// </summary>
		public void LaunchHiddenMode(string[] Args)
		{
			ProtectionEngine.LaunchHiddenMode(Args);
		}

		/// <summary>
		/// False while an activation dialog is open.
		/// </summary>
		public bool CanQuit()
		{
			return ProtectionEngine.CanQuit();
		}

		/// <summary>
		/// Clears this machine's local licence state; the licence objects are sent again.
		/// </summary>
		public void ResetLicenses()
		{
			ProtectionEngine.ResetLicenses();
		}
	}
}
