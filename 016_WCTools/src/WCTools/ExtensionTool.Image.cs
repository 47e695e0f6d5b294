namespace WCTools
{
    public partial class ExtensionTool
    {
        private const string _ImageExtensionIn = "JPEG|*.jpg;*.jpeg;*.jpe;*.jfif|BMP|*.bmp|PNG|*.png|TGA|*.tga|TIFF|*.tif;*.tiff|PSD|*.psd|EPX|*.epx";
        private const string _HDRExtensionIn = "HDR|*.hdr";

        /// <summary>
        /// The open-dialog filter of the images that can be read, "label|*.ext;*.ext|label|...":
        /// with WithHDR the high dynamic range images too, and with WithAllImages a first entry
        /// that holds every extension of the others.
        /// </summary>
        public static string GetImageExtensionIn(bool WithHDR, bool WithAllImages)
        {
            string Filter = WithHDR ? string.Format("{0}|{1}", _ImageExtensionIn, _HDRExtensionIn) : _ImageExtensionIn;
            if (WithAllImages)
            {
                string[] Parts = Filter.Split('|');
                string[] Extensions = new string[Parts.Length / 2];
                for (int i = 1; i < Parts.Length; i += 2)
                {
                    Extensions[i / 2] = Parts[i];
                }
                Filter = string.Format("All images|{0}|{1}", string.Join(";", Extensions), Filter);
            }
            return Filter;
        }
    }
}
