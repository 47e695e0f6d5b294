// Stand-in for the native media manager of the media converter, compiled into MEDIA_ConverterWrapper:
// it converts an older version's media into the current media library, on a thread of its own,
// and reports through WCEngine (blocking mode, progress per file, alert for a file it cannot read).
// The native formats cannot be had: a file's content is carried over as it is and only the older
// object and shader extensions are renamed to the current ones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MEDIA_ConverterWrapper;
using WCTools;

internal class XCMediaManager
{
	private readonly string MediaFolder;
	private volatile bool Stopped;

	/// <summary>
	/// The library folder is fixed here: a relative one is resolved against the current folder.
	/// </summary>
	internal XCMediaManager(string MediaFolder)
	{
		this.MediaFolder = Path.GetFullPath(MediaFolder);
	}

	internal void Uninit()
	{
		this.Stopped = true;
	}

	/// <summary>
	/// Each subfolder of the older version's folder is one of its media folders (a favourite),
	/// named after a category ("Wall" or "02_Wall"); its own subfolders name subcategories. Files
	/// at the top of the older folder are that version's settings, not media.
	/// </summary>
	internal void ConvertV4(string V4Folder, List<WCFavoriteV4Item> FavoritesV4)
	{
		Thread Worker = new Thread(() => Run(V4Folder, FavoritesV4));
		Worker.IsBackground = true;
		// Called from a program's start, the conversion begins once that thread is free again
		// (posted to its synchronization context), so the program has hooked the reports first.
		SynchronizationContext Context = SynchronizationContext.Current;
		if (Context != null)
		{
			Context.Post(State => Worker.Start(), null);
		}
		else
		{
			Worker.Start();
		}
	}

	private void Run(string V4Folder, List<WCFavoriteV4Item> FavoritesV4)
	{
		List<KeyValuePair<WCFavoriteV4Item, string>> Files = new List<KeyValuePair<WCFavoriteV4Item, string>>();
		if (Directory.Exists(V4Folder))
		{
			string[] Folders = Directory.GetDirectories(V4Folder);
			Array.Sort(Folders, StringComparer.Ordinal);
			foreach (string Folder in Folders)
			{
				WCFavoriteV4Item Item = new WCFavoriteV4Item();
				Item.mFavoriteV4 = Folder;
				lock (FavoritesV4)
				{
					FavoritesV4.Add(Item);
				}
				List<string> FolderFiles = Helpers.GetFileList(Folder, "*");
				FolderFiles.Sort(StringComparer.Ordinal);
				foreach (string MediaV4Path in FolderFiles)
				{
					Files.Add(new KeyValuePair<WCFavoriteV4Item, string>(Item, MediaV4Path));
				}
			}
		}
		if (Files.Count == 0)
		{
			return;
		}

		Dictionary<WCFavoriteV4Item, int> Total = new Dictionary<WCFavoriteV4Item, int>();
		Dictionary<WCFavoriteV4Item, int> Converted = new Dictionary<WCFavoriteV4Item, int>();
		foreach (KeyValuePair<WCFavoriteV4Item, string> Entry in Files)
		{
			Total[Entry.Key] = Total.ContainsKey(Entry.Key) ? Total[Entry.Key] + 1 : 1;
			Converted[Entry.Key] = 0;
		}

		WCEngine.Instance.SetBlockingMode(true);
		for (int Index = 0; Index < Files.Count && !this.Stopped; Index++)
		{
			WCFavoriteV4Item Item = Files[Index].Key;
			string MediaV4Path = Files[Index].Value;
			WCEngine.Instance.ProgressMessage(WCEngine.WEMediaProgressType.Convert, 100.0 * (Index + 1) / Files.Count, MediaV4Path);

			string RelativeFolder = Path.GetDirectoryName(MediaV4Path.Substring(Item.mFavoriteV4.Length + 1));
			WCMediaCategory Category = GetCategory(Item.mFavoriteV4);
			string Target = Path.Combine(Path.Combine(this.MediaFolder, GetCategoryFolder(Category.mCategory)), RelativeFolder);
			try
			{
				byte[] Content = File.ReadAllBytes(MediaV4Path);
				Directory.CreateDirectory(Target);
				File.WriteAllBytes(Path.Combine(Target, GetCurrentName(Path.GetFileName(MediaV4Path))), Content);
				Converted[Item]++;
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException)
			{
				WCEngine.Instance.PlatformUserAlert("str_Alert_Converter_MediaNotReadable", WCEngine.WEAlertType.eTypeErrorOk, MediaV4Path);
			}
			if (Converted[Item] == Total[Item])
			{
				Item.mFavoriteV4Status = WCFavoriteV4Item.WEFolderV4Status.kTotallyConverted;
			}
			else if (Converted[Item] > 0)
			{
				Item.mFavoriteV4Status = WCFavoriteV4Item.WEFolderV4Status.kPartiallyConverted;
			}
		}
		WCEngine.Instance.SetBlockingMode(false);
	}

	/// <summary>
	/// The category that the favourite folder's name gives (User when none); the folders under it
	/// (subcategories) are kept as they are.
	/// </summary>
	private static WCMediaCategory GetCategory(string FavoriteV4)
	{
		WCMediaCategory Category = new WCMediaCategory();
		Category.mCategory = (int)CatalogTool.WEMediaType.k16_User;
		string Name = Path.GetFileName(FavoriteV4);
		for (CatalogTool.WEMediaType Type = CatalogTool.WEMediaType.k01_Material; Type < CatalogTool.WEMediaType.kMaxNbCategories; Type++)
		{
			string Folder = GetCategoryFolder((int)Type);
			if (string.Equals(Name, Folder, StringComparison.OrdinalIgnoreCase) || string.Equals(Name, Folder.Substring(Folder.IndexOf('_') + 1), StringComparison.OrdinalIgnoreCase))
			{
				Category.mCategory = (int)Type;
				break;
			}
		}
		return Category;
	}

	/// <summary>
	/// A category's folder in the library: its code's name without the leading k, e.g. "02_Wall".
	/// </summary>
	private static string GetCategoryFolder(int Category)
	{
		return ((CatalogTool.WEMediaType)Category).ToString().Substring(1);
	}

	/// <summary>
	/// Objects (.aof) and shaders (.xsh) of the older version take the current extensions (.atlo,
	/// .atls); other media keep their names.
	/// </summary>
	private static string GetCurrentName(string FileName)
	{
		string Extension = Path.GetExtension(FileName);
		if (string.Equals(Extension, ".aof", StringComparison.OrdinalIgnoreCase))
		{
			return Path.ChangeExtension(FileName, ".atlo");
		}
		if (string.Equals(Extension, ".xsh", StringComparison.OrdinalIgnoreCase))
		{
			return Path.ChangeExtension(FileName, ".atls");
		}
		return FileName;
	}
}
