using System;
using System.IO;
using System.Windows.Media.Imaging;
using WindowsStyle.Tools;

namespace AlhenaUINet.Wrapper
{
    /// <summary>
    /// The main program's images for WindowsStyle's ImageTools: image files that WPF decodes, and
    /// the program's own pictures, named by their path in the program ("img/curs_pan.png",
    /// "Unload.png", "icone/ArtlantisRdocument.png").
    /// </summary>
    public class ImageConverter : IConverterToBitmapImage
    {
        private const string _ResourceUri = "pack://application:,,,/AlhenaUINet;component/{0}";

        /// <summary>
        /// Decodes the file itself (ImageTools.ConvertToBitmapImage(string) comes here first, so it
        /// is not called back). False for a missing file or one that no decoder reads.
        /// </summary>
        public bool TryConvert(string InPath, out BitmapImage NewImage)
        {
            NewImage = null;
            if (string.IsNullOrEmpty(InPath) || !File.Exists(InPath))
            {
                return false;
            }
            try
            {
                BitmapImage Image = new BitmapImage();
                Image.BeginInit();
                Image.CacheOption = BitmapCacheOption.OnLoad;
                Image.UriSource = new Uri(Path.GetFullPath(InPath));
                Image.EndInit();
                Image.Freeze();
                NewImage = Image;
                return true;
            }
            catch (Exception)
            {
                // No decoder for this file (.hdr, .tga, .psd…).
                return false;
            }
        }

        public Uri GetResourceUri(string ImageName)
        {
            return new Uri(string.Format(_ResourceUri, ImageName.Replace('\\', '/').TrimStart('/')), UriKind.Absolute);
        }
    }
}
