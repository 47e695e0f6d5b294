// Stand-in for the native packer ImploseExploseWrapper.ImploseExplose, which exists nowhere: a
// folder is packed into one file next to it, and such a file is unpacked into a folder next to it.
// The original format is unknown; the container here is a zip archive (System.IO.Compression).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace ImploseExploseWrapper
{
    public static class ImploseExplose
    {
        // The extensions of the packed files, the first one whose content type a folder holds
        // being the one it is packed into, in the order that 004's WindowMain chooses them.
        private static readonly String[][] _Formats = new String[][]
        {
            new String[] { "*.atl", ".atla" },
            new String[] { "*.aof", ".atlo" },
            new String[] { "*.xsh", ".atls" },
            new String[] { "*.hdr", ".atlp" },
            new String[] { "*.tif", ".atlp" }
        };

        /// <summary>
        /// The registry key, under HKEY_CURRENT_USER\Software\Melravan, of the product whose
        /// preferences the packer's program reads.
        /// </summary>
        public static String SolratorKey()
        {
            return WCTools.Version.ProductKey();
        }

        /// <summary>
        /// Packs the folder InPath into InPath plus the extension of its content, or unpacks the
        /// packed file InPath into the folder named like it without its extension. Returns false,
        /// doing nothing, when InPath is neither such a folder nor such a file.
        /// </summary>
        public static Boolean LaunchImploseExplose(String InPath)
        {
            if (Directory.Exists(InPath))
            {
                String Folder = InPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                String[] Format = _Formats.FirstOrDefault(x => Directory.GetFiles(Folder, x[0]).Length > 0);
                if (Format == null)
                    return false;
                ZipFile.CreateFromDirectory(Folder, Folder + Format[1]);
                return true;
            }

            if (!File.Exists(InPath) || !_Formats.Any(x => x[1] == Path.GetExtension(InPath)))
                return false;
            ZipArchive Archive;
            try
            {
                Archive = ZipFile.OpenRead(InPath);
            }
            catch (InvalidDataException)
            {
                // Not one of the packer's files.
                return false;
            }
            using (Archive)
                Archive.ExtractToDirectory(Path.Combine(Path.GetDirectoryName(InPath), Path.GetFileNameWithoutExtension(InPath)));
            return true;
        }
    }
}
