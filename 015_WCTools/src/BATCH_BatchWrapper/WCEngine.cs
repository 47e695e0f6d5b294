/*
 * A process-wide engine object, reached through the static Instance, that forwards native
 * callbacks to UI event handlers. Each callback copies its event into a local before invoking it,
 * so a handler removed on another thread between the check and the call cannot cause a null
 * invocation. With no handler attached, each call falls back to a fixed answer: Ok for alerts,
 * demo for the license choice, null for the language and zeros for version numbers. Key server
 * data is refreshed and forwarded only while ShowKeyServer has marked the container open.
 */
using System;

namespace BATCH_BatchWrapper
{

	public partial class WCEngine
	{
		public WCTools.WIConfig WManagedConfig { get; set; }

		public delegate void UpdateImageHandler(IntPtr bmp);
		public event UpdateImageHandler UIUpdateImage;

		/// <summary>
		/// Raises the same event as UpdateImage.
		/// </summary>
		protected void raise_UIUpdateImage(IntPtr value0)
		{
			UpdateImageHandler updateImageHandler = this.UIUpdateImage;
			if (updateImageHandler != null)
			{
				updateImageHandler(value0);
			}
		}

		public void UpdateImage(IntPtr bmp)
		{
			UpdateImageHandler uIUpdateImage = this.UIUpdateImage;
			if (uIUpdateImage != null)
			{
				uIUpdateImage(bmp);
			}
		}

		public enum WEAlertAnswer
		{
			eAnswerOk,
			eAnswerYes,
			eAnswerNo,
			eAnswerCancel
		}

		public enum WEAlertType
		{
			eTypeOk,
			eTypeYesNo,
			eTypeYesNoCancel,
			eTypeQuit,
			eTypeReplaceInstance,
			eTypeCriticalOk,
			eTypeCriticalYesNo,
			eTypeCriticalQuit,
			eTypeErrorOk,
			eTypeErrorYesNo,
			eTypeErrorQuit
		}

		public delegate WCEngine.WEAlertAnswer PlatformUserAlertHandler(string StringID, WCEngine.WEAlertType AlertType, string Message);
		public event WCEngine.PlatformUserAlertHandler UIPlatformUserAlert;

		protected WCEngine.WEAlertAnswer raise_UIPlatformUserAlert(string value0, WCEngine.WEAlertType value1, string value2)
		{
			WCEngine.PlatformUserAlertHandler platformUserAlertHandler = this.UIPlatformUserAlert;
			if (platformUserAlertHandler != null)
			{
				return platformUserAlertHandler(value0, value1, value2);
			}
			// With no alert handler, the answer is eAnswerOk for every alert type, including
			// yes/no and quit alerts.
			return WCEngine.WEAlertAnswer.eAnswerOk;
		}

		public enum WELicenseAnswer
		{
			eDemo,
			eKeyServer,
			eActivated,
			eQuit
		}

		public delegate WCEngine.WELicenseAnswer ShowLicenseChoiceDialogHandler(bool DemoAvailable, string Message);
		public event WCEngine.ShowLicenseChoiceDialogHandler UIShowLicenseChoiceDialog;

		protected WCEngine.WELicenseAnswer raise_UIShowLicenseChoiceDialog(bool value0, string value1)
		{
			WCEngine.ShowLicenseChoiceDialogHandler showLicenseChoiceDialogHandler = this.UIShowLicenseChoiceDialog;
			if (showLicenseChoiceDialogHandler != null)
			{
				return showLicenseChoiceDialogHandler(value0, value1);
			}
			// With no handler, the license choice defaults to eDemo, even when DemoAvailable is
			// false.
			return WCEngine.WELicenseAnswer.eDemo;
		}

		public delegate void EndProcessHandler();
		public event WCEngine.EndProcessHandler UIEndProcess;

		protected void raise_UIEndProcess()
		{
			WCEngine.EndProcessHandler endProcessHandler = this.UIEndProcess;
			if (endProcessHandler != null)
			{
				endProcessHandler();
			}
		}

		public void EndProcess()
		{
			WCEngine.EndProcessHandler uIEndProcess = this.UIEndProcess;
			if (uIEndProcess != null)
			{
				uIEndProcess();
			}
		}

