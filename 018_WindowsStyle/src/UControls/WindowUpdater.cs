/*
 * Shows the update history page in an embedded browser and offers to ignore or download an update.
 * The constructor loads the page and keeps the version strings, which Download_Click uses to build
 * the installer address before closing and raising ApplicationQuitEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using WindowsStyle.Controls;

namespace WindowsStyle.UControls
{
    public partial class WindowUpdater : CustomWindow
    {
        public delegate void ApplicationQuitEventHandler();
        public const string siteWeb = "https://update.solrator.example/win_v9_5/";
        public const string versionFile = "Version";
        public const string historyFile1 = "History_";
        public const string historyFile2 = ".html";
        public const string updaterFile = "Updater_Solrator_{0}.exe";

        private string _version = "";
        private string _productVersionFriendly = "";

        public event ApplicationQuitEventHandler ApplicationQuitEvent;

        public WindowUpdater(string version, string productVersionFriendly, string historyLanguage)
        {
            this.InitializeComponent();

            // With historyLanguage "en" the browser loads siteWeb followed by "History_en.html".
            this.WebBrowser.Source = new Uri(siteWeb + historyFile1 + historyLanguage + historyFile2);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(WindowUpdater_IsVisibleChanged);

            _version = version;
            _productVersionFriendly = productVersionFriendly;
        }

        private void WindowUpdater_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only sets the owner when none was given, so showing the window attaches it to the
            // main window.
            if (this.IsVisible && Owner == null)
            {
                Owner = Application.Current.MainWindow;
            }
        }

        private void Ignore_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Download_Click(object sender, RoutedEventArgs e)
        {
            string[] arrayTemp = _version.Split(new char[] { '.' });
            string fullNomFichier = string.Format(updaterFile, (_productVersionFriendly + "." + arrayTemp[2] + "." + arrayTemp[3]));

            Process.Start(siteWeb + fullNomFichier);
            Close();

            // Raised after Close, and only when someone subscribed.
            if (ApplicationQuitEvent != null)
                ApplicationQuitEvent();
        }
    }
}
