/*
 * Startup handler that leaves window creation to the shared AppManager, which builds, shows and
 * activates the main window once.
 */
using System.Windows;

using ImplodeExplodeUINet.ViewModel;
using ImplodeExplodeUINet.Wrapper;

namespace ImplodeExplodeUINet
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
        void Application_Startup(object sender, StartupEventArgs e)
        {
            AppManager.Instance.OpenWindowMain();
        }
    }
}
