/*
 * Exercises LaunchImploseExplose on single paths inside a per-test temporary folder. A folder is
 * packed into a sibling file with the .atlo extension, and such a file is unpacked back into the
 * folder. Any other path is refused with nothing written.
 */
using System;
using System.IO;
using ImploseExploseWrapper;
using Xunit;

namespace ImploseExploseWrapper.Tests
{
    /// <summary>
    /// The packer as 004's WindowMain calls it: one path at a time, next to which it writes.
    /// </summary>
    public class ImploseExploseTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, which
        /// Dispose removes with its content.
        /// </summary>
        private readonly String _Root = Path.Combine(Path.GetTempPath(), "ImploseExploseTests_" + Guid.NewGuid().ToString("N"));

        public ImploseExploseTests()
        {
            Directory.CreateDirectory(_Root);
        }

        public void Dispose()
        {
            Directory.Delete(_Root, true);
        }

        [Fact]
        public void AFolderOfObjectsIsPackedIntoOneAtloFileAndUnpackedBack()
        {
            String Folder = Path.Combine(_Root, "Chairs");
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(Path.Combine(Folder, "Chair.aof"), new Byte[] { 1, 2, 3, 0, 255 });
            File.WriteAllBytes(Path.Combine(Folder, "Stool.aof"), new Byte[] { 42 });

            Assert.True(ImploseExplose.LaunchImploseExplose(Folder));
            Assert.True(File.Exists(Folder + ".atlo"));

            // The folder is deleted first, so the unpacked files can only come from the .atlo
            // file.
            Directory.Delete(Folder, true);
            Assert.True(ImploseExplose.LaunchImploseExplose(Folder + ".atlo"));

            String[] Files = Array.ConvertAll(Directory.GetFiles(Folder), x => Path.GetFileName(x));
            // Sorted ordinally because GetFiles gives no set order.
            Array.Sort(Files, StringComparer.Ordinal);
            Assert.Equal(new String[] { "Chair.aof", "Stool.aof" }, Files);
            Assert.Equal(new Byte[] { 1, 2, 3, 0, 255 }, File.ReadAllBytes(Path.Combine(Folder, "Chair.aof")));
            Assert.Equal(new Byte[] { 42 }, File.ReadAllBytes(Path.Combine(Folder, "Stool.aof")));
        }

        [Fact]
        public void APathThatIsNeitherAFolderNorAPackedFileIsRefused()
        {
            String Text = Path.Combine(_Root, "Notes.atlo");
            File.WriteAllText(Text, "not a packed file");
            String Folder = Path.Combine(_Root, "Notes");
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "Notes.txt"), "nothing to pack");

            // A .atlo file that does not hold packed data is refused, and so is a folder holding
            // only a text file.
            Assert.False(ImploseExplose.LaunchImploseExplose(Text));
            Assert.False(ImploseExplose.LaunchImploseExplose(Folder));
            // Neither call wrote anything: the root still holds only the file and the folder, and
            // the folder holds only its text file.
            Assert.Equal(2, Directory.GetFileSystemEntries(_Root).Length);
            Assert.Single(Directory.GetFileSystemEntries(Folder));
        }
    }
}
