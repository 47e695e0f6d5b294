/*
 * Builds the absolute paths the application uses, from Windows special folders, the executable's
 * startup folder and Version's user-folder names. It also picks a translation file with an English
 * fallback and lists matching files in a folder tree. Every path is computed on each call and
 * nothing is cached. Except for the translation lookup and the file listing, no method checks
 * whether the path it returns exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Globalization;

namespace WCTools
{
	public partial class Helpers
	{
		/// <summary>
		/// Returns the first two characters of the current culture name, so "fr-FR" gives "fr".
		/// With the invariant culture the name is empty and Substring throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static String GetCultureCode()
		{
			return CultureInfo.CurrentCulture.Name.Substring(0, 2);
		}

		/// <summary>
		/// Returns a fixed vendor subfolder under the shared public documents folder, which is the
		/// same for every user on the machine.
		/// </summary>
		public static String GetMediaFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
			"Melravan\\Artlantis\\Media");
		}

		public static String GetPostcardFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
			"Melravan\\Artlantis\\Postcards");
		}

		public static String GetImageFolder()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
		}

		/// <summary>
		/// Builds the hosts file path from the Windows folder, for example
		/// C:\Windows\system32\drivers\etc\hosts.
		/// </summary>
		public static String GetHostsPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows),
			"system32\\drivers\\etc\\hosts");

		}

		/// <summary>
		/// Per-user roaming folder named by Version.UserFolder; the log and config path helpers
		/// below all build on this same folder.
		/// </summary>
		public static String GetConfigFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.UserFolder());
		}

		/// <summary>
		/// Same construction as GetConfigFolder but with the previous user-folder name, so settings
		/// from an earlier folder can be located.
		/// </summary>
		public static String GetConfigPreviousFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.PreviousUserFolder());
		}

		public static String GetApplicationFolder()
		{
			return System.Windows.Forms.Application.StartupPath;
		}

		public static String GetAiesFolder()
		{
			string LocalFolderL = "aies";
			return Path.Combine(System.Windows.Forms.Application.StartupPath,
			LocalFolderL);
		}

		public static String GetLUTFolder()
		{
			String LocalFolderL = "LUT";
			return Path.Combine(System.Windows.Forms.Application.StartupPath,
			LocalFolderL);
		}

		public static String GetREDFolder()
		{
			String LocalFolderL = "redresources";
			return Path.Combine(System.Windows.Forms.Application.StartupPath,
			LocalFolderL);
		}

		/// <summary>
		/// Each log helper combines the per-user config folder with a fixed file name; only the
		/// file name differs between them.
		/// </summary>
		public static String GetArtlantisLog()
		{
			String LocalLogFilePathL = "Artlantis2021Log.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.UserFolder()), LocalLogFilePathL);
		}

		public static String GetMediaConverterLog()
		{
			String LocalLogFilePathL = "Artlantis2021MediaConverterLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.UserFolder()), LocalLogFilePathL);
		}

		public static String GetBatchLog()
		{
			String LocalLogFilePathL = "Artlantis2021BatchLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.UserFolder()), LocalLogFilePathL);
		}

		public static String GetLicenseManagerLog()
		{
			String LocalLogFilePathL = "Artlantis2021LicenseManagerLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.UserFolder()), LocalLogFilePathL);
		}

		public static String GetKeyServerManagerLog()
		{
			String LocalLogFilePathL = "Artlantis2021KeyServerManagerLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Version.UserFolder()), LocalLogFilePathL);
		}

		/// <summary>
		/// ConfigFile may contain subfolders; Path.Combine returns ConfigFile on its own if it is
		/// an absolute path.
		/// </summary>
		public static String GetConfigPath(String ConfigFile)
		{
			return Path.Combine(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()),
			ConfigFile);
		}

		public static String GetApplicationPath(String ConfigFile)
		{
			return Path.Combine(System.Windows.Forms.Application.StartupPath, ConfigFile);

		}

		/// <summary>
		/// Looks up translations\Translations_{code}.xml under the startup folder. With "de" it
		/// tries Translations_de.xml first, then Translations_en.xml only when UseEnglishAsDefault
		/// is true. If neither file exists it returns string.Empty rather than null, so callers
		/// must test for an empty string.
		/// </summary>
		public static String GetTranslationFilePath([MarshalAs(UnmanagedType.U1)] bool UseEnglishAsDefault, string CultureCode)
		{
			string LocalPathL, VarTranslationsFilePattern;

			VarTranslationsFilePattern = string.Format("translations\\Translations_{0}.xml", CultureCode);
			LocalPathL = Path.Combine(System.Windows.Forms.Application.StartupPath, VarTranslationsFilePattern);
			if (File.Exists(LocalPathL)) return LocalPathL;

			if (UseEnglishAsDefault)
			{
				VarTranslationsFilePattern = "translations\\Translations_en.xml";
				LocalPathL = Path.Combine(System.Windows.Forms.Application.StartupPath, VarTranslationsFilePattern);
				if (File.Exists(LocalPathL)) return LocalPathL;
			}

			return string.Empty;
		}

		/// <summary>
		/// Walks the tree breadth-first from FolderPath and collects full paths that match Pattern,
		/// using Directory.GetFiles wildcard rules. If the root cannot be read at all, the list
		/// comes back empty.
		/// </summary>
		public static List<String> GetFileList(String FolderPath, String Pattern)
		{
			int varIndex;
			Queue<String> QueueOfDir;
			String[] directoryArray;
			var FileNames = new List<String>();

			QueueOfDir = new Queue<string>();
			QueueOfDir.Enqueue(FolderPath);

			while (QueueOfDir.Count > 0)
			{
				FolderPath = QueueOfDir.Dequeue();
				// First tries one recursive listing of the whole subtree, which adds nothing if it
				// throws partway, for example on a subfolder that cannot be opened.
				try
				{
					FileNames.AddRange(Directory.GetFiles(FolderPath, Pattern, SearchOption.AllDirectories));
				}
				catch (System.Exception)
				{
					// Fallback for the failing folder: queue its immediate subfolders for their
					// own attempts and add only its top-level files. Because the failed recursive
					// call added nothing, no file is counted twice.
					try
					{
						directoryArray = Directory.GetDirectories(FolderPath);
						for (varIndex = 0; varIndex < directoryArray.Length; varIndex++)
						{
							QueueOfDir.Enqueue(directoryArray[varIndex]);
						}
						FileNames.AddRange(Directory.GetFiles(FolderPath, Pattern, SearchOption.TopDirectoryOnly));
					}
					catch (System.Exception)
					{ }
				}
			}
			return FileNames;
		}
	}
}
