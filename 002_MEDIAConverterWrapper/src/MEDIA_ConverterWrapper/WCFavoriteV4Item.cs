/*
 * Holds one favorite string with a conversion status. Both are plain get/set properties over
 * private fields, with no validation or other logic.
 */
namespace MEDIA_ConverterWrapper
{
    public class WCFavoriteV4Item
    {

        //constructor
        public WCFavoriteV4Item( )
        {
        }

        public enum WEFolderV4Status
        {
            /// <summary>
            /// kUndefined is 0, the enum default, so a newly constructed item reports this status
            /// until mFavoriteV4Status is assigned.
            /// </summary>
            kUndefined              = 0,
            kPartiallyConverted     = 1,
            kTotallyConverted       = 2
        }
        string favoriteV4; 
        WEFolderV4Status favoriteV4Status;

        public string mFavoriteV4
        {
            get
            {
                return( favoriteV4 );
            }
            set
            {
                favoriteV4 = value;
            }
        }

        public WEFolderV4Status mFavoriteV4Status
        {
            get
            {
                return( favoriteV4Status );
            }
            set
            {
                favoriteV4Status = value;
            }
        }
    }
}
