/*
 * Coordinates the batch program's user interface with its engine. InitStart subscribes window
 * dimming to the modal open and close messages, then registers GetLang and LicenseChoice as the
 * engine's callbacks before calling the engine's Init. The main and About windows are each created
 * once and tracked in a field; a null field means the window may be opened again. The licence path
 * shows a modal choice dialog and, on activation, runs an external licence manager and waits for
 * it. The public methods taking a ShortcutKey and KeyEventArgs are the targets named in the
 * shortcut list, and each marks the key event handled.
 */
namespace BatchUINet.Wrapper
{
    using BatchUINet.View;
    using BatchUINet.ViewModel;
    using BATCH_BatchWrapper;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using WCTools;
    using WindowsStyle.Commands;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;

    /// <summary>
    /// Single app-wide coordinator of the batch program: its windows, the engine's start and
    /// licence choice, and the shortcut methods. Each window field is also an "is open" flag.
    /// </summary>
    public class AppManager
    {
        /// <summary>
        /// Help address templates: the first takes the version constant in its {0}, and the second
        /// takes the language code in both of its {0} slots. OpenWindowHelp joins the two.
        /// </summary>
        private const string _BaseUrl = "http://help.vendor-docs.example/{0}/Help/";
        private const string _LangUrl = "Artlantis_HelpBook_w_{0}/ArtlantisHelp_S_{0}.htm";
        private const string _VersionNumber = "v6";
        /// <summary>
        /// Created on the first read of Instance and shared afterwards.
        /// </summary>
        private static AppManager _Instance;
        /// <summary>
        /// Null until OpenWindowMain runs; QuitWindows sets it back to null without closing the
        /// window.
        /// </summary>
        private BatchUINet.View.WindowMain _MainWindow;
        private BatchUINet.ViewModel.WindowAbout _WindowAbout;
        /// <summary>
        /// Non-null only while the licence dialog is shown, which keeps LicenseChoice from opening
        /// a second one.
        /// </summary>
        private BatchUINet.View.WindowLicenseChoice _WindowLicenseChoice;

        public static AppManager Instance
        {
            get
            {
                // The class declares no constructor, so creating the instance here has no side
                // effects beyond the object itself.
                if (_Instance == null)
                    _Instance = new AppManager();
                return _Instance;
            }
        }

        /// <summary>
        /// Hooks the engine's callbacks, then starts the engine.
        /// </summary>
        public void InitStart()
        {
            // While a modal dialog is up, the other windows are dimmed.
            Messager<EActionType>.Subscribe(EActionType.ModalWindowOpen, (arg) =>
            {
                // Both handlers leave windows with WindowStyle.None at their opacity; every other
                // open window goes to 0.6 and back to 1.
                foreach (Window Window in Application.Current.Windows)
                {
                    if (Window.WindowStyle != WindowStyle.None)
                        Window.Opacity = 0.6d;
                }
            });

            Messager<EActionType>.Subscribe(EActionType.ModalWindowClose, (arg) =>
            {
                foreach (Window Window in Application.Current.Windows)
                {
                    if (Window.WindowStyle != WindowStyle.None)
                        Window.Opacity = 1d;
                }
            });

            // The engine asks the UI for its language and its licence answer through these
            // callbacks; both lambdas only forward to this class's methods.
            WCEngine.Instance.UIGetLang += () =>
            {
                return GetLang();
            };

            WCEngine.Instance.UIShowLicenseChoiceDialog += (bool DemoAvailable, string Message) =>
            {
                return LicenseChoice(DemoAvailable, Message);
            };

            // Called only after the handlers are attached, so any callback the engine raises
            // during Init reaches them.
            WCEngine.Instance.Init();
        }

        /// <summary>
        /// The licence check; without a licence it asks through the licence choice.
        /// </summary>
        public bool CanStartup()
        {
            return WCEngine.Instance.CanStartupApplication();
        }

