/*
 * Holds fixed file-extension strings, each starting with a dot, in private static readonly fields
 * and exposes each one through a get-only static property, so callers can read them but never
 * reassign them; the pairs numbered 4 and 5 give distinct extensions for objects and for shaders.
 */
namespace Common.Wrapper
{
    public static class PluginMgr
    {
        private static readonly string _ArtlantisExtensionFile = ".atl";
        private static readonly string _ArtlantisExtension4Object = ".aof";
        private static readonly string _ArtlantisExtension5Object = ".atlo";
        private static readonly string _ArtlantisExtension5Picture = ".atlp"; //For picture
        private static readonly string _ArtlantisExtension4Shader = ".xsh";
        private static readonly string _ArtlantisExtension5Shader = ".atls";
        private static readonly string _ArtlantisExtensionArchive = ".atla";
        /// <summary>
        /// This and the MAIO image extension are both .jpg, so a file's extension alone cannot tell
        /// a postcard from a MAIO image.
        /// </summary>
        private static readonly string _ArtlantisExtensionPostcard = ".jpg";
        private static readonly string _ArtlantisExtensionImageMAIO = ".jpg"; //For MAIO
        private static readonly string _TwinmotionExtension = ".tma";


        /// <summary>
        /// Each property only returns its backing field, so changing an extension means editing the
        /// field above.
        /// </summary>
        public static string ArtlantisExtensionFile { get { return _ArtlantisExtensionFile; } }
        public static string ArtlantisExtension4Object { get { return _ArtlantisExtension4Object; } }
        public static string ArtlantisExtension5Object { get { return _ArtlantisExtension5Object; } }
        public static string ArtlantisExtension4Shader { get { return _ArtlantisExtension4Shader; } }
        public static string ArtlantisExtension5Shader { get { return _ArtlantisExtension5Shader; } }
        public static string ArtlantisExtension5Picture { get { return _ArtlantisExtension5Picture; } }
        public static string ArtlantisExtensionArchive { get { return _ArtlantisExtensionArchive; } }
        public static string ArtlantisExtensionPostcard { get { return _ArtlantisExtensionPostcard; } }
        public static string ArtlantisExtensionImageMAIO { get { return _ArtlantisExtensionImageMAIO; } }
        public static string TwinmotionExtension { get { return _TwinmotionExtension; } }
    }
}
