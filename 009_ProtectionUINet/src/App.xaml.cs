/*
 * Runs the startup sequence: initialises the application manager and handles command-line
 * arguments by starting hidden mode. It then opens the main window and finishes initialisation, in
 * that fixed order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ProtectionUINet.Wrapper;

namespace ProtectionUINet
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    { 
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            AppManager.Instance.InitStart();

            // Only the first argument is compared here, but LaunchHiddenMode receives the whole
            // array.
            if (e.Args.Length > 0)
            {
                string Args = e.Args[0];
                if (Args.CompareTo(@"-artlantis") != 0 && Args.CompareTo(@"-batch") != 0)
                {
                    // Borderless, transparent and absent from the taskbar, so it is invisible. WPF
                    // makes the first Window instantiated the default Application.MainWindow
                    // unless one is assigned.
                    Window W = new Window() 
                    { 
                        WindowStyle = WindowStyle.None, 
                        Background = Brushes.Transparent, 
                        AllowsTransparency = true, 
                        ShowInTaskbar = false 
                    };
                    W.Show();
                }

                AppManager.Instance.LaunchHiddenMode(e.Args);
                
            }
                        
            // Reached with or without arguments, so the main window opens even after hidden mode
            // starts.
            AppManager.Instance.OpenWindowMain();
            AppManager.Instance.InitEnd();
        }
    }
}
