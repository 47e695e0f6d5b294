using System.IO;
using System.Windows.Input;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Makes mouse cursors from images.
    /// </summary>
    public static class CursorTools
    {
        /// <summary>
        /// A cursor showing the bitmap, pointing at (HotSpotX, HotSpotY) in it. The bitmap is
        /// stored as PNG in a one-image .cur file.
        /// </summary>
        public static Cursor CreateCursor(System.Drawing.Bitmap Bitmap, int HotSpotX, int HotSpotY)
        {
            MemoryStream Png = new MemoryStream();
            Bitmap.Save(Png, System.Drawing.Imaging.ImageFormat.Png);
            byte[] Image = Png.ToArray();

            MemoryStream Cur = new MemoryStream();
            BinaryWriter Writer = new BinaryWriter(Cur);
            // Header: reserved, type 2 (cursor), one image.
            Writer.Write((short)0);
            Writer.Write((short)2);
            Writer.Write((short)1);
            // Entry: width and height (0 stands for 256), no palette, reserved, hot spot, size of
            // the image and where it starts (after the 6 + 16 bytes of header and entry).
            Writer.Write((byte)(Bitmap.Width >= 256 ? 0 : Bitmap.Width));
            Writer.Write((byte)(Bitmap.Height >= 256 ? 0 : Bitmap.Height));
            Writer.Write((byte)0);
            Writer.Write((byte)0);
            Writer.Write((short)HotSpotX);
            Writer.Write((short)HotSpotY);
            Writer.Write(Image.Length);
            Writer.Write(22);
            Writer.Write(Image);
            Writer.Flush();
            Cur.Position = 0;
            return new Cursor(Cur);
        }
    }
}
