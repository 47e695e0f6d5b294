using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using WCTools;

namespace Renderer
{
    /// <summary>
    /// What the interface asks of the engine besides the scene: its texts, the licence and the
    /// account as the protection knows them, the default paths of the renderings and the media it
    /// is given.
    /// </summary>
    public partial class Engine
    {
        #region Texts

        /// <summary>
        /// The text of StringID in the translation file of the current language
        /// (WCTools.Helpers.GetTranslationFilePath, English when that language has none); a key
        /// found nowhere comes back as itself.
        /// </summary>
        public string GetPlatformString(string StringID)
        {
            return Translation.GetString(null, StringID);
        }

        /// <summary>
        /// The question asked before a media file is written over: the text of
        /// str_Alert_MediaAlreadyExists, its %s being the file's name.
        /// </summary>
        public string GetPlatformStringMediaAlreadyExists(string FilePath)
        {
            return GetPlatformString("str_Alert_MediaAlreadyExists").Replace("%s", Path.GetFileName(FilePath));
        }

        /// <summary>
        /// The name of a media category or subcategory in the current language
        /// (str_MediaCategory_Wall for k02_Wall, str_MediaCategory_Desk_Sets for kDesk_Sets...), its
        /// own name ("Wall", "Desk Sets") when the translation file has none.
        /// </summary>
        public string GetLocalizedSubCategoryName(CatalogTool.WEMediaType SubCategoryCode)
        {
            string Name = SubCategoryCode.ToString().TrimStart('k');
            int Separator = Name.IndexOf('_');
            if (Separator > 0 && char.IsDigit(Name[0]))
            {
                Name = Name.Substring(Separator + 1);
            }
            string StringID = "str_MediaCategory_" + Name;
            string Text = GetPlatformString(StringID);
            return Text == StringID ? Name.Replace('_', ' ') : Text;
        }

        /// <summary>
        /// The form in which the preferences keep a user's name or password: its UTF-8 bytes in
        /// base 64.
        /// </summary>
        public string EncodeString(string Text)
        {
            return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(Text ?? string.Empty));
        }

