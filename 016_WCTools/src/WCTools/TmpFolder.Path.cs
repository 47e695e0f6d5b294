using System.IO;

namespace WCTools
{
    public partial class TmpFolder
    {
        /// <summary>
        /// The program's folder in the user's temporary folder, made when missing.
        /// </summary>
        public static string GetFolderPath()
        {
            string FolderPath = Path.Combine(Path.GetTempPath(), Version.ProductName());
            Directory.CreateDirectory(FolderPath);
            return FolderPath;
        }
    }
}
