/*
 * Checks that Convert.GetPreviewImage returns the JPEG stream carried inside a file, and that it
 * returns an empty result when the stream has no end marker.
 */
using System.IO;
using Xunit;

namespace WCTools.Tests
{
    public class PreviewTests
    {
        [Fact]
        public void ThePreviewIsTheJpegStreamThatTheFileCarries()
        {
            string FilePath = Path.GetTempFileName();
            try
            {
                // The JPEG starts with FF D8 FF, holds an FF 00 pair in its body, and ends at its
                // first FF D9.
                byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 0xFF, 0x00, 3, 0xFF, 0xD9 };
                using (FileStream Stream = File.Create(FilePath))
                {
                    // The lone FF D8 followed by 9 must not be taken as the start, and the FF D9
                    // written after the JPEG must not extend the result.
                    Stream.Write(new byte[] { 7, 0xFF, 0xD8, 9 }, 0, 4);
                    Stream.Write(Jpeg, 0, Jpeg.Length);
                    Stream.Write(new byte[] { 0xFF, 0xD9, 5 }, 0, 3);
                }
                Assert.Equal(Jpeg, Convert.GetPreviewImage(FilePath));

                // FF D8 FF opens a stream but no FF D9 ever closes it, so the expected preview is
                // empty.
                File.WriteAllBytes(FilePath, new byte[] { 0xFF, 0xD8, 0xFF, 1, 2 });
                Assert.Empty(Convert.GetPreviewImage(FilePath));
            }
            finally
            {
                File.Delete(FilePath);
            }
        }
    }
}
