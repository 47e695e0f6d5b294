/*
 * Mirrors the preferences held by the native dialog into the managed Data and back again.
 * ToManaged reads every value, including the option lists shown in popups, from the data block
 * behind Inspector. ValidateChange writes only the values the user can set back into that same
 * block, then asks the native base to apply them with action code 0. Strings cross through Get and
 * Set of the native string fields, while numbers and flags are assigned directly.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCPreferencesContainer
	{
		/// <summary>
		/// Copies every field of the data that the native dialog holds into Data. Source is kept in
		/// DataBase.
		/// </summary>
		public override unsafe void ToManaged(void* Source)
		{
			// Source is only stored here; every value below comes from the inspector's data block,
			// so the pointer passed in does not choose what is read.
			DataBase = Source;
			// The block behind Inspector->Base.Data is read as XCPreferencesData, and
			// ValidateChange later writes into this same block.
			XCPreferencesData* Values = (XCPreferencesData*)Inspector->Base.Data;
			Data.mEditFieldUnits = Values->mEditFieldUnits;
			// Popup and list contents such as this one are copied in this direction only;
			// ValidateChange writes back the chosen values but never the lists.
			Data.mUnitsPopup = Values->mUnitsPopup.Get();
			Data.mLocationTownName = Values->mLocationTownName.Get();
			Data.mLocationPopup = Values->mLocationPopup.Get();
			Data.mDefaultPath = Values->mDefaultPath;
			Data.mRenderToPath = Values->mRenderToPath.Get();
			Data.mRenderName = Values->mRenderName;
			Data.mFileType = Values->mFileType.Get();
			Data.mFileTypePopup = Values->mFileTypePopup.Get();
			Data.mFocalInDegrees = Values->mFocalInDegrees;
			Data.mUseManualCamera = Values->mUseManualCamera;
			Data.mPreviewDisplayMode = Values->mPreviewDisplayMode;
			Data.mOpenGLDisplayMode = Values->mOpenGLDisplayMode;
			Data.mOpenGLDisplayModes = Values->mOpenGLDisplayModes.Get();
			Data.mMediaFolderPath = Values->mMediaFolderPath.Get();
			Data.mRALColorsPath = Values->mRALColorsPath.Get();
			Data.mAutoSaveActive = Values->mAutoSaveActive;
			Data.mAutoSaveFrequency = Values->mAutoSaveFrequency;
			Data.mAutoSaveNbrFile = Values->mAutoSaveNbrFile;
			Data.mAutoSaveUseDocumentFolder = Values->mAutoSaveUseDocumentFolder;
			Data.mAutoSavePath = Values->mAutoSavePath.Get();
			Data.mAutoSaveFrequencies = Values->mAutoSaveFrequencies.Get();
			Data.mAutoSaveNbrFiles = Values->mAutoSaveNbrFiles.Get();
			Data.mCollectorActive = Values->mCollectorActive;
			Data.mEnableHardwareAcceleration = Values->mEnableHardwareAcceleration;
			Data.mMelravanID_Username = Values->mMelravanID_Username.Get();
			Data.mMelravanID_Password = Values->mMelravanID_Password.Get();
			Data.mInfiniteGroundDefaultHeight = Values->mInfiniteGroundDefaultHeight;
			Data.mListDefaultOrder = Values->mListDefaultOrder;
			Data.mListDefaultOrderMenu = Values->mListDefaultOrderMenu.Get();
			Data.mInterfaceMode = Values->mInterfaceMode;
			Data.mAvailableInterfaceModes = Values->mAvailableInterfaceModes.Get();
		}

		/// <summary>
		/// Copies every preference from Data into the data of the native preferences, which apply them as
		/// a whole. Returns whether they changed anything.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(void* Action)
		{
			// Action is not consulted, so every editable preference is written on each call,
			// whichever control changed.
			XCPreferencesData* Values = (XCPreferencesData*)Inspector->Base.Data;
			Values->mEditFieldUnits = Data.mEditFieldUnits;
			Values->mLocationTownName.Set(Data.mLocationTownName);
			Values->mDefaultPath = Data.mDefaultPath;
			Values->mRenderToPath.Set(Data.mRenderToPath);
			Values->mRenderName = Data.mRenderName;
			Values->mFileType.Set(Data.mFileType);
			Values->mFocalInDegrees = Data.mFocalInDegrees;
			Values->mUseManualCamera = Data.mUseManualCamera;
			Values->mPreviewDisplayMode = Data.mPreviewDisplayMode;
			Values->mOpenGLDisplayMode = Data.mOpenGLDisplayMode;
			Values->mMediaFolderPath.Set(Data.mMediaFolderPath);
			Values->mRALColorsPath.Set(Data.mRALColorsPath);
			Values->mAutoSaveActive = Data.mAutoSaveActive;
			Values->mAutoSaveFrequency = Data.mAutoSaveFrequency;
			Values->mAutoSaveNbrFile = Data.mAutoSaveNbrFile;
			Values->mAutoSaveUseDocumentFolder = Data.mAutoSaveUseDocumentFolder;
			Values->mAutoSavePath.Set(Data.mAutoSavePath);
			Values->mCollectorActive = Data.mCollectorActive;
			Values->mEnableHardwareAcceleration = Data.mEnableHardwareAcceleration;
			Values->mMelravanID_Username.Set(Data.mMelravanID_Username);
			Values->mMelravanID_Password.Set(Data.mMelravanID_Password);
			Values->mInfiniteGroundDefaultHeight = Data.mInfiniteGroundDefaultHeight;
			Values->mListDefaultOrder = Data.mListDefaultOrder;
			Values->mInterfaceMode = Data.mInterfaceMode;
			// Passes 0 as the action because the whole set has just been written; the native
			// answer becomes this method's result, marshalled as a one-byte bool.
			return Inspector->Base.ValidateChange(0);
		}
	}
}
