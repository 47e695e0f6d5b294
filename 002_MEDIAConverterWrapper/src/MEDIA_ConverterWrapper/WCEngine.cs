using System;

namespace MEDIA_ConverterWrapper
{

	/// <summary>
	/// Singleton facade of the media converter: the program subscribes to its events, and the
	/// native media manager reports through the relays below; every relay tolerates a missing
	/// subscriber.
	/// </summary>
	public class WCEngine
	{
		public WCTools.WIConfig WManagedConfig { get; set; }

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

		/// <summary>
		/// Convert: an older version's media is rewritten into the library; Import: a media file
		/// is copied into a category of the library.
		/// </summary>
		public enum WEMediaProgressType
		{
			Convert,
			Import
		}

		public delegate WCEngine.WEAlertAnswer PlatformUserAlertHandler(string StringID, WCEngine.WEAlertType AlertType, string Message);
		public event WCEngine.PlatformUserAlertHandler UIPlatformUserAlert;

		public WCEngine.WEAlertAnswer PlatformUserAlert(string StringID, WCEngine.WEAlertType AlertType, string Message)
		{
			WCEngine.PlatformUserAlertHandler uIPlatformUserAlert = this.UIPlatformUserAlert;
			if (uIPlatformUserAlert != null)
			{
				return uIPlatformUserAlert(StringID, AlertType, Message);
			}
			// With no subscriber the alert counts as acknowledged with Ok.
			return WCEngine.WEAlertAnswer.eAnswerOk;
		}

		public delegate void GetVersionNumberOutHandler(out int Major, out int Minor, out int Rev1, out int Rev2);
		public event WCEngine.GetVersionNumberOutHandler UIGetVersionNumberOut;

		public void GetVersionNumberOut(out int Major, out int Minor, out int Rev1, out int Rev2)
		{
			WCEngine.GetVersionNumberOutHandler uIGetVersionNumberOut = this.UIGetVersionNumberOut;
			if (uIGetVersionNumberOut != null)
			{
				uIGetVersionNumberOut(out Major, out Minor, out Rev1, out Rev2);
			}
			else
			{
				Major = 0;
				Minor = 0;
				Rev1 = 0;
				Rev2 = 0;
			}
		}

		public delegate void SetBlockingModeHandler(bool Enable);
		public event WCEngine.SetBlockingModeHandler UISetBlockingMode;

		public void SetBlockingMode(bool Enable)
		{
			WCEngine.SetBlockingModeHandler uISetBlockingMode = this.UISetBlockingMode;
			if (uISetBlockingMode != null)
			{
				uISetBlockingMode(Enable);
			}
		}

		public delegate void ProgressMessageHandler(WCEngine.WEMediaProgressType MessageType, double Percentage, string MediaV4Path);
		public event WCEngine.ProgressMessageHandler UIProgressMessage;

		public void ProgressMessage(WCEngine.WEMediaProgressType MessageType, double Percentage, string MediaV4Path)
		{
			WCEngine.ProgressMessageHandler uIProgressMessage = this.UIProgressMessage;
			if (uIProgressMessage != null)
			{
				uIProgressMessage(MessageType, Percentage, MediaV4Path);
			}
		}

		/// <summary>
		/// Starts the media manager on the library folder, then has it convert the older version's
		/// media (its user folder, WCTools.Helpers.GetConfigPreviousFolder) in the background, once
		/// the calling thread is free: the program hooks blocking mode and progress right after
		/// this call.
		/// </summary>
		public void Init()
		{
			this.MediaManagerWrapper = new WCMediaManagerWrapper();
			this.MediaManagerWrapper.Init(WCTools.Helpers.GetMediaFolder());
			this.MediaManagerWrapper.ConvertV4(WCTools.Helpers.GetConfigPreviousFolder());
		}

		public string GetMediaPath()
		{
			return WCTools.Helpers.GetMediaFolder();
		}

		/// <summary>
		/// The text of a key in the translation file of the current culture (English when that one
		/// is missing); a key the file doesn't hold, or any key without a file, comes back as itself.
		/// </summary>
		public string GetPlatformString(string StringID)
		{
			return WCTools.Translation.GetString(null, StringID);
		}

		public WCMediaManagerWrapper MediaManagerWrapper { get; private set; }

		public static WCEngine Instance
		{
			get
			{
				return WCEngine.instance;
			}
		}

		private static WCEngine instance = new WCEngine();
	}
}
