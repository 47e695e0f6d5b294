/*
 * An overload of the bitmap byte conversion that passes false as the last argument to the
 * six-argument form.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace WCTools
{
	public partial class Convert
	{
		public unsafe static byte[] GetBitmapByteArray(byte* Source, int Width, int Height, bool Alpha, bool Opposite)
		{
			return Convert.GetBitmapByteArray(Source, Width, Height, Alpha, Opposite, false);
		}

		private static bool BitmapFileHeaderInit = false;

		private static bool BitmapInfoHeaderInit = false;
	}
}
