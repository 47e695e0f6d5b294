using System;
using System.IO;
using System.Windows.Media.Imaging;
using WindowsStyle.Tools;

namespace ConverterUINet.Wrapper
{
    /// <summary>
    /// The converter's images for WindowsStyle's ImageTools: image files of the extensions the
    /// program knows, and the program's own resources.
    /// </summary>
    public class ImageConverter : IConverterToBitmapImage
    {
        public bool TryConvert(string InPath, out BitmapImage NewImage)
        {
            NewImage = null;
            if (string.IsNullOrEmpty(InPath) || !File.Exists(InPath) || Array.IndexOf(AppManager.ImageExtension, Path.GetExtension(InPath)) < 0)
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
                // WPF has no decoder for this file.
                return false;
            }
        }

        public Uri GetResourceUri(string ImageName)
        {
            return new Uri(string.Format("pack://application:,,,/ConverterUINet;component/{0}", ImageName), UriKind.Absolute);
        }
    }
}
