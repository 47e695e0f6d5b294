using System;

namespace WCTools
{
	public partial class Convert
	{
		private const int BitmapFileHeaderSize = 14;
		private const int BitmapInfoHeaderSize = 40;

		// The parts of the two headers that do not depend on the image, filled on first use.
		private static readonly byte[] BitmapFileHeader = new byte[BitmapFileHeaderSize];
		private static readonly byte[] BitmapInfoHeader = new byte[BitmapInfoHeaderSize];

		/// <summary>
		/// Builds a BMP file from 32-bit pixels (blue, green, red, alpha; top row first). With Alpha the
		/// file keeps 32 bits per pixel, else 24 with rows padded to 4 bytes. BMP rows run bottom-up,
		/// so the rows are written in reverse, unless Opposite asks for them in the source's order
		/// (the image then comes out upside down). SwapRedBlue reads the source as red, green, blue,
		/// alpha.
		/// </summary>
		public static unsafe byte[] GetBitmapByteArray(byte* Source, int Width, int Height, bool Alpha, bool Opposite, bool SwapRedBlue)
		{
			lock (BitmapFileHeader)
			{
				if (!BitmapFileHeaderInit)
				{
					BitmapFileHeader[0] = (byte)'B';
					BitmapFileHeader[1] = (byte)'M';
					WriteInt32(BitmapFileHeader, 10, BitmapFileHeaderSize + BitmapInfoHeaderSize);
					BitmapFileHeaderInit = true;
				}
				if (!BitmapInfoHeaderInit)
				{
					WriteInt32(BitmapInfoHeader, 0, BitmapInfoHeaderSize);
					BitmapInfoHeader[12] = 1; // planes
					WriteInt32(BitmapInfoHeader, 24, 2835); // 72 dpi, in pixels per metre
					WriteInt32(BitmapInfoHeader, 28, 2835);
					BitmapInfoHeaderInit = true;
				}
			}

			int BytesPerPixel = Alpha ? 4 : 3;
			int Stride = (Width * BytesPerPixel + 3) & ~3;
			int ImageSize = Stride * Height;
			int Offset = BitmapFileHeaderSize + BitmapInfoHeaderSize;
			byte[] Result = new byte[Offset + ImageSize];

			Buffer.BlockCopy(BitmapFileHeader, 0, Result, 0, BitmapFileHeaderSize);
			WriteInt32(Result, 2, Result.Length);
			Buffer.BlockCopy(BitmapInfoHeader, 0, Result, BitmapFileHeaderSize, BitmapInfoHeaderSize);
			WriteInt32(Result, BitmapFileHeaderSize + 4, Width);
			WriteInt32(Result, BitmapFileHeaderSize + 8, Height);
			Result[BitmapFileHeaderSize + 14] = (byte)(BytesPerPixel * 8);
			WriteInt32(Result, BitmapFileHeaderSize + 20, ImageSize);

			for (int Row = 0; Row < Height; Row++)
			{
				byte* SourceRow = Source + (long)Row * Width * 4;
				int Target = Offset + (Opposite ? Row : Height - 1 - Row) * Stride;
				for (int Column = 0; Column < Width; Column++)
				{
					byte* Pixel = SourceRow + Column * 4;
					Result[Target++] = SwapRedBlue ? Pixel[2] : Pixel[0];
					Result[Target++] = Pixel[1];
					Result[Target++] = SwapRedBlue ? Pixel[0] : Pixel[2];
					if (Alpha)
						Result[Target++] = Pixel[3];
				}
			}
			return Result;
		}

		private static void WriteInt32(byte[] Buffer, int Index, int Value)
		{
			Buffer[Index] = (byte)Value;
			Buffer[Index + 1] = (byte)(Value >> 8);
			Buffer[Index + 2] = (byte)(Value >> 16);
			Buffer[Index + 3] = (byte)(Value >> 24);
		}
	}
}
