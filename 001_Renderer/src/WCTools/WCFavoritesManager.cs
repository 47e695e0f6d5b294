/*
 * Declares the favorite-record type: three public string fields, each null until set.
 */
namespace WCTools
{
	public class WCFavoritesManager
	{
		public class WCFavRecord
		{
			public string mUUID;
			public string mParentUUID;
			public string mPath;
		}
	}
}
