/*
 * Main window that accepts dropped files or folders, or paths given on the command line, filters
 * them to supported inputs, and runs ImploseExplose.LaunchImploseExplose on each one in a
 * BackgroundWorker. Drag-over and Exec use the same acceptance rule: a file whose extension is in
 * _SolratorExtensions, or a folder for which GetFormatForDirectory returns a non-empty extension.
 * Exec disables the window and shows a wait panel. The worker reports each item's start and
 * outcome through ProgressChanged codes on the UI thread. RunWorkerCompleted restores the panel
 * and shuts the application down when the run came from the command line.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using WindowsStyle.Tools;
using WindowsStyle;
using System.Windows.Controls;
using ImploseExploseWrapper;
using System.ComponentModel;
using System.Windows.Input;

namespace ImplodeExplodeUINet.View
{
    public partial class WindowMain : Window
    {
        /// <summary>
        /// The extension check uses Contains, which compares exactly and by case, so "x.jpg" is
        /// accepted and "x.JPG" is not.
        /// </summary>
        private static readonly String[] _SolratorExtensions = new String[] { ".atlo", ".atlp", ".atls", ".atla", ".jpg" };

        public WindowMain()
        {
            InitializeComponent();
            Loaded += WindowMain_Loaded;
        }

        private void WindowMain_Loaded(object sender, RoutedEventArgs e)
        {
            // Element 0 is the executable path, so only elements from index 1 are treated as
            // inputs; with no extra arguments nothing runs and the window waits for a drop.
            String[] Args = Environment.GetCommandLineArgs();
            if (Args.Length > 1)
            {
                List<String> Files = new List<string>();
                for (int i = 1; i < Args.Length; i++)
                    Files.Add(Args[i].ToString());
                // Passing true makes the application shut down once every argument has been
                // processed, so the run needs no user interaction.
                Exec(Files.ToArray(), true);
            }
        }

        #region Mouse
        private void Main_MouseMove(object sender, MouseEventArgs e)
        {
            // Holding the left button while moving over any point of the window drags the window.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        private void Main_Drop(object sender, DragEventArgs e)
        {
            IDataObject dataObject = e.Data;
            String[] InputFiles = null;
            // Explorer drops arrive as a FileDrop array of paths, and a dragged plain string is
            // treated as a single path; any other data leaves InputFiles null and the drop is
            // ignored.
            if (dataObject.GetDataPresent(DataFormats.FileDrop))
                InputFiles = (String[])dataObject.GetData(DataFormats.FileDrop);
            else if (e.Data.GetDataPresent(typeof(System.String)))
                InputFiles = new String[1] { (String)dataObject.GetData(typeof(System.String)) };

            if (InputFiles != null)
                Exec(InputFiles);
        }

        private void Main_DragOver(object sender, DragEventArgs e)
        {
            Boolean AcceptDrop = false;
            IDataObject dataObject = e.Data;
            String[] InputFiles = null;
            if (dataObject.GetDataPresent(DataFormats.FileDrop))
                InputFiles = (String[])dataObject.GetData(DataFormats.FileDrop);
            else if (e.Data.GetDataPresent(typeof(System.String)))
                InputFiles = new String[1] { (String)dataObject.GetData(typeof(System.String)) };

            if (InputFiles != null)
            {
                foreach (var x in InputFiles)
                {
                    String FileExtension = Path.GetExtension(x);
                    // One qualifying item is enough to allow the whole selection; for example,
                    // dragging "a.txt" and "b.atla" together is accepted.
                    if (_SolratorExtensions.Contains(FileExtension) || !String.IsNullOrEmpty(GetFormatForDirectory(x)))
                        AcceptDrop = true;
                }
            }

            if (!AcceptDrop)
                e.Effects = DragDropEffects.None;

            // Marking the event handled stops it from routing further, so the effect set here is
            // the one the drag source sees.
            e.Handled = true;
        }

        /// <summary>
        /// Maps a folder to the archive extension it would produce, checking file types in this
        /// order so the first match wins: a folder holding both .atl and .tif files yields ".atla".
        /// It returns an empty string for a path that is not an existing directory or that contains
        /// none of these files, and callers treat that as unsupported.
        /// </summary>
        private String GetFormatForDirectory(String InDirectory)
        {
            if (Directory.Exists(InDirectory))
            {
                // With a three-letter pattern such as "*.atl", Directory.GetFiles also matches
                // longer extensions that start with it, such as ".atla".
                if (Directory.GetFiles(InDirectory, "*.atl").Length > 0)
                    return ".atla";
                else if (Directory.GetFiles(InDirectory, "*.aof").Length > 0)
                    return ".atlo";
                else if (Directory.GetFiles(InDirectory, "*.xsh").Length > 0)
                    return ".atls";
                else if (Directory.GetFiles(InDirectory, "*.hdr").Length > 0)
                    return ".atlp";
                else if (Directory.GetFiles(InDirectory, "*.tif").Length > 0)
                    return ".atlp";
            }
            return String.Empty;
        }

        /// <summary>
        /// Opens Explorer on the output for File. With no Format it cuts off the last extension and
        /// opens that folder, so "job.atla" becomes "job". Otherwise it appends Format and opens
        /// Explorer with that file selected. Any exception is swallowed, including the one from a
        /// path without a dot, where LastIndexOf returns -1 and Substring throws.
        /// </summary>
        private void Open(String File, String Format)
        {
            try
            {
                if (String.IsNullOrEmpty(Format))
                {
                    String FolderPath = File.Substring(0, File.LastIndexOf("."));
                    System.Diagnostics.Process.Start("explorer.exe", FolderPath);
                }
                else
                {
                    String FilePath = String.Format("{0}{1}", File, Format);
                    System.Diagnostics.Process.Start("explorer.exe", String.Format("/select, \"{0}\"", FilePath));
                }
            }
            catch { }
        }
        #endregion

        #region Exec
        /// <summary>
        /// Carries one item's path, 1-based position, total count and outcome from the worker
        /// thread to the ProgressChanged handler.
        /// </summary>
        private class ReportMessage
        {
            public String FilePath { get; set; }
            public Int32 Index { get; set; }
            public Int32 Total { get; set; }
            public Boolean Result { get; set; }
        }
        
        /// <summary>
        /// When inNeedClose is true, the application shuts down after the worker completes.
        /// </summary>
        private void Exec(String[] FilesPath, Boolean inNeedClose = false)
        {
            Text_PartWait.Text = "Processing...";
            Load_Part.Visibility = Visibility.Visible;
            Text_PartDD.Visibility = Visibility.Hidden;
            Text_PartWait.Visibility = Visibility.Visible;
            Image_Part.Opacity = 0.5;
            // Disabling the window blocks new drops and menu actions until RunWorkerCompleted
            // enables it again.
            IsEnabled = false;

            BackgroundWorker BWorker = new BackgroundWorker();
            BWorker.WorkerReportsProgress = true;
            BWorker.DoWork += (s, e) =>
            {
                // Filtering runs on the worker thread because GetFormatForDirectory lists
                // directory contents; paths that no longer exist or have unsupported extensions
                // are dropped here.
                List<String> DefinitiveFiles = new List<string>();
                foreach (var x in FilesPath)
                {
                    if ((Directory.Exists(x) && !String.IsNullOrEmpty(GetFormatForDirectory(x))) ||
                        (System.IO.File.Exists(x) && _SolratorExtensions.Contains(Path.GetExtension(x))))
                        DefinitiveFiles.Add(x);
                }

                Int32 Idx = 1;
                foreach (var item in DefinitiveFiles)
                {
                    ReportMessage ReportMsg = new ReportMessage();
                    ReportMsg.FilePath = item;
                    ReportMsg.Index = Idx;
                    // Total counts only the filtered items; for example, dropping three paths
                    // where one is "notes.txt" shows "Processing 1/2" and then "2/2".
                    ReportMsg.Total = DefinitiveFiles.Count;

                    // Progress codes: 0 updates the counter text, 1 carries the wrapper's result,
                    // and -2 marks an item that could not be processed. ProgressChanged runs on
                    // the UI thread, so the label and message box updates happen there.
                    BWorker.ReportProgress(0 /* MSG */, ReportMsg);

                    try
                    {
                        // Items in a folder without write permission are not passed to the wrapper
                        // and are reported as errors.
                        if (UtilsTools.HasWritePermission(Path.GetDirectoryName(item)))
                        {
                            ReportMsg.Result = ImploseExploseWrapper.ImploseExplose.LaunchImploseExplose(item);
                            BWorker.ReportProgress(1 /* OPENICO/RESULT */, ReportMsg);
                        }
                        else
                            BWorker.ReportProgress(-2 /* ERROR */, ReportMsg);

                        Idx++;
                    }
                    catch (Exception)
                    {
                        // An exception from the permission check or from the wrapper is shown as
                        // an error, and the loop moves on to the next item.
                        BWorker.ReportProgress(-2 /* ERROR */, ReportMsg);
                    }
                }
            };
            BWorker.RunWorkerCompleted += (s, e) =>
            {
                // Runs on the UI thread once DoWork returns, whether or not any item failed.
                IsEnabled = true;
                Image_Part.Opacity = 1;
                Text_PartDD.Visibility = Visibility.Visible;
                Text_PartWait.Visibility = Visibility.Hidden;
                Load_Part.Visibility = Visibility.Hidden;

                if (inNeedClose)
                    Application.Current.Shutdown();
            };
            BWorker.ProgressChanged += (s, e) =>
            {
               
                ReportMessage ReportMsg = e.UserState as ReportMessage;
                if (ReportMsg != null)
                {
                    String ThisMessage = String.Empty;

                    // ThisMessage is set only for code 1 with a false Result and for code -2, so a
                    // successful item shows no dialog. Each failure opens its own blocking message
                    // box that names the path.
                    if (e.ProgressPercentage == 0 /* MSG */)
                        Text_PartWait.Text = String.Format("Processing {0}/{1}", ReportMsg.Index, ReportMsg.Total);
                    else if (e.ProgressPercentage == 1 /* OPENICO/RESULT */) { if (!ReportMsg.Result) ThisMessage = "An Error Occured"; }
                    else if (e.ProgressPercentage == -2 /* ERROR */) ThisMessage = "An Error Occured";

                    if (!String.IsNullOrEmpty(ThisMessage))
                        MessageBox.Show(String.Format("{0}{1}{2}.", ReportMsg.FilePath, Environment.NewLine, ThisMessage));
                }
            };

            BWorker.RunWorkerAsync();
        }
        #endregion
    }
}
