/*
 * Managed mirrors of license protection state, plus two singletons that connect native code to
 * managed subscribers. Native records arrive as XCProtectionObjectData or
 * XCProtectionActivationData pointers. WCProtectionMgr converts them to WCProtectionObjectData or
 * fills the shared WCProtectionActivationContainer, then hands the result to whichever handlers
 * have subscribed to its events. Calls going the other way pass stored native pointers straight to
 * Module1 routines. WCEngine works the same way: native code asks subscribers for an alert answer,
 * the language code or the version numbers, and gets fixed fallbacks when no one is subscribed.
 * Both singletons are created eagerly, so all callers share one set of subscriber lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace PROTECTION_ProtectionWrapper
{
	#region Managed DataBase

	public partial class WCProtectionObjectData : INotifyPropertyChanged
	{
		/// <summary>
		/// Raised only by Update and OnPropertyChanged; the plain property setters below never
		/// raise it, so setting a property directly does not refresh bound views.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// License states held in mStatus; each member's integer value follows its position,
		/// starting with eLicenseDemo as 0.
		/// </summary>
		public enum WEProtectionStatus
		{
			eLicenseDemo,
			eLicenseDateLimited,
			eLicenseTimeLimited,
			eLicenseNotFound,
			eLicenseExpired,
			eLicenseValid
		}

		/// <summary>
		/// Copies the delegate to a local first, so an unsubscribe on another thread between the
		/// null check and the call cannot cause a null invocation; with no subscribers nothing
		/// happens.
		/// </summary>
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(sender, e);
		}

		WCProtectionObjectData.WEProtectionStatus status;
		public WCProtectionObjectData.WEProtectionStatus mStatus
		{
			get { return status; }
			set { status = value; }
		}
		string id;
		public string mID
		{
			get { return id; }
			set { id = value; }
		}
		string name;
		public string mName
		{
			get { return name; }
			set { name = value; }
		}
		string company;
		public string mCompany
		{
			get { return company; }
			set { company = value; }
		}
		string version;
		public string mVersion
		{
			get { return version; }
			set { version = value; }
		}
		string statusString;
		public string mStatusString
		{
			get { return statusString; }
			set { statusString = value; }
		}
		bool resetAvailable;
		public bool mResetAvailable
		{
			// U1 marshals the bool as a single byte, matching a one-byte native bool rather than
			// the default four-byte Win32 BOOL; every bool property below uses the same
			// marshalling.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return resetAvailable; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { resetAvailable = value; }
		}
		bool activateAvailable;
		public bool mActivateAvailable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return activateAvailable; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { activateAvailable = value; }
		}
		bool deactivateAvailable;
		public bool mDeactivateAvailable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return deactivateAvailable; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { deactivateAvailable = value; }
		}

		bool isKeyServer;
		public bool mIsKeyServer
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return isKeyServer; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { isKeyServer = value; }
		}

		bool keyServerRunning;
		public bool mKeyServerRunning
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return keyServerRunning; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { keyServerRunning = value; }
		}

		int keyServerAllowedClients;
		public int mKeyServerAllowedClients
		{
			get { return keyServerAllowedClients; }
			set { keyServerAllowedClients = value; }
		}

		int keyServerConnectedClients;
		public int mKeyServerConnectedClients
		{
			get { return keyServerConnectedClients; }
			set { keyServerConnectedClients = value; }
		}

		int keyServerPort;
		public int mKeyServerPort
		{
			get { return keyServerPort; }
			set { keyServerPort = value; }
		}

		string keyServerIP;
		public string mKeyServerIP
		{
			get { return keyServerIP; }
			set { keyServerIP = value; }
		}


		bool isKeyClient;
		public bool mIsKeyClient
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return isKeyClient; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { isKeyClient = value; }
		}

		bool keyClientConnected;
		public bool mKeyClientConnected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return keyClientConnected; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { keyClientConnected = value; }
		}

		string keyClientIP;
		public string mKeyClientIP
		{
			get { return keyClientIP; }
			set { keyClientIP = value; }
		}

		int keyClientPort;
		public int mKeyClientPort
		{
			get { return keyClientPort; }
			set { keyClientPort = value; }
		}

		/// <summary>
		/// Reads false for the whole of Update, including while its change notification runs, and
		/// true once Update returns.
		/// </summary>
		bool initialize;
		public bool mInitialize
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return initialize; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { initialize = value; }
		}

		/// <summary>
		/// Copies every field from inData and then raises a single notification, so a view can keep
		/// one bound object and merge fresh records into it.
		/// </summary>
		public void Update(WCProtectionObjectData inData)
		{
			// Cleared first so the object reads as not initialized while its fields are only
			// partly copied.
			mInitialize = false;
			this.mStatus = inData.mStatus;
			this.mID = inData.mID;
			this.mName = inData.mName;
			this.mCompany = inData.mCompany;
			this.mVersion = inData.mVersion;
			this.mStatusString = inData.mStatusString;
			this.mResetAvailable = inData.mResetAvailable;
			this.mActivateAvailable = inData.mActivateAvailable;
			this.mDeactivateAvailable = inData.mDeactivateAvailable;
			this.mIsKeyServer = inData.mIsKeyServer;
			this.mKeyServerRunning = inData.mKeyServerRunning;
			this.mKeyServerAllowedClients = inData.mKeyServerAllowedClients;
			this.mKeyServerConnectedClients = inData.mKeyServerConnectedClients;
			this.mKeyServerPort = inData.mKeyServerPort;
			this.mKeyServerIP = inData.mKeyServerIP;
			this.mIsKeyClient = inData.mIsKeyClient;
			this.mKeyClientConnected = inData.mKeyClientConnected;
			this.mKeyClientIP = inData.mKeyClientIP;
			this.mKeyClientPort = inData.mKeyClientPort;
			// An empty property name tells INotifyPropertyChanged listeners that every property
			// changed. For example, moving from eLicenseDemo to eLicenseValid with a new
			// mStatusString refreshes both through this one event instead of two.
			string property = string.Empty;
			raise_PropertyChanged(this, new PropertyChangedEventArgs(property));
			// Set only after subscribers have run, so any handler that reads mInitialize during
			// the notification still sees false.
			mInitialize = true;
		}

		/// <summary>
		/// Lets callers raise a notification for one named property after changing it through a
		/// setter, since the setters do not raise it themselves.
		/// </summary>
		public void OnPropertyChanged(string info)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(info));
		}
	}

	#endregion

	#region Managed DataBase Activation

	/// <summary>
	/// Plain holder for activation state: the serial number in plain and web-request-encoded forms,
	/// their display flags, a title and a message. It raises no change events.
	/// </summary>
	public class ProtectionActivationData
	{
		/// <summary>
		/// Stored in mViewChangedWhat to say which input changed; kChangeNothing is 0, so a newly
		/// constructed instance starts with it.
		/// </summary>
		public enum WEProtectionActivationAction
		{
			kChangeNothing,
			kChangeSerialNumber,
			kChangeSerialEncodedFromWebRequest
		};

		WEProtectionActivationAction viewChangedWhat;
		public WEProtectionActivationAction mViewChangedWhat
		{
			get { return viewChangedWhat; }
			set { viewChangedWhat = value; }
		}

		bool activationFlag;
		public bool mActivationFlag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return activationFlag; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { activationFlag = value; }
		}
		bool manualFlag;
		public bool mManualFlag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return manualFlag; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { manualFlag = value; }
		}
		string serialNumber;
		public string mSerialNumber
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}
		bool displaySerialNumber;
		public bool mDisplaySerialNumber
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return displaySerialNumber; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { displaySerialNumber = value; }
		}
		string serialEncodedForWebRequest;
		public string mSerialEncodedForWebRequest
		{
			get { return serialEncodedForWebRequest; }
			set { serialEncodedForWebRequest = value; }
		}
		bool displaySerialEncodedForWebRequest;
		public bool mDisplaySerialEncodedForWebRequest
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return displaySerialEncodedForWebRequest; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { displaySerialEncodedForWebRequest = value; }
		}
		string serialEncodedFromWebRequest;
		public string mSerialEncodedFromWebRequest
		{
			get { return serialEncodedFromWebRequest; }
			set { serialEncodedFromWebRequest = value; }
		}
		bool displaySerialEncodedFromWebRequest;
		public bool mDisplaySerialEncodedFromWebRequest
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return displaySerialEncodedFromWebRequest; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { displaySerialEncodedFromWebRequest = value; }
		}
		string title;
		public string mTitle
		{
			get { return title; }
			set { title = value; }
		}
		string informativeMessage;
		public string mInformativeMessage
		{
			get { return informativeMessage; }
			set { informativeMessage = value; }
		}
	}

	#endregion

	#region "Managed Activation Inspector"

	/// <summary>
	/// Pairs one managed ProtectionActivationData with two raw native pointers. Subclasses fill the
	/// data from native memory in ToManaged and accept or reject an edit in ValidateChange.
	/// </summary>
	public abstract class ProtectionActivationBase
	{
		private ProtectionActivationData activationData;

		/// <summary>
		/// Both data and Data read and write the same activationData field; the protected one stays
		/// writable for subclasses that override Data with only a getter.
		/// </summary>
		protected ProtectionActivationData data
		{
			get { return activationData; }
			set { activationData = value; }
		}

		public abstract unsafe void ToManaged(XCProtectionActivationData *Source);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ProtectionActivationData.WEProtectionActivationAction Action);

		public virtual ProtectionActivationData Data
		{
			get { return activationData; }
			set { activationData = value; }
		}

		#region "Native communication"

		/// <summary>
		/// InitInspector does not set this pointer; it keeps the last value assigned to it, which
		/// is null by default.
		/// </summary>
		public unsafe XCProtectionActivationData* DataBase
		{
			get { return dataBase; }
			set { dataBase = value; }
		}
		
		public unsafe WCProtectionActivation* Inspector
		{
			get { return inspector; }
			set { inspector = value; }
		}

		private unsafe XCProtectionActivationData* dataBase;
		private unsafe WCProtectionActivation* inspector;

		/// <summary>
		/// Stores the inspector pointer and assigns the data through the virtual Data property. In
		/// WCProtectionActivationContainer, Data overrides only the getter, so this assignment
		/// still reaches the base setter and the shared field.
		/// </summary>
		public virtual unsafe void InitInspector(WCProtectionActivation* Inspector, ProtectionActivationData Data)
		{
			inspector = Inspector;
			this.Data = Data;
		}

		#endregion
	}

	public partial class WCProtectionActivationContainer : ProtectionActivationBase
	{
		/// <summary>
		/// WCProtectionMgr.CloseProtectionActivation sets this to false before its native close
		/// call; nothing in this class sets it to true.
		/// </summary>
		public bool mIsOpen
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return isOpen; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { isOpen = value; }
		}

		private bool isOpen;

		/// <summary>
		/// Overrides only the getter, so assignments through Data still resolve to the base setter,
		/// which writes the same field that this getter reads through data.
		/// </summary>
		public override ProtectionActivationData Data
		{
			get{ return data; }
		}

		/// <summary>
		/// Reinterprets the stored WCProtectionActivation pointer as XCProtectionActivation* with
		/// no check and returns the bool from Module1.cve, so Inspector must already point at a
		/// native object that is valid as that type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Register()
		{
			return Module1.cve((XCProtectionActivation*)Inspector);
		}
	}

	#endregion

	public partial class WCProtectionMgr
	{
		/// <summary>
		/// Created eagerly when the type is first used; every caller of Instance shares this one
		/// object and its subscriber lists.
		/// </summary>
		private static WCProtectionMgr instance = new WCProtectionMgr();

		public delegate void ResetProtectionObjectDataHandler();
		/// <summary>
		/// MethodImplOptions.Synchronized locks this instance during add and remove, so concurrent
		/// subscriptions cannot overwrite each other's Delegate.Combine result; raising takes no
		/// lock and reads a snapshot instead.
		/// </summary>
		public event ResetProtectionObjectDataHandler UIResetProtectionObjectData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { resetHandler = (ResetProtectionObjectDataHandler)Delegate.Combine(resetHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { resetHandler = (ResetProtectionObjectDataHandler)Delegate.Remove(resetHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_UIResetProtectionObjectData()
		{
			ResetProtectionObjectDataHandler handler = resetHandler;
			if (handler != null)
				handler();
		}

		/// <summary>
		/// Public counterpart of raise_UIResetProtectionObjectData with the same
		/// snapshot-then-invoke logic, for callers outside the class.
		/// </summary>
		public void ResetProtectionObjectData()
		{
			var handler = resetHandler;
			if (handler != null)
				handler();
		}

		public delegate void AddProtectionObjectDataHandler(WCProtectionObjectData WCData);
		public event AddProtectionObjectDataHandler UIAddProtectionObjectData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { addHandler = (AddProtectionObjectDataHandler)Delegate.Combine(addHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { addHandler = (AddProtectionObjectDataHandler)Delegate.Remove(addHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_UIAddProtectionObjectData(WCProtectionObjectData value0)
		{
			AddProtectionObjectDataHandler handler = addHandler;
			if (handler != null)
				handler(value0);
		}

		/// <summary>
		/// Converts the native record to a managed WCProtectionObjectData before checking for
		/// subscribers, so the conversion runs even when none are attached; every subscriber
		/// receives the same managed reference.
		/// </summary>
		public unsafe void AddProtectionObjectData(XCProtectionObjectData* inData)
		{
			AddProtectionObjectDataHandler handler;
			WCProtectionObjectData managedData = WCProtectionObjectData.ConvertXCProtectionObjectDataToWC(inData);
			handler = addHandler;
			if (handler != null)
				handler(managedData);
		}

		public delegate void EndProtectionObjectDataHandler();
		public event EndProtectionObjectDataHandler UIEndProtectionObjectData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { endHandler = (EndProtectionObjectDataHandler)Delegate.Combine(endHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { endHandler = (EndProtectionObjectDataHandler)Delegate.Remove(endHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_UIEndProtectionObjectData()
		{
			EndProtectionObjectDataHandler handler = endHandler;
			if (handler != null)
				handler();
		}

		/// <summary>
		/// Public counterpart of raise_UIEndProtectionObjectData; it does nothing when no handler
		/// is attached.
		/// </summary>
		public void EndProtectionObjectData()
		{
			var handler = endHandler;
			if (handler != null)
				handler();
		}

		public delegate void RefreshProtectionObjectDataHandler(WCProtectionObjectData WCData);
		public event RefreshProtectionObjectDataHandler UIRefreshProtectionObjectData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { refreshHandler = (RefreshProtectionObjectDataHandler)Delegate.Combine(refreshHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { refreshHandler = (RefreshProtectionObjectDataHandler)Delegate.Remove(refreshHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_UIRefreshProtectionObjectData(WCProtectionObjectData value0)
		{
			var handler = refreshHandler;
			if (handler != null)
				handler(value0);
		}

		/// <summary>
		/// Follows the same flow as AddProtectionObjectData but delivers the converted object to
		/// refresh subscribers; a view that keeps its own instance can merge it with
		/// WCProtectionObjectData.Update.
		/// </summary>
		public unsafe void RefreshProtectionObjectData(XCProtectionObjectData* inData)
		{
			RefreshProtectionObjectDataHandler handler;
			WCProtectionObjectData managedData = WCProtectionObjectData.ConvertXCProtectionObjectDataToWC(inData);
			handler = refreshHandler;
			if (handler != null)
				handler(managedData);
		}

		public delegate void UpdateProtectionActivationHandler(WCProtectionActivationContainer Container);
		public event UpdateProtectionActivationHandler UIUpdateProtectionActivation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { updateActivationHandler = (UpdateProtectionActivationHandler)Delegate.Combine(updateActivationHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { updateActivationHandler = ((UpdateProtectionActivationHandler)Delegate.Remove(updateActivationHandler, value)); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_UIUpdateProtectionActivation(WCProtectionActivationContainer value0)
		{
			var handler = updateActivationHandler;
			if (handler != null)
				handler(value0);
		}

		/// <summary>
		/// Fills the shared container from native data through its ToManaged override, then passes
		/// that same container, not a copy, to every subscriber. ProtectionActivationContainer must
		/// already be assigned; if it is null, the ToManaged call throws NullReferenceException
		/// before any subscriber runs.
		/// </summary>
		public unsafe void UpdateProtectionActivation(XCProtectionActivationData* Data)
		{
			ProtectionActivationContainer.ToManaged(Data);
			var handler = updateActivationHandler;
			if (handler != null)
				handler(ProtectionActivationContainer);
		}

		/// <summary>
		/// Marks the container closed first, then passes its inspector pointer and the value 1 to
		/// Module1.cvo; the container must be non-null here as well.
		/// </summary>
		public unsafe void CloseProtectionActivation()
		{
			ProtectionActivationContainer.mIsOpen = false;
			Module1.cvo((XCProtectionActivation*)this.ProtectionActivationContainer.Inspector, 1);
		}

		private ResetProtectionObjectDataHandler resetHandler;
		private AddProtectionObjectDataHandler addHandler;
		private EndProtectionObjectDataHandler endHandler;
		private RefreshProtectionObjectDataHandler refreshHandler;
		private UpdateProtectionActivationHandler updateActivationHandler;
		/// <summary>
		/// Native inspector pointer used by Refresh, Start, Update and Stop; each casts it to
		/// XCProtectionInspector* with no null check and forwards it to a Module1 routine.
		/// </summary>
		private unsafe WCProtectionInspector* WCPInspector;
		private WCProtectionActivationContainer activationContainer;

		public static WCProtectionMgr Instance
		{
			get { return instance; }
		}

		public unsafe void Refresh()
		{
			Module1.cvn((XCProtectionInspector*)WCPInspector);
		}
		public unsafe void Start()
		{
			Module1.cvm((XCProtectionInspector*)WCPInspector);
		}
		public unsafe void Update()
		{
			Module1.cvl((XCProtectionInspector*)WCPInspector);
		}
		public unsafe void Stop()
		{
			Module1.cvk((XCProtectionInspector*)WCPInspector);
		}

		/// <summary>
		/// Private accessor for the one container that both UpdateProtectionActivation and
		/// CloseProtectionActivation work on.
		/// </summary>
		private WCProtectionActivationContainer ProtectionActivationContainer
		{
			get { return activationContainer; }
			set { activationContainer = value; }
		}
	}

	public partial class WCEngine
	{
		/// <summary>
		/// Eager singleton like WCProtectionMgr; subscribers to its events supply alert answers,
		/// the language code and the version numbers.
		/// </summary>
		private static WCEngine instance = new WCEngine();

		/// <summary>
		/// Answers an alert subscriber returns; eAnswerOk is also the fallback when no one is
		/// subscribed.
		/// </summary>
		public enum WEAlertAnswer
		{
			eAnswerOk,
			eAnswerYes,
			eAnswerNo,
			eAnswerCancel,
		}

		/// <summary>
		/// Kind of alert, passed as the second argument to UIPlatformUserAlert subscribers; how
		/// each kind is presented is up to them.
		/// </summary>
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
			eTypeErrorQuit,
		}

		private PlatformUserAlertHandler platformUserAlertHandler;
		private GetLangHandler getLangHandler;
		private GetVersionNumberOutHandler getVersionNumberOutHandler;

		public delegate WEAlertAnswer PlatformUserAlertHandler(string StringID, WEAlertType AlertType, string Message);
		public event PlatformUserAlertHandler UIPlatformUserAlert
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { platformUserAlertHandler = (PlatformUserAlertHandler)Delegate.Combine(platformUserAlertHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { platformUserAlertHandler = (PlatformUserAlertHandler)Delegate.Remove(platformUserAlertHandler, value); }
		}

		/// <summary>
		/// With several subscribers each is called in turn and only the last return value is kept,
		/// as for any multicast delegate; with none, eAnswerOk is returned without anything being
		/// shown.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected WEAlertAnswer raise_UIPlatformUserAlert(string value0, WEAlertType value1, string value2)
		{
			PlatformUserAlertHandler handler = platformUserAlertHandler;
			if (handler != null)
				return handler(value0, value1, value2);
			return WCEngine.WEAlertAnswer.eAnswerOk;
		}

		public delegate string GetLangHandler();
		public event GetLangHandler UIGetLang
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { getLangHandler = (GetLangHandler)Delegate.Combine(getLangHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { getLangHandler = (GetLangHandler)Delegate.Remove(getLangHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected string raise_UIGetLang()
		{
			GetLangHandler handler = getLangHandler;
			if (handler != null)
				return handler();
			return null;
		}

		/// <summary>
		/// Returns null when no subscriber is attached; with several subscribers, the string from
		/// the last one wins.
		/// </summary>
		public string GetLang()
		{
			GetLangHandler handler = getLangHandler;
			string e;
			if (handler != null)
				e = handler();
			else
				e = null;
			return e;
		}

		public delegate void GetVersionNumberOutHandler(out int Major, out int Minor, out int Rev1, out int Rev2);
		public event GetVersionNumberOutHandler UIGetVersionNumberOut
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { getVersionNumberOutHandler = (GetVersionNumberOutHandler)Delegate.Combine(getVersionNumberOutHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { getVersionNumberOutHandler = (GetVersionNumberOutHandler)Delegate.Remove(getVersionNumberOutHandler, value); }
		}

		/// <summary>
		/// With no subscriber the ref arguments keep whatever the caller passed in, unlike
		/// GetVersionNumberOut, which zeroes them first.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_UIGetVersionNumberOut(ref int value0, ref int value1, ref int value2, ref int value3)
		{
			GetVersionNumberOutHandler handler = getVersionNumberOutHandler;
			if (handler != null)
				handler(out value0, out value1, out value2, out value3);
		}

		/// <summary>
		/// Zeroes all four outputs first because out parameters must be assigned on every path, so
		/// with no subscriber the caller gets 0.0.0.0. With several subscribers each one writes to
		/// the same variables, and the last one's numbers remain.
		/// </summary>
		public void GetVersionNumberOut(out int Major, out int Minor, out int Rev1, out int Rev2)
		{
			Major = 0;
			Minor = 0;
			Rev1 = 0;
			Rev2 = 0;
			GetVersionNumberOutHandler handler = getVersionNumberOutHandler;
			if (handler != null)
				handler(out Major, out Minor, out Rev1, out Rev2);
		}

		/// <summary>
		/// Plain flag with no change event; this class only stores it.
		/// </summary>
		private bool isInitialized;
		public bool IsInitialized
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return isInitialized; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { isInitialized = value; }
		}

		public static WCEngine Instance
		{
			get { return instance; }
		}
	}
}
