/*
 * Checks Convert.GetBitmapByteArray, which wraps a raw 2 × 2 BGRA buffer in a BMP file. One test
 * asks for 24-bit rows written bottom-up; the other asks for 32-bit rows kept in source order.
 */
using System;
using Xunit;

namespace WCTools.Tests
{
    public class BitmapTests
    {
        // Two rows of two pixels, blue, green, red, alpha each.
        private static readonly byte[] Pixels =
        {
            1, 2, 3, 4,     5, 6, 7, 8,
            9, 10, 11, 12,  13, 14, 15, 16,
        };

        private static unsafe byte[] Bitmap(bool Alpha, bool Opposite)
        {
            // fixed pins Pixels so that its address can be passed as a pointer for the duration of
            // the call.
            fixed (byte* Source = Pixels)
                return Convert.GetBitmapByteArray(Source, 2, 2, Alpha, Opposite);
        }

        [Fact]
        public void WithoutAlphaTheRowsArePaddedAndRunBottomUp()
        {
            byte[] File = Bitmap(false, false);

            Assert.Equal((byte)'B', File[0]);
            Assert.Equal((byte)'M', File[1]);
            Assert.Equal(File.Length, BitConverter.ToInt32(File, 2));
            // 54 is where the pixel data starts: the 14-byte file header plus the 40-byte info
            // header. The width and height follow at 18 and 22, and the bits per pixel at 28.
            Assert.Equal(54, BitConverter.ToInt32(File, 10));
            Assert.Equal(2, BitConverter.ToInt32(File, 18));
            Assert.Equal(2, BitConverter.ToInt32(File, 22));
            Assert.Equal(24, BitConverter.ToInt16(File, 28));
            Assert.Equal(54 + 2 * 8, File.Length);
            // The bottom source row comes first, each row padded from 6 to 8 bytes.
            Assert.Equal(new byte[] { 9, 10, 11, 13, 14, 15, 0, 0, 1, 2, 3, 5, 6, 7, 0, 0 }, Slice(File, 54, 16));
        }

        [Fact]
        public void WithAlphaAndOppositeTheRowsKeepTheirOrderAndAlpha()
        {
            byte[] File = Bitmap(true, true);

            Assert.Equal(32, BitConverter.ToInt16(File, 28));
            // With alpha, each row is 8 bytes and needs no padding, so the data equals the source
            // bytes.
            Assert.Equal(Pixels, Slice(File, 54, 16));
        }

        private static byte[] Slice(byte[] Source, int Start, int Length)
        {
            byte[] Part = new byte[Length];
            Array.Copy(Source, Start, Part, 0, Length);
            return Part;
        }
    }
}
