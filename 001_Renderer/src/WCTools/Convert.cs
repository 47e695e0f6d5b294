/*
 * Provides a GetBitmapByteArray overload that forwards to the six-argument version with its last
 * flag set to false.
 */
using System;

using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;

namespace WCTools
{
    public partial class Convert
    {

        #region GetBitmapByteArray
        /// <summary>
        /// Static flags are shared by every caller and start false.
        /// </summary>
        static bool BitmapFileHeaderInit = false;
        static bool BitmapInfoHeaderInit = false;

        unsafe public static Byte[] GetBitmapByteArray(Byte* Source, Int32 Width, Int32 Height, [MarshalAs(UnmanagedType.U1)] Boolean Alpha, [MarshalAs(UnmanagedType.U1)] Boolean Opposite)
        {
            return GetBitmapByteArray(Source, Width, Height, Alpha, Opposite, false);
        }
        #endregion
    }
}
