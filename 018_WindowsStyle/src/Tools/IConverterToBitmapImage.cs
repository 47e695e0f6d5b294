/*
 * Contract to turn an image path into a BitmapImage, reporting success by return value, and to map
 * image names to resource Uris.
 */
using System;
using System.Windows.Media.Imaging;

namespace WindowsStyle.Tools
{
    public interface IConverterToBitmapImage
    {
        bool TryConvert(string InPath, out BitmapImage NewImage);
        Uri GetResourceUri(string ImageName);
    }
}
