using System.IO;
using System.Windows;
using System.Runtime.InteropServices;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Static helpers for file system checks.
    /// </summary>
    public class UtilsTools
    {

        /// <summary>
        /// Check if a director has write permission
        /// Necessite d'avoir les droits Read et Write
        /// </summary>
        /// <param name="DirectoryPath"></param>
        /// <returns></returns>
        public static bool HasWritePermission(string DirectoryPath)
        {
            // Any failure, including a bad or missing path, is reported as no write permission.
            try
            {
                // Attempt to create and delete a temporary file in the folder.
                string NewFichier = Path.Combine(DirectoryPath, Path.GetRandomFileName());
                // Close releases the handle before Delete; an open handle would make the delete
                // fail.
                File.Create(NewFichier).Close();
                // If Create succeeds but Delete throws, the random file is left in the folder and
                // false is returned.
                File.Delete(NewFichier);
                return true;
            }
            catch
            {
            }
            // The current user does not have write privileges.
            return false;
        }



        /// <summary>
        /// Check if the file is locked by another process
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileLocked(string filePath)
        {
            try
            {
                // FileMode.Open with the default ReadWrite access, so a read-only file also
                // throws, though not as a sharing error.
                using (File.Open(filePath, FileMode.Open)) { }
            }
            catch (IOException e)
            {
                // Keeps the low 16 bits of the HRESULT, which hold the Win32 error code.
                var errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);
                // 32 is a sharing violation and 33 a lock violation; other IO errors, such as a
                // missing file, return false.
                return errorCode == 32 || errorCode == 33;
            }

            // A missing file throws FileNotFoundException, an IOException, so it ends up false
            // through the check above.
            return false;
        }

        /// <summary>
        /// Check if the file is empty
        /// Pour les fichiers SAVE
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsEmpty(string filePath)
        {
            try
            {
                // Reads the whole file into memory just to test for content.
                string NewTexte = File.ReadAllText(filePath);
                // A file that does not exist or cannot be read makes this method return false, not
                // true.
                return string.IsNullOrEmpty(NewTexte);
            }
            catch
            {
            }
            return false;
        }
    }
}
