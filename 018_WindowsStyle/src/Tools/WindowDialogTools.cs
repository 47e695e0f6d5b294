using System;
using System.Windows;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Wrappers around the Windows Forms dialogs that return focus to the WPF main window
    /// afterwards.
    /// </summary>
    public class WindowDialogTools
    {
        /// <summary>
        /// Opens the window color picker and return the chosen color
        /// </summary>
        /// <param name="StartColor">Color choosen at first</param>
        /// <returns></returns>
        public static Color GetWindowColorDialog(Color StartColor)
        {
            // Returned unchanged if the dialog is cancelled.
            Color NewColor = StartColor;

            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            // Converts between the WPF and GDI+ colour types channel by channel, alpha included.
            colorDialog.Color = System.Drawing.Color.FromArgb(StartColor.A, StartColor.R, StartColor.G, StartColor.B);

            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                NewColor = Color.FromArgb(colorDialog.Color.A, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            }
            // Gives keyboard focus back to the main window after the modal dialog, so shortcuts
            // reach it again.
            Keyboard.Focus(Application.Current.MainWindow);
            return NewColor;
        }

        /// <summary>
        /// A colour swatch's click: its parameter is the swatch's brush, whose Color binds the view
        /// model's colour both ways, so the colour chosen from the brush's own goes to the view model
        /// (none on cancel, as the colour is unchanged).
        /// </summary>
        public static readonly ICommand ColorDialogCommand = new Commands.RelayCommand(Brush => ((SolidColorBrush)Brush).Color = GetWindowColorDialog(((SolidColorBrush)Brush).Color));

        /// <summary>
        /// Open the window save file dialog
        /// </summary>
        /// <param name="Filter" example="Map file|*.bin"></param>
        /// <param name="DefaultExt" example=".bin"></param>
        /// <returns></returns>
        public static string GetSaveFileDialog(string Filter, string DefaultExt, string DefaultPath, bool AskSave, bool AskOverwrite = true)
        {
            // An empty string signals cancellation to the caller.
            string Path = string.Empty;

            // Save As dialog
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.AddExtension = true;
            // The overwrite prompt is shown only when both flags are true.
            saveFileDialog.OverwritePrompt = AskSave && AskOverwrite;
            saveFileDialog.Filter = Filter;
            // GetDirectoryName gives null for a root or null path; GetFileName gives null only for
            // a null path.
            saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(DefaultPath);
            saveFileDialog.FileName = System.IO.Path.GetFileName(DefaultPath);

            // Support pour "*"
            if (!string.IsNullOrEmpty(DefaultExt))
                saveFileDialog.DefaultExt = DefaultExt;
            else if (!string.IsNullOrEmpty(DefaultPath))
                saveFileDialog.DefaultExt = System.IO.Path.GetExtension(DefaultPath);

            // La bonne extension
            try
            {
                // A filter alternates description and pattern, so patterns sit at odd indexes:
                // "A|*.a|B|*.b" has patterns at 1 and 3.
                string[] Filters = Filter.Split('|');
                // Also throws if Filter is null, which the empty catch swallows and leaves the
                // default FilterIndex.
                for (int i = 1; i < Filters.Length; i += 2)
                {
                    // DefaultExt is stored without its leading dot, so ".bin" matches "*.bin" via
                    // Contains.
                    if (Filters[i].Contains(saveFileDialog.DefaultExt))
                    {
                        // FilterIndex is 1-based and counts pairs: index 3 gives 3/2+1 = 2.
                        saveFileDialog.FilterIndex = i / 2 + 1;
                        break;
                    }
                }
            }
            catch
            {

            }

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                Path = saveFileDialog.FileName;
            Keyboard.Focus(Application.Current.MainWindow);
            return Path;
        }

        /// <summary>
        /// Open the window save file dialog
        /// </summary>
        /// <param name="Filter" example="Map file|*.bin"></param>
        /// <param name="DefaultExt" example=".bin"></param>
        /// <param name="DefaultPath"></param>
        /// <returns></returns>
        public static string GetSaveFileDialog(string Filter, string DefaultExt, string DefaultPath, bool AskOverwrite = true)
        {
            // Always asks before overwriting unless AskOverwrite is false.
            return GetSaveFileDialog(Filter, DefaultExt, DefaultPath, true, AskOverwrite);
        }

        /// <summary>
        /// Open the window open file dialog
        /// </summary>
        /// <param name="Filter" example="Map file|*.bin"></param>
        /// <returns></returns>
        public static string GetOpenFileDialog(string Filter, string DefaultPath)
        {
            string Path = String.Empty;
            System.Windows.Forms.OpenFileDialog OpenFile = new System.Windows.Forms.OpenFileDialog();
            // The file need not exist, only its folder; CheckFileExists keeps its default.
            OpenFile.CheckPathExists = true;
            OpenFile.Multiselect = false;
            OpenFile.Filter = Filter;
            // The default path preselects the file name.
            if (!string.IsNullOrEmpty(DefaultPath))
                OpenFile.FileName = DefaultPath;

            if (OpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Path = OpenFile.FileName;
            }

            Keyboard.Focus(Application.Current.MainWindow);
            return Path;
        }

        /// <summary>
        /// Open the window open file dialog
        /// </summary>
        /// <param name="Filter" example="Map file|*.bin"></param>
        /// <returns></returns>
        public static string GetOpenFileDialog(string Filter)
        {
            // Opens with no file preselected.
            return GetOpenFileDialog(Filter, string.Empty);
        }

        /// <summary>
        /// Open the window choose a folder dialog
        /// </summary>
        /// <returns></returns>
        public static string GetOpenFolderDialog(string SelectedPath)
        {
            string Path = string.Empty;
            System.Windows.Forms.FolderBrowserDialog FPG = new System.Windows.Forms.FolderBrowserDialog();
            // An empty selection leaves the dialog's own starting folder.
            if (!string.IsNullOrEmpty(SelectedPath))
                FPG.SelectedPath = SelectedPath;
            if (FPG.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                Path = FPG.SelectedPath;
            Keyboard.Focus(Application.Current.MainWindow);
            return Path;
        }

        /// <summary>
        /// Open the window choose a folder dialog
        /// </summary>
        /// <returns></returns>
        public static string GetOpenFolderDialog()
        {
            // Opens at the dialog's default folder.
            return GetOpenFolderDialog(string.Empty);
        }


    }
}
