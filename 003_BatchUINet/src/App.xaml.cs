using System.Windows;
using BatchUINet.Wrapper;

namespace BatchUINet
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            AppManager.Instance.InitStart();

            // The licence check may show the licence choice before any window; the program ends
            // only when the user quits there or closes the main window.
            if (!AppManager.Instance.CanStartup())
            {
                Shutdown();
                return;
            }

            AppManager.Instance.OpenWindowMain();
            ShutdownMode = ShutdownMode.OnMainWindowClose;
        }
    }
}
