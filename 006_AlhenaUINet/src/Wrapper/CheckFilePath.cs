/*
 * Validates a target file path before anything is written to it. At the first failed check it
 * shows an alert and returns false. A path passes only if it is rooted and has a file name, its
 * extension appears in the filter text, its folder exists or can be created, a file can be created
 * there, and the folder has write permission.
 */
using System.IO;
using static Renderer.Engine;
using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.Wrapper
{
    public class CheckFilePath
    {
        public static bool Check(string FilePath, string ValidExtension)
        {
            //Check file Path
            if (!Path.IsPathRooted(FilePath) || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(FilePath)))
            {
                AppManager.Instance.Alert(WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertPathNotValid"));
                return false;
            }

            //Check extension
            string Extension = Path.GetExtension(FilePath);

            // ValidExtension is matched as plain text: the path C:\out\a.jpg gives .jpg and passes
            // only if the filter contains (*.jpg). The match is case-sensitive, so .JPG would fail
            // against that filter.
            if (!Path.HasExtension(FilePath) || (!ValidExtension.Contains("(*" + Extension + ")")))
            {
                AppManager.Instance.Alert(WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertExtensionNotAllowed"));
                return false;
            }

            //Check path
            string DirectoryPath = Path.GetDirectoryName(FilePath);
            if (!Directory.Exists(DirectoryPath))
            {
                // A missing folder is created only if the user answers yes; any other answer ends
                // the check with false and no further alert.
                WEAlertAnswer Answer = AppManager.Instance.Alert(WEAlertType.eTypeYesNo, Engine.Instance.GetPlatformString("str_AlertAskCreateFolder"));

                if (Answer != WEAlertAnswer.eAnswerYes)
                {
                    return false;
                }

                try
                {
                    Directory.CreateDirectory(DirectoryPath);
                }
                catch
                {
                    AppManager.Instance.Alert(WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertImpossibleCreateFolder"));
                    return false;
                }
            }

            //Check file 
            if (!File.Exists(FilePath))
            {
                // The file does not exist yet, so creating an empty one and deleting it again
                // proves the name is usable; an existing file is left untouched.
                try
                {
                    using (StreamWriter sw = File.CreateText(FilePath))
                    {
                    }

                    File.Delete(FilePath);
                }
                catch
                {
                    AppManager.Instance.Alert(WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertPathNotValid"));
                    return false;
                }
            }

            if (!UtilsTools.HasWritePermission(DirectoryPath))
            {
                AppManager.Instance.Alert(WEAlertType.eTypeOk, Engine.Instance.GetPlatformString("str_AlertNoAccesWrite"));
                return false;
            }

            //OK
            return true;
        }
    }
}
