// Stand-in for the native protection engine behind PROTECTION_ProtectionWrapper: the licence
// objects of this machine (none activated), the activation dialog, and the requests that dialog
// sends to the licence server (LicenceServer.cs), which refuses every one of them. It makes no key
// and nothing in it changes a licence's status.
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using PROTECTION_ProtectionWrapper;

internal static unsafe class ProtectionEngine
{
	/// <summary>
	/// The serial number pattern of the program (VMWindowActivation), e.g. "1234567-123456".
	/// </summary>
	private const string SerialPattern = @"^\d{6,9}-\d{6}$";

	private static WCProtectionInspector* Inspector;
	private static XCProtectionActivation* OpenDialog;

	// Local state of this machine: the serial number verified last with its request code, kept
	// for a manual activation, and the licence server's last answer. ResetLicenses clears them.
	private static string PendingSerial;
	private static string PendingRequestCode;
	private static string LastAnswer;

	/// <summary>
	/// The first argument of hidden mode (-artlantis from the main program, -batch from the batch).
	/// </summary>
	internal static string HiddenModeCaller { get; private set; }

	/// <summary>
	/// Creates the inspector over the licence objects once.
	/// </summary>
	internal static WCProtectionInspector* InitStart()
	{
		if (Inspector == null)
			Inspector = NativeText.New<WCProtectionInspector>();
		return Inspector;
	}

	/// <summary>
	/// Records who started the licence manager; hidden mode grants nothing.
	/// </summary>
	internal static void LaunchHiddenMode(string[] Args)
	{
		HiddenModeCaller = Args.Length > 0 ? Args[0] : null;
	}

	internal static bool CanQuit()
	{
		return OpenDialog == null;
	}

	/// <summary>
	/// Forgets the local state, then sends the licence objects again.
	/// </summary>
	internal static void ResetLicenses()
	{
		PendingSerial = null;
		PendingRequestCode = null;
		LastAnswer = null;
		if (Inspector != null)
			Module1.cvn((XCProtectionInspector*)Inspector);
	}

	#region Licence objects

	/// <summary>
	/// Reset, the licence of this machine, End.
	/// </summary>
	internal static void SendObjects()
	{
		XCProtectionObjectData Licence = MakeLicence();
		try
		{
			WCProtectionMgr.Instance.ResetProtectionObjectData();
			WCProtectionMgr.Instance.AddProtectionObjectData(&Licence);
			WCProtectionMgr.Instance.EndProtectionObjectData();
		}
		finally
		{
			FreeLicence(&Licence);
		}
	}

	internal static void RefreshObjects()
	{
		XCProtectionObjectData Licence = MakeLicence();
		try
		{
			WCProtectionMgr.Instance.RefreshProtectionObjectData(&Licence);
		}
		finally
		{
			FreeLicence(&Licence);
		}
	}

	/// <summary>
	/// The product's licence on this machine, used through the licence manager as a key client.
	/// It is never activated: only the licence server could activate it, and it refuses.
	/// </summary>
	private static XCProtectionObjectData MakeLicence()
	{
		int Major, Minor, Rev1, Rev2;
		WCEngine.Instance.GetVersionNumberOut(out Major, out Minor, out Rev1, out Rev2);
		AssemblyCompanyAttribute Company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(typeof(ProtectionEngine).Assembly, typeof(AssemblyCompanyAttribute));

		string Status = "No licence is activated on this machine.";
		if (PendingRequestCode != null)
			Status += string.Format(" Request code {0} (serial number {1}) waits for its response code.", PendingRequestCode, PendingSerial);
		if (LastAnswer != null)
			Status += " " + LastAnswer;

		XCProtectionObjectData Licence = new XCProtectionObjectData();
		Licence.mStatus = (int)WCProtectionObjectData.WEProtectionStatus.eLicenseNotFound;
		NativeText.Set(&Licence.mID, ApplicationID());
		NativeText.Set(&Licence.mName, WCTools.Version.ProductName());
		NativeText.Set(&Licence.mCompany, Company != null ? Company.Company : string.Empty);
		NativeText.Set(&Licence.mVersion, string.Format("{0}.{1}.{2}.{3}", Major, Minor, Rev1, Rev2));
		NativeText.Set(&Licence.mStatusString, Status);
		Licence.mResetAvailable = true;
		Licence.mActivateAvailable = true;
		Licence.mDeactivateAvailable = false;
		Licence.mIsKeyServer = false;
		Licence.mKeyServerRunning = false;
		NativeText.Set(&Licence.mKeyServerIP, string.Empty);
		Licence.mIsKeyClient = true;
		Licence.mKeyClientConnected = false;
		NativeText.Set(&Licence.mKeyClientIP, string.Empty);
		return Licence;
	}

