// Stand-in for the native types of the protection engine that PROTECTION_ProtectionWrapper points
// to: the licence object record, the activation dialog with its record, and the inspector over the
// licence objects. The WC* types are the native halves of the managed classes; each starts with its
// XC* type, so that the wrapper's casts from one to the other hold.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// One licence object as the engine sends it (WCProtectionObjectData, field for field).
/// </summary>
public unsafe struct XCProtectionObjectData
{
	public int mStatus;
	public char* mID;
	public char* mName;
	public char* mCompany;
	public char* mVersion;
	public char* mStatusString;
	public bool mResetAvailable;
	public bool mActivateAvailable;
	public bool mDeactivateAvailable;
	public bool mIsKeyServer;
	public bool mKeyServerRunning;
	public int mKeyServerAllowedClients;
	public int mKeyServerConnectedClients;
	public int mKeyServerPort;
	public char* mKeyServerIP;
	public bool mIsKeyClient;
	public bool mKeyClientConnected;
	public char* mKeyClientIP;
	public int mKeyClientPort;
}

/// <summary>
/// The record of the activation dialog (ProtectionActivationData, field for field).
/// </summary>
public unsafe struct XCProtectionActivationData
{
	public int mViewChangedWhat;
	public bool mActivationFlag;
	public bool mManualFlag;
	public char* mSerialNumber;
	public bool mDisplaySerialNumber;
	public char* mSerialEncodedForWebRequest;
	public bool mDisplaySerialEncodedForWebRequest;
	public char* mSerialEncodedFromWebRequest;
	public bool mDisplaySerialEncodedFromWebRequest;
	public char* mTitle;
	public char* mInformativeMessage;
}

/// <summary>
/// The activation dialog: its record and the licence it is opened for.
/// </summary>
public unsafe struct XCProtectionActivation
{
	public XCProtectionActivationData mData;
	public char* mApplicationID;
}

public struct WCProtectionActivation
{
	public XCProtectionActivation mBase;
}

/// <summary>
/// The inspector over the licence objects of this machine; it sends them only while started.
/// </summary>
public struct XCProtectionInspector
{
	public bool mStarted;
}

public struct WCProtectionInspector
{
	public XCProtectionInspector mBase;
}

/// <summary>
/// The engine's strings: zero-terminated UTF-16 in native memory.
/// </summary>
internal static unsafe class NativeText
{
	internal static string Read(char* Text)
	{
		return Text == null ? null : new string(Text);
	}

	/// <summary>
	/// Replaces the string a field points to; the old one is freed.
	/// </summary>
	internal static void Set(char** Field, string Value)
	{
		Free(Field);
		if (Value != null)
			*Field = (char*)Marshal.StringToHGlobalUni(Value);
	}

	internal static void Free(char** Field)
	{
		if (*Field != null)
			Marshal.FreeHGlobal((IntPtr)(*Field));
		*Field = null;
	}

	/// <summary>
	/// A zeroed block of native memory for one T.
	/// </summary>
	internal static T* New<T>() where T : unmanaged
	{
		T* Block = (T*)Marshal.AllocHGlobal(sizeof(T));
		*Block = default(T);
		return Block;
	}

	internal static void Delete(void* Block)
	{
		Marshal.FreeHGlobal((IntPtr)Block);
	}
}
