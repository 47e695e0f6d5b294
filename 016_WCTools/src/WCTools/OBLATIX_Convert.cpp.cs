/*
 * Builds a managed byte array from raw 32-bit pixel memory through an overload with one more flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WCTools
{
	public partial class Convert
	{
		private static bool BitmapFileHeaderInit = false;
		private static bool BitmapInfoHeaderInit = false;

		// The source is expected to hold 32 bits per pixel
		public static unsafe byte[] GetBitmapByteArray(byte* Source, int Width, int Height, [MarshalAs(UnmanagedType.U1)] bool Alpha, [MarshalAs(UnmanagedType.U1)] bool Opposite)
		{
			// Forwards to the six-argument overload with false as the extra flag, so callers of
			// this form always get that overload's default behaviour.
			return GetBitmapByteArray(Source, Width, Height, Alpha, Opposite, false);
		}
	}
}