	private static void FreeLicence(XCProtectionObjectData* Licence)
	{
		NativeText.Free(&Licence->mID);
		NativeText.Free(&Licence->mName);
		NativeText.Free(&Licence->mCompany);
		NativeText.Free(&Licence->mVersion);
		NativeText.Free(&Licence->mStatusString);
		NativeText.Free(&Licence->mKeyServerIP);
		NativeText.Free(&Licence->mKeyClientIP);
	}

	/// <summary>
	/// The product number the program gives (Install.txt), else the product's own, and this
	/// machine's code, e.g. "21-3F2A9C01".
	/// </summary>
	private static string ApplicationID()
	{
		int Product = WCEngine.Instance.GetProductNumber();
		if (Product == 0)
			Product = WCTools.Version.ProductNumber();
		return string.Format("{0}-{1}", Product, Hex(Environment.MachineName.ToUpperInvariant(), 4));
	}

	private static string Hex(string Text, int Bytes)
	{
		using (SHA1 Hash = SHA1.Create())
			return BitConverter.ToString(Hash.ComputeHash(Encoding.UTF8.GetBytes(Text)), 0, Bytes).Replace("-", "");
	}

	#endregion

	#region Activation dialog

	/// <summary>
	/// Opens the dialog for the licence ApplicationID; only one is open at a time. An activation
	/// shows the serial number and request code verified last, if any.
	/// </summary>
	internal static WCProtectionActivation* OpenActivation(bool IsActivate, string ApplicationID)
	{
		if (OpenDialog != null)
			CloseActivation(OpenDialog, true);

		WCProtectionActivation* Dialog = NativeText.New<WCProtectionActivation>();
		XCProtectionActivationData* Data = &Dialog->mBase.mData;
		NativeText.Set(&Dialog->mBase.mApplicationID, ApplicationID);
		Data->mActivationFlag = IsActivate;
		Data->mDisplaySerialNumber = IsActivate;
		NativeText.Set(&Data->mSerialNumber, IsActivate && PendingSerial != null ? PendingSerial : string.Empty);
		ShowRequestCode(Data, IsActivate ? PendingRequestCode : null);
		if (IsActivate)
		{
			NativeText.Set(&Data->mTitle, string.Format("Activation of licence {0}", ApplicationID));
			NativeText.Set(&Data->mInformativeMessage, "Enter your serial number to activate the licence online.\\nWithout internet access, send the request code and paste the response code you receive.");
		}
		else
		{
			NativeText.Set(&Data->mTitle, string.Format("Deactivation of licence {0}", ApplicationID));
			NativeText.Set(&Data->mInformativeMessage, "The licence server is asked to release the licence of this machine.");
		}
		OpenDialog = &Dialog->mBase;
		return Dialog;
	}

	/// <summary>
	/// Sends the dialog's record to the interface.
	/// </summary>
	internal static void SendActivation(XCProtectionActivation* Dialog)
	{
		WCProtectionMgr.Instance.UpdateProtectionActivation(&Dialog->mData);
	}

	/// <summary>
	/// Applies the change the record names: a serial number is verified against the pattern and
	/// gets its request code; a response code switches the dialog to manual activation. Nothing is
	/// sent to the licence server here.
	/// </summary>
	internal static bool ValidateChange(XCProtectionActivation* Dialog)
	{
		XCProtectionActivationData* Data = &Dialog->mData;
		bool Result = true;
		switch ((ProtectionActivationData.WEProtectionActivationAction)Data->mViewChangedWhat)
		{
			case ProtectionActivationData.WEProtectionActivationAction.kChangeSerialNumber:
				string Serial = NativeText.Read(Data->mSerialNumber);
				Result = IsSerial(Serial);
				if (Result)
				{
					PendingSerial = Serial;
					PendingRequestCode = RequestCode(Serial, NativeText.Read(Dialog->mApplicationID));
					Data->mManualFlag = false;
				}
				ShowRequestCode(Data, Result ? PendingRequestCode : null);
				break;
			case ProtectionActivationData.WEProtectionActivationAction.kChangeSerialEncodedFromWebRequest:
				Data->mManualFlag = !string.IsNullOrEmpty(NativeText.Read(Data->mSerialEncodedFromWebRequest));
				Result = Data->mManualFlag;
				break;
		}
		Data->mViewChangedWhat = (int)ProtectionActivationData.WEProtectionActivationAction.kChangeNothing;

		SendActivation(Dialog);
		if (Inspector != null)
			Module1.cvl((XCProtectionInspector*)Inspector);
		return Result;
	}