        public void OpenWindowMain()
        {
            // A second call while the window is open does nothing; only QuitWindows clears the
            // field.
            if (_MainWindow == null)
            {
                _MainWindow = new BatchUINet.View.WindowMain();
                _MainWindow.DataContext = VMWindowMain.GetInstance();
                // Registered as the application's main window, which OpenWindowAbout then uses as
                // the owner that centres the About box.
                Application.Current.MainWindow = _MainWindow;
                _MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                // Shortcuts of the view and of its view model are set up before the window is
                // shown.
                _MainWindow.InitShortcut();
                VMWindowMain.GetInstance().InitShortcut();

                _MainWindow.Show();
                _MainWindow.Activate();
            }
        }

        private void QuitWindows()
        {
            // Closes an About box that may still be open, since that box is owned by the main
            // window.
            CloseWindowAbout();

            _MainWindow = null;
        }

        public void OpenWindowAbout()
        {
            // If an About box is already open, this call does nothing.
            if (_WindowAbout == null)
            {
                _WindowAbout = new BatchUINet.ViewModel.WindowAbout();
                _WindowAbout.DataContext = VMWindowAbout.GetInstance();
                _WindowAbout.Owner = Application.Current.MainWindow;
                _WindowAbout.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Alt+F4 goes through CloseWindowAbout so the field is cleared along with the
                // close; a set field would make the next OpenWindowAbout do nothing.
                _WindowAbout.InputBindings.Add(new KeyBinding(new RelayCommand(x =>
                {
                    CloseWindowAbout();
                }), new KeyGesture(Key.F4, ModifierKeys.Alt)));
                // The open and close messages bracket ShowDialog, which blocks until the box
                // closes, so the dimming lasts as long as the dialog.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
                _WindowAbout.ShowDialog();
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        public void CloseWindowAbout()
        {
            if (_WindowAbout != null)
                _WindowAbout.LaunchClose();
            // Cleared in every case, so the next OpenWindowAbout builds a new window.
            _WindowAbout = null;
        }

        /// <summary>
        /// Asks the user what to do without a licence; closing the window counts as quitting.
        /// Activating runs the licence manager, after which the engine checks again.
        /// </summary>
        public WCEngine.WELicenseAnswer LicenseChoice(bool DemoAvailable, string Message)
        {
            // The view model is a shared singleton, so each call overwrites the values left by the
            // previous call.
            VMWindowLicenseChoice Choice = VMWindowLicenseChoice.GetInstance();
            Choice.DemoAvailable = DemoAvailable;
            Choice.Message = Message;
            // Preset to eQuit: if the dialog closes without a choice being made, this is the
            // answer returned.
            Choice.Result = WCEngine.WELicenseAnswer.eQuit;

            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                if (_WindowLicenseChoice == null)
                {
                    _WindowLicenseChoice = new BatchUINet.View.WindowLicenseChoice();
                    _WindowLicenseChoice.DataContext = Choice;
                    _WindowLicenseChoice.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    _WindowLicenseChoice.ShowDialog();
                    // Cleared after ShowDialog returns, so a later request opens a fresh dialog.
                    _WindowLicenseChoice = null;
                }
            });

            // On eActivated, the licence manager runs to completion before the answer goes back to
            // the engine; any other answer returns at once.
            if (Choice.Result == WCEngine.WELicenseAnswer.eActivated)
            {
                LaunchProtection();
            }
            return Choice.Result;
        }

        public void CloseWindowLicenseChoice()
        {
            // Closing the window ends the ShowDialog in LicenseChoice, which then clears the
            // field.
            if (_WindowLicenseChoice != null)
                _WindowLicenseChoice.Close();
        }

