/*
 * Turns one native protection object record into a new managed WCProtectionObjectData. The status
 * code is cast to WEProtectionStatus, each text field is read through NativeText.Read, and flags,
 * client counts and ports are copied unchanged. mInitialize is set only after every field is
 * filled.
 */
namespace PROTECTION_ProtectionWrapper
{
	public partial class WCProtectionObjectData
	{
		/// <summary>
		/// A new managed object holding a copy of the engine's record, field for field. inData must
		/// not be null.
		/// </summary>
		public static unsafe WCProtectionObjectData ConvertXCProtectionObjectDataToWC(XCProtectionObjectData* inData)
		{
			WCProtectionObjectData Data = new WCProtectionObjectData();
			// The cast keeps the native number, so an unknown status code stays an unnamed
			// WEProtectionStatus value.
			Data.mStatus = (WEProtectionStatus)inData->mStatus;
			Data.mID = NativeText.Read(inData->mID);
			Data.mName = NativeText.Read(inData->mName);
			Data.mCompany = NativeText.Read(inData->mCompany);
			Data.mVersion = NativeText.Read(inData->mVersion);
			Data.mStatusString = NativeText.Read(inData->mStatusString);
			Data.mResetAvailable = inData->mResetAvailable;
			Data.mActivateAvailable = inData->mActivateAvailable;
			Data.mDeactivateAvailable = inData->mDeactivateAvailable;
			Data.mIsKeyServer = inData->mIsKeyServer;
			Data.mKeyServerRunning = inData->mKeyServerRunning;
			Data.mKeyServerAllowedClients = inData->mKeyServerAllowedClients;
			Data.mKeyServerConnectedClients = inData->mKeyServerConnectedClients;
			Data.mKeyServerPort = inData->mKeyServerPort;
			Data.mKeyServerIP = NativeText.Read(inData->mKeyServerIP);
			Data.mIsKeyClient = inData->mIsKeyClient;
			Data.mKeyClientConnected = inData->mKeyClientConnected;
			Data.mKeyClientIP = NativeText.Read(inData->mKeyClientIP);
			Data.mKeyClientPort = inData->mKeyClientPort;
			// Set last, once every field is filled.
			Data.mInitialize = true;
			return Data;
		}
	}
}
