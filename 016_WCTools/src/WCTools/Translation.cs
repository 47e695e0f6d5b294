using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace WCTools
{
	/// <summary>
	/// The texts of the interface, read from the translation file of a language
	/// (Helpers.GetTranslationFilePath, English when that language has none): elements that carry
	/// an ID, &lt;String ID="key"&gt;text&lt;/String&gt;. Each file is read once.
	/// </summary>
	public static class Translation
	{
		private static readonly Dictionary<string, Dictionary<string, string>> Files = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>
		/// The text of StringID in the given language (the current culture's when null or empty,
		/// English for the invariant culture); a key found nowhere comes back as itself.
		/// </summary>
		public static string GetString(string CultureCode, string StringID)
		{
			if (string.IsNullOrEmpty(CultureCode))
			{
				try
				{
					CultureCode = Helpers.GetCultureCode();
				}
				catch (ArgumentOutOfRangeException)
				{
					// The invariant culture has no name.
					CultureCode = "en";
				}
			}
			Dictionary<string, string> Table = Read(FindFile(CultureCode));
			string Text;
			if (StringID != null && Table.TryGetValue(StringID, out Text))
			{
				return Text;
			}
			return StringID;
		}

		/// <summary>
		/// The translation file beside the program (Helpers.GetTranslationFilePath); when the process's
		/// exe is a host lying elsewhere (a test runner), the same file beside these assemblies.
		/// </summary>
		private static string FindFile(string CultureCode)
		{
			string FilePath = Helpers.GetTranslationFilePath(true, CultureCode);
			foreach (string Code in new[] { CultureCode, "en" })
			{
				string Beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "translations", "Translations_" + Code + ".xml");
				if (FilePath.Length == 0 && File.Exists(Beside))
				{
					FilePath = Beside;
				}
			}
			return FilePath;
		}

		private static Dictionary<string, string> Read(string FilePath)
		{
			lock (Files)
			{
				Dictionary<string, string> Table;
				if (Files.TryGetValue(FilePath, out Table))
				{
					return Table;
				}
				Table = new Dictionary<string, string>();
				if (FilePath.Length > 0)
				{
					try
					{
						// Read from a stream: as a URI, the path's backslashes would be turned into
						// slashes.
						XmlDocument Document = new XmlDocument();
						using (FileStream Stream = File.OpenRead(FilePath))
						{
							Document.Load(Stream);
						}
						foreach (XmlElement Element in Document.GetElementsByTagName("*"))
						{
							string ID = Element.GetAttribute("ID");
							if (ID.Length > 0)
							{
								Table[ID] = Element.InnerText;
							}
						}
					}
					catch (Exception E) when (E is IOException || E is XmlException || E is UnauthorizedAccessException)
					{
					}
				}
				Files[FilePath] = Table;
				return Table;
			}
		}
	}
}
