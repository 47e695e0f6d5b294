/*
 * Checks two WCTools media helpers: reading a language's name from a JPEG's IPTC data, and the
 * catalogue's lists of used and selected media. The JPEG is built in memory with only the segments
 * needed to carry an IPTC record, written to a temp file and deleted afterwards. The catalogue
 * test counts its selection notifications through UIUpdateSelectionItems.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace WCTools.Tests
{
    public class MediaTests
    {
        /// <summary>
        /// A JPEG whose Photoshop segment (APP13) holds an IPTC record with the given texts.
        /// </summary>
        private static byte[] JpegWithIptc(params string[] Texts)
        {
            List<byte> Iptc = new List<byte>();
            foreach (string Text in Texts)
            {
                byte[] Value = Encoding.UTF8.GetBytes(Text);
                // Each IPTC dataset is the tag 0x1C, record 2 and dataset 25, followed by a
                // big-endian two-byte length, so a text longer than 65535 bytes would not fit.
                Iptc.AddRange(new byte[] { 0x1C, 2, 25, (byte)(Value.Length >> 8), (byte)Value.Length });
                Iptc.AddRange(Value);
            }
            List<byte> Resources = new List<byte>(Encoding.ASCII.GetBytes("Photoshop 3.0\0"));
            Resources.AddRange(Encoding.ASCII.GetBytes("8BIM"));
            // Resource ID 0x0404, an empty name padded to two bytes, and a four-byte big-endian
            // size of which only the low two bytes are set.
            Resources.AddRange(new byte[] { 0x04, 0x04, 0, 0, 0, 0, (byte)(Iptc.Count >> 8), (byte)Iptc.Count });
            Resources.AddRange(Iptc);
            // Resource data is padded to an even length.
            if (Iptc.Count % 2 == 1) { Resources.Add(0); }
            // Start of image, then APP13, whose length counts its own two length bytes; hence the
            // + 2.
            List<byte> Jpeg = new List<byte> { 0xFF, 0xD8, 0xFF, 0xED, (byte)((Resources.Count + 2) >> 8), (byte)(Resources.Count + 2) };
            Jpeg.AddRange(Resources);
            // A minimal start-of-scan followed by end-of-image, so the data ends like a JPEG file.
            Jpeg.AddRange(new byte[] { 0xFF, 0xDA, 0, 2, 0xFF, 0xD9 });
            return Jpeg.ToArray();
        }

        [Fact]
        public void TheNameOfAMediaInALanguageComesFromItsIptcData()
        {
            string FilePath = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(FilePath, JpegWithIptc("Furniture", "en=Chair;fr=Chaise"));
                // The text holds language=name pairs separated by ";", and the prefix picks the
                // pair; a language that is not there is expected to give string.Empty.
                Assert.Equal("Chaise", Helpers.GetIptcNameForLang(FilePath, "fr="));
                Assert.Equal("Chair", Helpers.GetIptcNameForLang(FilePath, "en="));
                Assert.Equal(string.Empty, Helpers.GetIptcNameForLang(FilePath, "de="));
            }
            finally
            {
                File.Delete(FilePath);
            }
        }

        [Fact]
        public void TheCatalogueKeepsTheMediaUsedAndTheSelection()
        {
            WCCatalogManager Catalog = new WCCatalogManager();
            int SelectionUpdates = 0;
            Catalog.UIUpdateSelectionItems += () => SelectionUpdates++;

            Catalog.AddUsedItem("a/Chair.atlo");
            Catalog.AddUsedItem("a/Brick.atls");
            // Adding Chair again keeps a single entry, in its first position.
            Catalog.AddUsedItem("a/Chair.atlo");
            Assert.Equal(new[] { "a/Chair.atlo", "a/Brick.atls" }, Catalog.GetRecentItems());
            Assert.Equal(new[] { "a/Chair.atlo", "a/Brick.atls" }, Catalog.GetAllUsedItems());
            // Used items are split by extension: .atlo counts as an object and .atls as a shader.
            Assert.Equal(new[] { "a/Chair.atlo" }, Catalog.GetObjectsInProject());
            Assert.Equal(new[] { "a/Brick.atls" }, Catalog.GetShadersInProject());

            Catalog.NewSelectionItems(new ArrayList { "b/Tree.atlo", "b/Lamp.atlo" });
            // Lamp is already selected and is not added twice; each of the three selection calls
            // raises UIUpdateSelectionItems once.
            Catalog.AddToSelectionItems(new ArrayList { "b/Lamp.atlo", "b/Sofa.atlo" });
            Catalog.DeleteFromSelectionItems(new ArrayList { "b/Tree.atlo" });
            Assert.Equal(new[] { "b/Lamp.atlo", "b/Sofa.atlo" }, Catalog.GetSelectionItems());
            Assert.Equal(3, SelectionUpdates);
        }
    }
}