        /// <summary>
        /// The text that EncodeString kept; empty for nothing kept or for what it didn't write.
        /// </summary>
        public string DecodeString(string Text)
        {
            try
            {
                return Encoding.UTF8.GetString(System.Convert.FromBase64String(Text ?? string.Empty));
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        #endregion

        #region Licence and account

        /// <summary>
        /// Whether the licence found is of the studio edition.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsStudioVersion()
        {
            return CurrentApplication->Licence.Found && CurrentApplication->Licence.Studio;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEducation()
        {
            return CurrentApplication->Licence.Found && CurrentApplication->Licence.Education;
        }

        /// <summary>
        /// The serial number of the licence found; empty without one.
        /// </summary>
        public unsafe string GetSerialNumber()
        {
            return CurrentApplication->Licence.Found ? CurrentApplication->Licence.SerialNumber.Get() : string.Empty;
        }

        /// <summary>
        /// How many days the licence found has left (a time-limited one); none without a licence.
        /// </summary>
        public unsafe int GetDayLeft()
        {
            return CurrentApplication->Licence.Found ? CurrentApplication->Licence.DayLeft : 0;
        }

        public unsafe LicenseStatus GetLicenseStatus()
        {
            return CurrentApplication->Licence.Found ? LicenseStatus.eValid : LicenseStatus.eNotFound;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsConnectedToKeyServer()
        {
            return CurrentApplication->Licence.KeyServerConnected;
        }

        /// <summary>
        /// The key server the engine is connected to, the licence it gave and its serial number;
        /// false, and all empty, without a connection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetKeyServerInfo(out string KeyServer, out string Licence, out string SerialNumber)
        {
            bool Connected = CurrentApplication->Licence.KeyServerConnected;
            KeyServer = Connected ? CurrentApplication->Licence.KeyServerName.Get() : string.Empty;
            Licence = Connected ? CurrentApplication->Licence.KeyServerLicence.Get() : string.Empty;
            SerialNumber = Connected ? CurrentApplication->Licence.KeyServerSerialNumber.Get() : string.Empty;
            return Connected;
        }

        /// <summary>
        /// This machine's identifier: the FNV-1a hash of its name.
        /// </summary>
        public uint GetMuid()
        {
            uint Hash = 2166136261;
            foreach (char Character in Environment.MachineName.ToUpperInvariant())
            {
                Hash = (Hash ^ Character) * 16777619;
            }
            return Hash;
        }

        /// <summary>
        /// Signs in to the user's account with these credentials: whether the account service
        /// accepted them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TestMelravanIDConnection(string User, string Password)
        {
            return XCAccount.SignIn(User, Password);
        }

        #endregion

        #region Renderings and media

        /// <summary>
        /// Where a final rendering of the current view goes unless the user chooses: in the folder
        /// that the preferences give (the last one rendered to, the document's, or the one they
        /// name; the pictures folder when that is unknown), named after the view (and the
        /// document), with the preferred image type for an image, the first movie type for an
        /// animation, the first page type for a panorama or a VR object. A crop keeps the
        /// preferred type only when it holds transparency.
        /// </summary>
        public unsafe string GetDefaultRenderPath(WEViewRenderType RenderType, [MarshalAs(UnmanagedType.U1)] bool IsCrop)
        {
            PreferencesData Preferences = GetPreferences().Data;
            string ViewName = XCScene.CurrentView != null ? XCScene.CurrentView.Name : string.Empty;
            string Name = Preferences.mRenderName == PreferencesData.WERenderNamingConvention.eDocPlusViewNames
                ? string.Format("{0} - {1}", XCScene.DocumentName, ViewName) : ViewName;
            string Filter;
            switch (RenderType)
            {
                case WEViewRenderType.WE_ViewRenderMovie: Filter = ExtensionTool.GetMovieExtensionOut(); break;
                case WEViewRenderType.WE_ViewRenderVR:
                case WEViewRenderType.WE_ViewRenderPanorama: Filter = ExtensionTool.GetPanoVRExtensionOut(); break;
                default: Filter = ExtensionTool.GetImageExtensionOut(IsCrop); break;
            }
            string[] Extensions = XCScene.Extensions(Filter);
            string Extension = Extensions[0];
            if (RenderType == WEViewRenderType.WE_ViewRenderFlat && !string.IsNullOrEmpty(Preferences.mFileType))
            {
                string Preferred = Preferences.mFileType.TrimStart('.').ToLowerInvariant();
                if (Array.IndexOf(Extensions, Preferred) >= 0)
                {
                    Extension = Preferred;
                }
            }
            return Path.Combine(GetDefaultRenderPathForFile(), Name + "." + Extension);
        }

        /// <summary>
        /// The folder where renderings go unless the user chooses, as the preferences give it.
        /// </summary>
        public string GetDefaultRenderPathForFile()
        {
            PreferencesData Preferences = GetPreferences().Data;
            string Folder = null;
            switch (Preferences.mDefaultPath)
            {
                case PreferencesData.WERenderPathConvention.eUseLastFolder: Folder = XCScene.LastRenderFolder; break;
                case PreferencesData.WERenderPathConvention.eUseDocumentPath: Folder = XCScene.DocumentPath == null ? null : Path.GetDirectoryName(XCScene.DocumentPath); break;
                case PreferencesData.WERenderPathConvention.eUseDefaultFolder: Folder = Preferences.mRenderToPath; break;
            }
            return string.IsNullOrEmpty(Folder) ? Helpers.GetImageFolder() : Folder;
        }

        /// <summary>
        /// A media downloaded from the store joined the library: it is the first of the recent media
        /// of the catalogue.
        /// </summary>
        public void AddDownloadedMedia(string FilePath)
        {
            mDocument.WCatalogManager.AddRecentItem(FilePath);
        }

        #endregion
    }
}