        /// <summary>
        /// Runs the licence manager beside this program, for the batch, and waits for it to end.
        /// Does nothing if it is missing or fails to start.
        /// </summary>
        public void LaunchProtection()
        {
            // The file name is resolved through Helpers.GetApplicationPath; if that file doesn't
            // exist, the launch is skipped without error.
            string File = Helpers.GetApplicationPath("ProtectionUINet.exe");
            if (System.IO.File.Exists(File))
            {
                try
                {
                    // Blocks the calling thread until the licence manager exits; any exception
                    // from starting or waiting is swallowed.
                    Process.Start(File, "-batch").WaitForExit();
                }
                catch { }
            }
        }

        public void OpenWindowHelp()
        {
            Uri Result;
            // Example: with GetLang returning "fr", the base template gets "v6" and the page
            // template gets "fr" in both slots. The two parts are joined with no separator, so the
            // base template must end in a slash.
            if (Uri.TryCreate(string.Format("{0}{1}", string.Format(_BaseUrl, _VersionNumber), string.Format(_LangUrl, GetLang())),
                UriKind.RelativeOrAbsolute, out Result))
            {
                // Passing the address string to Process.Start opens it with the system's default
                // handler.
                Process.Start(Result.ToString());
            }
        }

        /// <summary>
        /// The language of the main program's preferences; "en" when none is found.
        /// </summary>
        public string GetLang()
        {
            // This default stays when the key, the value or the registry read is unavailable.
            string Result = "en";
            try
            {
                // Opens the current user's preferences key, whose path comes from WCTools.Version.
                RegEditTools Preferences = new RegEditTools(RegistryHive.CurrentUser, WCTools.Version.PreferencesRegister()).OpenKey(WCTools.Version.PreferencesKey());
                if (Preferences != null)
                {
                    bool Exist;
                    object Value = Preferences.GetValue("Language", out Exist);
                    // A value that exists but is null makes ToString throw; the catch then leaves
                    // "en" as the result.
                    if (Exist)
                        Result = Value.ToString();
                }
            }
            catch
            {
            }
            return Result;
        }

        public string GetBatchName()
        {
            // The product name from WCTools.Version followed by " Batch".
            return string.Format("{0} Batch", WCTools.Version.ProductName());
        }

        public string GetVersionNumber()
        {
            // The version of this executing assembly, not the engine's.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Returns true to keep the main window open: while a batch runs, the user is asked first,
        /// and a run that goes on keeps the window.
        /// </summary>
        public bool Quit()
        {
            // Example: while a batch runs, answering No returns true and clears nothing. Answering
            // Yes, or quitting with no batch running, clears the window fields and returns false.
            if (VMWindowMain.GetInstance().IsWorking)
            {
                MessageBoxResult Answer = MessageBox.Show(_MainWindow, "A batch render is running. Stop it and quit?", GetBatchName(), MessageBoxButton.YesNo);
                if (Answer != MessageBoxResult.Yes)
                    return true;
            }

            QuitWindows();

            return false;
        }

        public void Quit(ShortcutKey Shortcut, KeyEventArgs e)
        {
            // Marked handled before closing, so the key press is not processed further, even when
            // no main window is open.
            e.Handled = true;
            if (_MainWindow != null)
                _MainWindow.Close();
        }

        public void Help(ShortcutKey Shortcut, KeyEventArgs e)
        {
            OpenWindowHelp();
            e.Handled = true;
        }

        public void PlayPause(ShortcutKey Shortcut, KeyEventArgs e)
        {
            // Each of these shortcuts runs a command of the main view model with a null parameter.
            VMWindowMain.GetInstance().PlayPause.Execute(null);
            e.Handled = true;
        }

        public void Stop(ShortcutKey Shortcut, KeyEventArgs e)
        {
            VMWindowMain.GetInstance().Stop.Execute(null);
            e.Handled = true;
        }

        public void Refresh(ShortcutKey Shortcut, KeyEventArgs e)
        {
            VMWindowMain.GetInstance().Refresh.Execute(null);
            e.Handled = true;
        }

        public void Delete(ShortcutKey Shortcut, KeyEventArgs e)
        {
            VMWindowMain.GetInstance().Delete.Execute(null);
            e.Handled = true;
        }
    }
}
