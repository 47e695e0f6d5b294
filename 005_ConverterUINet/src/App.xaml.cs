/*
 * Boots the application: startup initializes the engine through AppManager and opens the main
 * window, and each later deactivation writes the configuration file.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using ConverterUINet.Wrapper;
using ConverterUINet.ViewModel;
using WindowsStyle.Commands;
using Common.Wrapper;
using MEDIA_ConverterWrapper;
using WindowsStyle.EventCommunication;

namespace ConverterUINet
{
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.Deactivated += new EventHandler(App_Deactivated);
            
            // Must run before OpenWindowMain, which reads the saved window placement from the
            // preferences manager that InitEngine creates.
            AppManager.Instance.InitEngine();
            AppManager.Instance.OpenWindowMain();
        }
        private void App_Deactivated(object sender, EventArgs e)
        {
            ConfigFileTools.SaveConfigFile(true);
        }
    }
}
