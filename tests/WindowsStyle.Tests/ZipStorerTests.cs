/*
 * Checks ZipStorer against an archive written by System.IO.Compression.ZipArchive. ZipStorer.Open
 * reads the archive, ReadCentralDir lists its entries, and ExtractFile writes each entry to a path
 * that mirrors its name inside the archive. The test then checks the extracted contents and
 * removes the temporary folder.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace WindowsStyle.Tests
{
    public class ZipStorerTests
    {
        [Fact]
        public void TheEntriesOfAnArchiveAreListedAndExtracted()
        {
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);
            string Archive = Path.Combine(Folder, "media.zip");
            // The archive is built by a different library, so ZipStorer is tested on a file it did
            // not write itself.
            using (ZipArchive Zip = new ZipArchive(File.Create(Archive), ZipArchiveMode.Create))
            {
                using (StreamWriter Writer = new StreamWriter(Zip.CreateEntry("chair.txt").Open()))
                    Writer.Write("chair");
                // The forward slash in this entry name puts the file in a "shaders" subfolder.
                using (StreamWriter Writer = new StreamWriter(Zip.CreateEntry("shaders/wood.txt").Open()))
                    Writer.Write("wood");
            }

            // As the store window unpacks a download.
            string Target = Path.Combine(Folder, "out");
            List<string> Names = new List<string>();
            using (ZipStorer Zip = ZipStorer.Open(Archive, FileAccess.Read))
            {
                // The central directory lists the entries in the order they were written.
                foreach (ZipStorer.ZipFileEntry Entry in Zip.ReadCentralDir())
                {
                    Names.Add(Entry.FilenameInZip);
                    // For "shaders/wood.txt", ExtractFile returns true and, as the later read
                    // shows, the "shaders" folder under Target exists afterwards.
                    Assert.True(Zip.ExtractFile(Entry, Path.Combine(Target, Entry.FilenameInZip)));
                }
            }

            // The stored names keep the forward slash as their separator.
            Assert.Equal(new[] { "chair.txt", "shaders/wood.txt" }, Names);
            // StreamWriter writes UTF-8 by default, so the text is read back as UTF-8.
            Assert.Equal("chair", File.ReadAllText(Path.Combine(Target, "chair.txt"), Encoding.UTF8));
            Assert.Equal("wood", File.ReadAllText(Path.Combine(Target, "shaders", "wood.txt"), Encoding.UTF8));
            // The recursive delete removes the archive and every extracted file.
            Directory.Delete(Folder, true);
        }
    }
}
