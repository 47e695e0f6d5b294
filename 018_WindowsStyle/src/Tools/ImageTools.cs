using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Builds the interface's images from bytes, files and the program's resources. Each program
    /// sets Converter to its own IConverterToBitmapImage at start.
    /// </summary>
    public static class ImageTools
    {
        public static IConverterToBitmapImage Converter { get; set; }

        /// <summary>
        /// The image held in an image file's bytes; the empty image when there are none.
        /// </summary>
        public static BitmapImage ConvertToBitmapImage(byte[] Bytes)
        {
            if (Bytes == null || Bytes.Length == 0)
                return GetEmptyBitmapImage();
            BitmapImage Image = new BitmapImage();
            Image.BeginInit();
            Image.CacheOption = BitmapCacheOption.OnLoad;
            Image.StreamSource = new MemoryStream(Bytes);
            Image.EndInit();
            Image.Freeze();
            return Image;
        }

        /// <summary>
        /// The image of a file, through the program's converter; the empty image when it can't be
        /// read.
        /// </summary>
        public static BitmapImage ConvertToBitmapImage(string Path)
        {
            BitmapImage Image;
            if (Converter != null && Converter.TryConvert(Path, out Image) && Image != null)
                return Image;
            return ConvertToBitmapImageScale(Path, 0);
        }

        /// <summary>
        /// The image of a file decoded at Width pixels wide (0: its own width).
        /// </summary>
        public static BitmapImage ConvertToBitmapImageScale(string Path, int Width)
        {
            if (string.IsNullOrEmpty(Path) || !File.Exists(Path))
                return GetEmptyBitmapImage();
            try
            {
                BitmapImage Image = new BitmapImage();
                Image.BeginInit();
                Image.CacheOption = BitmapCacheOption.OnLoad;
                if (Width > 0)
                    Image.DecodePixelWidth = Width;
                Image.UriSource = new Uri(System.IO.Path.GetFullPath(Path));
                Image.EndInit();
                Image.Freeze();
                return Image;
            }
            catch (Exception)
            {
                return GetEmptyBitmapImage();
            }
        }

        /// <summary>
        /// An image of the program's resources, named by its path in the program.
        /// </summary>
        public static BitmapImage GetResourceBitmapImage(string Name)
        {
            try
            {
                BitmapImage Image = new BitmapImage(Converter.GetResourceUri(Name));
                Image.Freeze();
                return Image;
            }
            catch (Exception)
            {
                return GetEmptyBitmapImage();
            }
        }

        /// <summary>
        /// A one-pixel transparent image, for where there is nothing to show.
        /// </summary>
        public static BitmapImage GetEmptyBitmapImage()
        {
            BitmapSource Pixel = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);
            PngBitmapEncoder Encoder = new PngBitmapEncoder();
            Encoder.Frames.Add(BitmapFrame.Create(Pixel));
            MemoryStream Stream = new MemoryStream();
            Encoder.Save(Stream);
            BitmapImage Image = new BitmapImage();
            Image.BeginInit();
            Image.StreamSource = Stream;
            Image.EndInit();
            Image.Freeze();
            return Image;
        }

        /// <summary>
        /// The stream of one of the program's resources, named by its path in the program.
        /// </summary>
        public static Stream GetResourceStream(string Name)
        {
            return Application.GetResourceStream(Converter.GetResourceUri(Name)).Stream;
        }
    }
}
