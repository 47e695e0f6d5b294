/*
 * Manager with an empty constructor whose only member is a nested record of three public strings.
 */
namespace WCTools
{
    public class WCFavoritesManager
    {
        public WCFavoritesManager()
        {
        }

        public class WCFavRecord
        {
            public string Uuid;
            public string mParentUUID;
            public string mPath;
        }
    }
}
