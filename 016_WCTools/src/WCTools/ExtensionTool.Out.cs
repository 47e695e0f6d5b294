namespace WCTools
{
    public partial class ExtensionTool
    {
        private const string _ImageExtensionOut = "JPEG|*.jpg|BMP|*.bmp|PNG|*.png|TGA|*.tga|TIFF|*.tif|PSD|*.psd";
        private const string _ImageWithAlphaExtensionOut = "PNG|*.png|TGA|*.tga|TIFF|*.tif|PSD|*.psd";
        private const string _MovieExtensionOut = "AVI|*.avi|MOV|*.mov|MP4|*.mp4";
        private const string _PanoVRExtensionOut = "HTML|*.html";
        private const string _IESExtensionIn = "IES|*.ies";

        /// <summary>
        /// The save-dialog filter of the images a rendering is written to; a crop, which is laid
        /// over another image, only to the formats that keep its transparency.
        /// </summary>
        public static string GetImageExtensionOut(bool IsCrop)
        {
            return IsCrop ? _ImageWithAlphaExtensionOut : _ImageExtensionOut;
        }

        /// <summary>
        /// The save-dialog filter of the movies an animation is written to.
        /// </summary>
        public static string GetMovieExtensionOut()
        {
            return _MovieExtensionOut;
        }

        /// <summary>
        /// The save-dialog filter of the pages a panorama or a VR object is written to.
        /// </summary>
        public static string GetPanoVRExtensionOut()
        {
            return _PanoVRExtensionOut;
        }

        /// <summary>
        /// The open-dialog filter of the photometric files (IES) a light reads.
        /// </summary>
        public static string GetIESExtensionIn()
        {
            return _IESExtensionIn;
        }
    }
}
