//  PreferencesData.cs
//  Alhena

namespace Renderer
{
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed holder for application preferences: display units, location, render output path and
    /// naming, file type, camera and display modes, media and colour-list paths, autosave, hardware
    /// acceleration, account credentials, ground height, list ordering and interface mode. Each
    /// property is a pass-through to a private field. Several settings have a companion ArrayList,
    /// such as mFileType with mFileTypePopup, but nothing here ties the chosen value to an entry of
    /// that list. Two nested enums describe render naming and path conventions.
    /// </summary>
    public class PreferencesData
    {
        /// <summary>
        /// The unit is stored as given; no conversion happens here.
        /// </summary>
        private WEUnit mEditFieldUnits_0;
        /// <summary>
        /// The field name uses a lowercase u while the property is mUnitsPopup; both refer to the
        /// same list, which is null until assigned.
        /// </summary>
        private ArrayList munitsPopup_1;
        /// <summary>
        /// Town name and location list are independent; setting the name does not check it against
        /// mLocationPopup.
        /// </summary>
        private string mLocationTownName_2;
        private ArrayList mLocationPopup_3;
        /// <summary>
        /// Path convention; an unassigned field holds 0, which is eUseLastFolder, the first enum
        /// member.
        /// </summary>
        private WERenderPathConvention mDefaultPath_4;
        /// <summary>
        /// Explicit render path string, kept alongside the convention with no check that they
        /// agree.
        /// </summary>
        private string mRenderToPath_5;
        /// <summary>
        /// Naming convention defaults to eViewName, value 0, until assigned.
        /// </summary>
        private WERenderNamingConvention mRenderName_6;
        private string mFileType_7;
        private ArrayList mFileTypePopup_8;
        /// <summary>
        /// Camera-related flags; both start false and are marshaled as one byte through their
        /// properties.
        /// </summary>
        private bool mFocalInDegrees_9;
        private bool mUseManualCamera_10;
        /// <summary>
        /// Display modes are plain ints; mOpenGLDisplayMode is not bounded by the length of
        /// mOpenGLDisplayModes.
        /// </summary>
        private int mPreviewDisplayMode_11;
        private int mOpenGLDisplayMode_12;
        private ArrayList mOpenGLDisplayModes_13;
        private string mMediaFolderPath_14;
        private string mRALColorsPath_15;
        /// <summary>
        /// Autosave frequency and file count are ints set independently of the lists
        /// mAutoSaveFrequencies and mAutoSaveNbrFiles.
        /// </summary>
        private bool mAutoSaveActive_16;
        private int mAutoSaveFrequency_17;
        private int mAutoSaveNbrFile_18;
        /// <summary>
        /// This flag and mAutoSavePath are both simply stored; nothing here chooses between them.
        /// </summary>
        private bool mAutoSaveUseDocumentFolder_19;
        private string mAutoSavePath_20;
        private ArrayList mAutoSaveFrequencies_21;
        private ArrayList mAutoSaveNbrFiles_22;
        /// <summary>
        /// Collector and hardware acceleration flags, false until set.
        /// </summary>
        private bool mCollectorActive_23;
        private bool mEnableHardwareAcceleration_24;
        /// <summary>
        /// Username and password are kept as ordinary managed strings and returned as stored.
        /// </summary>
        private string mMelravanID_Username_25;
        private string mMelravanID_Password_26;
        /// <summary>
        /// Default ground height as a double; any value, including a negative one, is accepted.
        /// </summary>
        private double mInfiniteGroundDefaultHeight_27;
        /// <summary>
        /// Default list order as an int, with mListDefaultOrderMenu as its companion list.
        /// </summary>
        private int mListDefaultOrder_28;
        private ArrayList mListDefaultOrderMenu_29;
        /// <summary>
        /// Interface mode index and its available modes; the int is not checked against the list
        /// size.
        /// </summary>
        private int mInterfaceMode_30;
        private ArrayList mAvailableInterfaceModes_31;

        public WEUnit mEditFieldUnits {
            get { return mEditFieldUnits_0; }
            set { mEditFieldUnits_0 = value; }
        }

        public ArrayList mUnitsPopup {
            get { return munitsPopup_1; }
            set { munitsPopup_1 = value; }
        }

        public string mLocationTownName {
            get { return mLocationTownName_2; }
            set { mLocationTownName_2 = value; }
        }

        public ArrayList mLocationPopup {
            get { return mLocationPopup_3; }
            set { mLocationPopup_3 = value; }
        }

        public WERenderPathConvention mDefaultPath {
            get { return mDefaultPath_4; }
            set { this.mDefaultPath_4 = value; }
        }

