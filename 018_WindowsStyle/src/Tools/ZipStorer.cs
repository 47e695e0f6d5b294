using System.Collections.Generic;

namespace System.IO.Compression
{
    /// <summary>
    /// Lists and extracts the files of a zip archive, over the framework's ZipArchive.
    /// </summary>
    public class ZipStorer : IDisposable
    {
        /// <summary>
        /// One file (or folder, ending with '/') of the archive.
        /// </summary>
        public struct ZipFileEntry
        {
            public string FilenameInZip;

            public override string ToString()
            {
                return FilenameInZip;
            }
        }

        private readonly Stream _Stream;
        private readonly ZipArchive _Archive;

        private ZipStorer(Stream Stream, ZipArchiveMode Mode)
        {
            _Stream = Stream;
            _Archive = new ZipArchive(Stream, Mode);
        }

        /// <summary>
        /// Opens an archive file, for reading only or for changes as Access says.
        /// </summary>
        public static ZipStorer Open(string Filename, FileAccess Access)
        {
            bool ReadOnly = Access == FileAccess.Read;
            FileStream Stream = new FileStream(Filename, FileMode.Open, ReadOnly ? FileAccess.Read : FileAccess.ReadWrite);
            try
            {
                return new ZipStorer(Stream, ReadOnly ? ZipArchiveMode.Read : ZipArchiveMode.Update);
            }
            catch
            {
                Stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The archive's entries, from its central directory.
        /// </summary>
        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> Result = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry Entry in _Archive.Entries)
                Result.Add(new ZipFileEntry { FilenameInZip = Entry.FullName });
            return Result;
        }

        /// <summary>
        /// Writes an entry to Filename, making its folders; a folder entry makes the folder.
        /// False when the archive holds no such entry.
        /// </summary>
        public bool ExtractFile(ZipFileEntry Entry, string Filename)
        {
            ZipArchiveEntry Source = _Archive.GetEntry(Entry.FilenameInZip);
            if (Source == null)
                return false;
            if (Entry.FilenameInZip.EndsWith("/"))
            {
                Directory.CreateDirectory(Filename);
                return true;
            }
            string Folder = Path.GetDirectoryName(Filename);
            if (!string.IsNullOrEmpty(Folder))
                Directory.CreateDirectory(Folder);
            using (Stream Input = Source.Open())
            using (FileStream Output = new FileStream(Filename, FileMode.Create, FileAccess.Write))
            {
                Input.CopyTo(Output);
            }
            File.SetLastWriteTime(Filename, Source.LastWriteTime.DateTime);
            return true;
        }

        public void Dispose()
        {
            _Archive.Dispose();
            _Stream.Dispose();
        }
    }
}