	/// <summary>
	/// Asks the licence server for what the dialog holds: a deactivation, an online activation, or
	/// the check of a response code. A serial number that doesn't match the pattern, or that was
	/// not verified, is refused here and nothing is sent. The server refuses; its answer is shown
	/// through an alert and kept, and the licence keeps its status.
	/// </summary>
	internal static bool Register(XCProtectionActivation* Dialog)
	{
		XCProtectionActivationData* Data = &Dialog->mData;
		string ApplicationID = NativeText.Read(Dialog->mApplicationID);
		string Serial = NativeText.Read(Data->mSerialNumber);
		string Request = NativeText.Read(Data->mSerialEncodedForWebRequest);

		string Answer;
		if (!Data->mActivationFlag)
		{
			Answer = LicenceServer.Deactivate(ApplicationID);
		}
		else if (!IsSerial(Serial) || Request != RequestCode(Serial, ApplicationID))
		{
			WCEngine.Instance.PlatformUserAlert(WCEngine.Instance.GetPlatformString("str_Alert_Protection_SerialNotValid"), WCEngine.WEAlertType.eTypeErrorOk,
				string.Format("The serial number \"{0}\" is not valid. Nothing was sent to the licence server.", Serial));
			return false;
		}
		else if (Data->mManualFlag)
		{
			Answer = LicenceServer.CheckResponse(ApplicationID, Serial, Request, NativeText.Read(Data->mSerialEncodedFromWebRequest));
		}
		else
		{
			Answer = LicenceServer.Activate(ApplicationID, Serial, Request);
		}

		LastAnswer = Answer;
		WCEngine.Instance.PlatformUserAlert(WCEngine.Instance.GetPlatformString("str_Alert_Protection_Refused"), WCEngine.WEAlertType.eTypeErrorOk, Answer);
		if (Inspector != null)
			Module1.cvl((XCProtectionInspector*)Inspector);
		return false;
	}

	internal static void CloseActivation(XCProtectionActivation* Dialog, bool Delete)
	{
		if (Dialog == OpenDialog)
			OpenDialog = null;
		if (Delete)
		{
			XCProtectionActivationData* Data = &Dialog->mData;
			NativeText.Free(&Data->mSerialNumber);
			NativeText.Free(&Data->mSerialEncodedForWebRequest);
			NativeText.Free(&Data->mSerialEncodedFromWebRequest);
			NativeText.Free(&Data->mTitle);
			NativeText.Free(&Data->mInformativeMessage);
			NativeText.Free(&Dialog->mApplicationID);
			NativeText.Delete(Dialog);
		}
	}

	/// <summary>
	/// The request code shows with the response code field; without one, both are hidden.
	/// </summary>
	private static void ShowRequestCode(XCProtectionActivationData* Data, string RequestCode)
	{
		NativeText.Set(&Data->mSerialEncodedForWebRequest, RequestCode ?? string.Empty);
		Data->mDisplaySerialEncodedForWebRequest = RequestCode != null;
		Data->mDisplaySerialEncodedFromWebRequest = RequestCode != null;
		if (RequestCode == null)
			NativeText.Set(&Data->mSerialEncodedFromWebRequest, string.Empty);
	}

	private static bool IsSerial(string Serial)
	{
		return Serial != null && Regex.IsMatch(Serial, SerialPattern);
	}

	/// <summary>
	/// What the user sends for a manual activation: the serial number and the licence of this
	/// machine, digested, e.g. "9C1F-03AB-77E2-5D10".
	/// </summary>
	private static string RequestCode(string Serial, string ApplicationID)
	{
		string Code = Hex(Serial + "|" + ApplicationID, 8);
		return string.Format("{0}-{1}-{2}-{3}", Code.Substring(0, 4), Code.Substring(4, 4), Code.Substring(8, 4), Code.Substring(12, 4));
	}

	#endregion
}
