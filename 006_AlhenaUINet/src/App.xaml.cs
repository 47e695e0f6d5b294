/*
 * Starts the application. It hooks config saving and dispatcher error handling, shows a splash
 * window on its own UI thread, then initialises the application manager and opens the main window.
 * Last, it hands the main window's handle to the camera's spaceball setup. The spaceball setup
 * reads Application.Current.MainWindow, so it runs after the main window is opened. An unhandled
 * dispatcher exception is shown in a debug window or logged, depending on a preference.
 */
using System;
using System.Windows;
using Common.Wrapper;
using Renderer;
using AlhenaUINet.Wrapper;
using WindowsStyle.EventCommunication;
using System.Threading;
using System.Diagnostics;
using AlhenaUINet.View.Windows;
using System.Windows.Threading;
using WindowsStyle.Tools;
using AlhenaUINet.View.Pages;
using Common.Tools;

namespace AlhenaUINet
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Every time the application loses activation, App_Deactivated writes the config file.
            this.Deactivated += new EventHandler(App_Deactivated);

            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);
            ImageTools.Converter = new AlhenaUINet.Wrapper.ImageConverter();

            // The splash window gets its own thread with its own running dispatcher loop, so it
            // keeps drawing while this thread is busy in Init and OpenWindow.
            Thread DisplayThread = new Thread(new ThreadStart(() =>
            {
                WindowSplashScreen Splash = new WindowSplashScreen();
                Splash.Show();
                Dispatcher.Run();
            }));

            // WPF windows need a single-threaded apartment. As a background thread, it does not
            // keep the process alive once the foreground threads end.
            DisplayThread.SetApartmentState(ApartmentState.STA);
            DisplayThread.IsBackground = true;
            DisplayThread.Start();

            AppManager.Instance.Init();
            AppManager.Instance.OpenWindow(AppManager.WEWindowType.Main);

            InitSpaceball(Application.Current.MainWindow);

            LogTools.Write("Show the MainWindow DONE");
        }

        void App_Deactivated(object sender, EventArgs e)
        {
            ConfigFileTools.SaveConfigFile(true);
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                string ErrorMessage;
                Exception E = e.Exception;

                // With the debug preference on, the exception is marked handled whether the debug
                // window or the fallback message box shows it. Otherwise it is only logged and
                // left unhandled, so WPF's default handling still applies.
                if (AppManager.Instance.PreferencesManager.GetUseDebug())
                {
                    try
                    {
                        new View.Windows.WindowDebug { Owner = Application.Current.MainWindow, BaseException = E }.ShowDialog();
                    }
                    catch
                    {
                        ErrorMessage = "Error :\n";
                        // Walks the inner-exception chain, adding one "Source:Message" pair per
                        // level. E ends at null, which is why the stack trace below is read from
                        // e.Exception.
                        while (E != null)
                        {
                            ErrorMessage = string.Format("{0}{1}:{2}\n\n", ErrorMessage, E.Source, E.Message);
                            E = E.InnerException;
                        }

                        ErrorMessage = string.Format("{0}\n\nStackTrace :\n{1}", ErrorMessage, e.Exception.StackTrace);
                        MessageBox.Show(ErrorMessage);
                    }
                    e.Handled = true;
                }
                else
                {
                    ErrorMessage = "Error :\n";
                    while (E != null)
                    {
                        ErrorMessage = string.Format("{0}{1}:{2}\n\n", ErrorMessage, E.Source, E.Message);
                        E = E.InnerException;
                    }

                    ErrorMessage = string.Format("{0}\n\nStackTrace :\n{1}", ErrorMessage, e.Exception.StackTrace);
                    LogTools.Write(ErrorMessage);
                }
            }
            catch
            {
            }
        }

        private void InitSpaceball(Window MainWin)
        {
            try
            {
                System.Windows.Interop.WindowInteropHelper Helper = new System.Windows.Interop.WindowInteropHelper(MainWin);
                // The spaceball is set up only when the engine has a camera, and only a
                // NullReferenceException is caught and logged.
                if (Engine.Instance.WCamera != null)
                    Engine.Instance.WCamera.SpaceBallInit(Helper.Handle);
            }
            catch (NullReferenceException E)
            {
                LogTools.Write(E.Message, LogTools.LogLevel.ERROR);
            }
        }
    }
}
