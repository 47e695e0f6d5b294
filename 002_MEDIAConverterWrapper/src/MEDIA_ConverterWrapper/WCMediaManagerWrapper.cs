using System.Collections.Generic;

namespace MEDIA_ConverterWrapper
{
	/// <summary>
	/// Managed side of the native media manager: it holds the older version's folders being
	/// converted, whose status the manager marks as it goes.
	/// </summary>
	public class WCMediaManagerWrapper
	{
		private XCMediaManager MediaManager;
		private List<WCFavoriteV4Item> FavoritesV4 = new List<WCFavoriteV4Item>();

		public void Init(string MediaFolder)
		{
			this.MediaManager = new XCMediaManager(MediaFolder);
		}

		/// <summary>
		/// Starts the conversion of an older version's folder; it runs in the background and
		/// reports through WCEngine's blocking mode, progress and alerts.
		/// </summary>
		public void ConvertV4(string V4Folder)
		{
			if (this.MediaManager != null)
			{
				this.MediaManager.ConvertV4(V4Folder, this.FavoritesV4);
			}
		}

		public List<WCFavoriteV4Item> GetFavoritesV4()
		{
			lock (this.FavoritesV4)
			{
				return new List<WCFavoriteV4Item>(this.FavoritesV4);
			}
		}

		/// <summary>
		/// Releases the manager; a conversion under way stops after the file at hand.
		/// </summary>
		public void Uninit()
		{
			if (this.MediaManager != null)
			{
				this.MediaManager.Uninit();
				this.MediaManager = null;
			}
		}
	}
}