        public string mRenderToPath {
            get { return mRenderToPath_5; }
            set { this.mRenderToPath_5 = value; }
        }

        public WERenderNamingConvention mRenderName {
            get { return mRenderName_6; }
            set { this.mRenderName_6 = value; }
        }

        public string mFileType {
            get { return mFileType_7; }
            set { this.mFileType_7 = value; }
        }

        public ArrayList mFileTypePopup {
            get { return mFileTypePopup_8; }
            set { this.mFileTypePopup_8 = value; }
        }

        /// <summary>
        /// U1 marshaling lets this flag cross to native code as one byte.
        /// </summary>
        public bool mFocalInDegrees {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mFocalInDegrees_9; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mFocalInDegrees_9 = value; }
        }

        public bool mUseManualCamera {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mUseManualCamera_10; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mUseManualCamera_10 = value; }
        }

        public int mPreviewDisplayMode {
            get { return mPreviewDisplayMode_11; }
            set { this.mPreviewDisplayMode_11 = value; }
        }

        public int mOpenGLDisplayMode {
            get { return mOpenGLDisplayMode_12; }
            set { this.mOpenGLDisplayMode_12 = value; }
        }

        public ArrayList mOpenGLDisplayModes {
            get { return mOpenGLDisplayModes_13; }
            set { this.mOpenGLDisplayModes_13 = value; }
        }

        public string mMediaFolderPath {
            get { return mMediaFolderPath_14; }
            set { this.mMediaFolderPath_14 = value; }
        }

        public string mRALColorsPath {
            get { return mRALColorsPath_15; }
            set { this.mRALColorsPath_15 = value; }
        }

        public bool mAutoSaveActive {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mAutoSaveActive_16; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mAutoSaveActive_16 = value; }
        }

        public int mAutoSaveFrequency {
            get { return mAutoSaveFrequency_17; }
            set { this.mAutoSaveFrequency_17 = value; }
        }

        public int mAutoSaveNbrFile {
            get { return mAutoSaveNbrFile_18; }
            set { this.mAutoSaveNbrFile_18 = value; }
        }

        public bool mAutoSaveUseDocumentFolder {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mAutoSaveUseDocumentFolder_19; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mAutoSaveUseDocumentFolder_19 = value; }
        }

        public string mAutoSavePath {
            get { return mAutoSavePath_20; }
            set { this.mAutoSavePath_20 = value; }
        }

        public ArrayList mAutoSaveFrequencies {
            get { return mAutoSaveFrequencies_21; }
            set { this.mAutoSaveFrequencies_21 = value; }
        }

        public ArrayList mAutoSaveNbrFiles {
            get { return mAutoSaveNbrFiles_22; }
            set { this.mAutoSaveNbrFiles_22 = value; }
        }

        public bool mCollectorActive {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mCollectorActive_23; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mCollectorActive_23 = value; }
        }

        public bool mEnableHardwareAcceleration {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mEnableHardwareAcceleration_24; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mEnableHardwareAcceleration_24 = value; }
        }

        public string mMelravanID_Username {
            get { return mMelravanID_Username_25; }
            set { this.mMelravanID_Username_25 = value; }
        }

        public string mMelravanID_Password {
            get { return mMelravanID_Password_26; }
            set { this.mMelravanID_Password_26 = value; }
        }

        public double mInfiniteGroundDefaultHeight {
            get { return mInfiniteGroundDefaultHeight_27; }
            set { this.mInfiniteGroundDefaultHeight_27 = value; }
        }

        public int mListDefaultOrder {
            get { return mListDefaultOrder_28; }
            set { this.mListDefaultOrder_28 = value; }
        }

        public ArrayList mListDefaultOrderMenu {
            get { return mListDefaultOrderMenu_29; }
            set { this.mListDefaultOrderMenu_29 = value; }
        }

        public int mInterfaceMode {
			get { return this.mInterfaceMode_30; }
			set { this.mInterfaceMode_30=value;}
        }

        public ArrayList mAvailableInterfaceModes {
            get { return mAvailableInterfaceModes_31; }
            set { this.mAvailableInterfaceModes_31 = value; }
        }

        /// <summary>
        /// Members take implicit values 0 and 1, so inserting or reordering members changes the
        /// number any stored or cast value maps to.
        /// </summary>
        public enum WERenderNamingConvention
        {
            eViewName,
            eDocPlusViewNames
        }

        /// <summary>
        /// Implicit values 0, 1 and 2; eUseLastFolder is also what an unassigned mDefaultPath
        /// holds.
        /// </summary>
        public enum WERenderPathConvention
        {
            eUseLastFolder,
            eUseDocumentPath,
            eUseDefaultFolder
        }
    }
}