		public delegate string GetLangHandler();
		public event WCEngine.GetLangHandler UIGetLang;

		protected string raise_UIGetLang()
		{
			WCEngine.GetLangHandler getLangHandler = this.UIGetLang;
			if (getLangHandler != null)
			{
				return getLangHandler();
			}
			return null;
		}

		public string GetLang()
		{
			WCEngine.GetLangHandler uIGetLang = this.UIGetLang;
			string result;
			if (uIGetLang != null)
			{
				result = uIGetLang();
			}
			else
			{
				result = null;
			}
			return result;
		}

		public delegate void GetVersionNumberOutHandler(out int Major, out int Minor, out int Rev1, out int Rev2);
		public event WCEngine.GetVersionNumberOutHandler UIGetVersionNumberOut;

		/// <summary>
		/// The ref arguments keep their incoming values when no handler is attached, unlike
		/// GetVersionNumberOut, which zeroes them.
		/// </summary>
		protected void raise_UIGetVersionNumberOut(ref int value0, ref int value1, ref int value2, ref int value3)
		{
			WCEngine.GetVersionNumberOutHandler getVersionNumberOutHandler = this.UIGetVersionNumberOut;
			if (getVersionNumberOutHandler != null)
			{
				getVersionNumberOutHandler(out value0, out value1, out value2, out value3);
			}
		}

		public void GetVersionNumberOut(out int Major, out int Minor, out int Rev1, out int Rev2)
		{
			WCEngine.GetVersionNumberOutHandler uIGetVersionNumberOut = this.UIGetVersionNumberOut;
			if (uIGetVersionNumberOut != null)
			{
				uIGetVersionNumberOut(out Major, out Minor, out Rev1, out Rev2);
			}
			else
			{
				// Out parameters must be assigned, so all four become 0 when no handler is
				// attached.
				Major = 0;
				Minor = 0;
				Rev1 = 0;
				Rev2 = 0;
			}
		}

		public delegate void UpdateKeyServerParamHandler(WCKeyServerContainer Container);
		public event WCEngine.UpdateKeyServerParamHandler UIUpdateKeyServerParam;

		protected void raise_UIUpdateKeyServerParam(WCKeyServerContainer value0)
		{
			WCEngine.UpdateKeyServerParamHandler updateKeyServerParamHandler = this.UIUpdateKeyServerParam;
			if (updateKeyServerParamHandler != null)
			{
				updateKeyServerParamHandler(value0);
			}
		}

		public unsafe void UpdateKeyServerParam(XCKeyServerData* Data)
		{
			// While the key server view is closed, both the conversion and the notification are
			// skipped, so updates that arrive after CloseKeyServer are dropped.
			if (this.KeyServerContainer.mIsOpen)
			{
				// Data is copied into the shared container first, and handlers receive that same
				// container object on every update.
				this.KeyServerContainer.ToManaged(Data);
				WCEngine.UpdateKeyServerParamHandler uIUpdateKeyServerParam = this.UIUpdateKeyServerParam;
				if (uIUpdateKeyServerParam != null)
				{
					uIUpdateKeyServerParam(this.KeyServerContainer);
				}
			}
		}

		public unsafe bool CanStartupApplication()
		{
			return Module1.ewz((XCBaseApplication4*)Module1.ewt());
		}

		public unsafe void ShowKeyServer()
		{
			// The flag is set before the native call, so any update that call triggers
			// synchronously is already forwarded.
			this.KeyServerContainer.mIsOpen = true;
			Module1.elh(this.KeyServerContainer.Inspector);
		}

		public unsafe void CloseKeyServer()
		{
			// Cleared before the native close, so updates raised while closing are ignored.
			this.KeyServerContainer.mIsOpen = false;
			Module1.elk(this.KeyServerContainer.Inspector, 1);
		}

		public bool IsInitialized { get; set; }

		public bool IsBenchmark { get; set; }

		public static WCEngine Instance
		{
			get
			{
				return WCEngine.instance;
			}
		}

		private WCKeyServerContainer KeyServerContainer { get; set; }

		/// <summary>
		/// Created by the static initializer when the type is first used; Instance returns this
		/// object.
		/// </summary>
		private static WCEngine instance = new WCEngine();
	}
}
