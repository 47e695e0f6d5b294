/*
 * Builds the file-system paths the application uses from three roots: the shared documents folder,
 * the per-user application data folder joined with Version.UserFolder, and the executable's
 * startup folder. Every log and config path resolves under the same per-user folder, so changing
 * Version.UserFolder moves them together. Only the translation lookup and the file search read the
 * disk; the other methods just combine strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WCTools
{
	public class Helpers
	{
		public static string GetCultureCode()
		{
			// Takes the first two characters of the culture name, so "fr-FR" gives "fr"; a name
			// shorter than two characters, such as the invariant culture's empty name, makes
			// Substring throw.
			return CultureInfo.CurrentCulture.Name.Substring(0, 2);
		}

		public static string GetMediaFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Melravan\\Artlantis\\Media");
		}

		public static string GetPostcardFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Melravan\\Artlantis\\Postcards");
		}

		public static string GetImageFolder()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
		}

		public static string GetHostsPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "system32\\drivers\\etc\\hosts");
		}

		public static string GetConfigFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder());
		}

		public static string GetConfigPreviousFolder()
		{
			// Same root as GetConfigFolder, but with the previous release's folder name from
			// Version.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.PreviousUserFolder());
		}

		public static string GetApplicationFolder()
		{
			return Application.StartupPath;
		}

		public static string GetAiesFolder()
		{
			string path = "aies";
			return Path.Combine(Application.StartupPath, path);
		}

		public static string GetLUTFolder()
		{
			string path = "LUT";
			return Path.Combine(Application.StartupPath, path);
		}

		public static string GetREDFolder()
		{
			string path = "redresources";
			return Path.Combine(Application.StartupPath, path);
		}

		public static string GetArtlantisLog()
		{
			string str = "Artlantis2021Log.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()), str);
		}

		public static string GetMediaConverterLog()
		{
			string str = "Artlantis2021MediaConverterLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()), str);
		}

		public static string GetBatchLog()
		{
			string str = "Artlantis2021BatchLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()), str);
		}

		public static string GetLicenseManagerLog()
		{
			string str = "Artlantis2021LicenseManagerLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()), str);
		}

		public static string GetKeyServerManagerLog()
		{
			string str = "Artlantis2021KeyServerManagerLog.txt";
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()), str);
		}

		public static string GetConfigPath(string ConfigFile)
		{
			// ConfigFile is joined as given; if it is an absolute path, Path.Combine returns it
			// unchanged.
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Version.UserFolder()), ConfigFile);
		}

		public static string GetApplicationPath(string ConfigFile)
		{
			return Path.Combine(Application.StartupPath, ConfigFile);
		}

		/// <summary>
		/// Looks for translations\Translations_&lt;code&gt;.xml under the startup folder. For
		/// example, if code "de" has no file and UseEnglishAsDefault is true, it tries
		/// Translations_en.xml. If that is also missing, or the fallback is off, it returns
		/// string.Empty rather than null.
		/// </summary>
		public static string GetTranslationFilePath(bool UseEnglishAsDefault, string CultureCode)
		{
			string text = "";
			string path = string.Format("translations\\Translations_{0}.xml", CultureCode);
			text = Path.Combine(Application.StartupPath, path);
			string result;
			if (File.Exists(text))
			{
				result = text;
			}
			else
			{
				if (UseEnglishAsDefault)
				{
					path = "translations\\Translations_en.xml";
					text = Path.Combine(Application.StartupPath, path);
					if (File.Exists(text))
					{
						return text;
					}
				}
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Tries one recursive search per folder first. If that throws anywhere in the tree, the
		/// folder is split: its immediate subfolders are queued for their own recursive attempts
		/// and only its top-level files are taken. This way one unreadable subfolder does not lose
		/// the rest of the tree.
		/// </summary>
		public static List<string> GetFileList(string FolderPath, string Pattern)
		{
			Queue<string> queue = new Queue<string>();
			List<string> list = new List<string>();
			queue.Enqueue(FolderPath);
			while (queue.Count > 0)
			{
				FolderPath = queue.Dequeue();
				try
				{
					// AddRange runs only after GetFiles returns, so a recursive search that throws
					// partway adds nothing and causes no duplicates.
					list.AddRange(Directory.GetFiles(FolderPath, Pattern, SearchOption.AllDirectories));
				}
				catch (Exception)
				{
					// If the folder cannot even be listed, the inner catch drops it and the loop
					// moves on to the rest of the queue.
					try
					{
						// Files sitting directly in a failing folder are collected here, and its
						// subfolders are retried.
						string[] directories = Directory.GetDirectories(FolderPath);
						int i = 0;
						while (i < directories.Length)
						{
							queue.Enqueue(directories[i]);
							i++;
						}
						// Subfolders are queued before this call, so they are still searched even
						// if listing the top-level files throws.
						list.AddRange(Directory.GetFiles(FolderPath, Pattern, SearchOption.TopDirectoryOnly));
					}
					catch (Exception)
					{
					}
				}
			}
			return list;
		}
	}
}
