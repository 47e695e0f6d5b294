/*
 * Runs the protection front end's WPF side from one shared instance. It hooks the engine's alert,
 * language, product-number and version callbacks to the UI, opens and closes each application
 * window, and saves the main window's placement through PreferencesManager. InitStart must run
 * before the main window opens, because it creates the preferences manager that OpenWindowMain,
 * QuitWindows and the help address read. Each modal dialog is stored in a field, bound to Alt+F4,
 * and shown between ModalWindowOpen and ModalWindowClose messages that dim the other windows and
 * then restore them. Quit, Help and Properties also serve as shortcut handlers taking a
 * ShortcutKey and KeyEventArgs.
 */
namespace ProtectionUINet.Wrapper
{
    using ProtectionUINet.View;
    using ProtectionUINet.ViewModel;
    using PROTECTION_ProtectionWrapper;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Version = System.Version;
    using WCTools;
    using WindowsStyle.Commands;
    using WindowsStyle.EventCommunication;

    public class AppManager
    {
        private const string _BaseUrl = "http://help.vendor-docs.example/{0}/Help/";
        /// <summary>
        /// Created on the first read of Instance; every caller then shares this one manager and its
        /// window fields.
        /// </summary>
        private static AppManager _Instance;
        private const string _LangUrl = "Artlantis_HelpBook_w_{0}/ArtlantisHelp_S_{0}.htm";
        private const string _PageUrl = "#cshid={0}";
        /// <summary>
        /// Set in InitStart only when Install.txt in the executable's folder parses to the integer
        /// 13, then passed to PreferencesManager.Init.
        /// </summary>
        private bool _IsStudio;
        private PreferencesManager _PreferencesManager;
        private ProtectionUINet.View.WindowActivation _WindowActivation;
        private ProtectionUINet.ViewModel.WindowAbout _WindowAbout;
        private ProtectionUINet.View.WindowAlert _WindowAlert;
        private ProtectionUINet.View.WindowPreferences _WindowPreferences;
        private ProtectionUINet.View.WindowShortcut _WindowShortcut;
        private ProtectionUINet.View.WindowMain _MainWindow;
        private const string _VersionNumber = "v6";
        /// <summary>
        /// Set by ResetToDefault and read only in QuitWindows, so a reset changes the saved
        /// placement at quit time; InitStart clears it.
        /// </summary>
        private bool _UseDefault;

        public PreferencesManager PreferencesManager
        {
            get { return _PreferencesManager; }
        }

        public static AppManager Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new AppManager();
                return _Instance;
            }
        }
        /// <summary>
        /// Passes the command-line arguments straight to the engine without creating any window.
        /// </summary>
        public void LaunchHiddenMode(string[] eArgs)
        {
            WCEngine.Instance.LaunchHiddenMode(eArgs);
        }

        public void InitStart()
        {
            _UseDefault = false;

            string Exec = System.Windows.Forms.Application.StartupPath;
            // When Install.txt is missing, empty or not an integer, InstallTxtValue stays 0 and
            // _IsStudio stays false.
            string InstallPath = Path.Combine(Exec, "Install.txt");

            string InstallText = string.Empty;
            if (File.Exists(InstallPath))
                InstallText = File.ReadAllText(InstallPath);

            int InstallTxtValue = 0;
            if (!string.IsNullOrEmpty(InstallText))
            {
                if (int.TryParse(InstallText, out InstallTxtValue))
                {
                    // int.TryParse accepts surrounding whitespace, so a file holding "13" and a
                    // line break still counts; a file holding 12 leaves _IsStudio false but still
                    // reports 12 as the product number.
                    _IsStudio = InstallTxtValue == 13;
                }
            }

            // While a modal dialog is open, every window whose WindowStyle is not None is dimmed
            // to 0.6 opacity; the handler below restores them to full opacity.
            Messager<EActionType>.Subscribe(EActionType.ModalWindowOpen, (arg) =>
            {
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

            // Engine alerts go to Alert with the string ID as the title and no serial entry; the
            // engine gets the answer the alert view model holds once the dialog has closed.
            WCEngine.Instance.UIPlatformUserAlert += (string StringID, WCEngine.WEAlertType AlertType, string Message) =>
            {
                return Alert(AlertType, StringID, Message, false);
            };

            // The field is read at call time, so this callback needs _PreferencesManager to exist
            // before the engine asks for a language.
            WCEngine.Instance.UIGetLang += () =>
            {
                return _PreferencesManager.GetLang();
            };

            // Returns the value captured from Install.txt, or 0 when the file gave no integer.
            WCEngine.Instance.UIGetProductNumber += () =>
            {
                return InstallTxtValue;
            };

            WCEngine.Instance.UIGetVersionNumberOut += (out int Major, out int Minor, out int Rev1, out int Rev2) =>
            {
                Version Value = Assembly.GetExecutingAssembly().GetName().Version;
                Major = Value.Major;
                Minor = Value.Minor;
                Rev1 = Value.Build;
                Rev2 = Value.MinorRevision;
            };

            // Preferences are created after the callbacks are attached but before the engine's
            // InitStart, so callbacks raised during engine start-up can read the language.
            _PreferencesManager = new PreferencesManager();
            _PreferencesManager.Init(_IsStudio);

            WCEngine.Instance.InitStart(true);
        }

        public void InitEnd()
        {
            WCEngine.Instance.InitEnd();
        }

        /// <summary>
        /// Does nothing if the main window already exists. A saved position of (-1, -1) means
        /// centre on screen, and a size with a zero side keeps the window's own size; QuitWindows
        /// writes exactly these values after ResetToDefault.
        /// </summary>
        public void OpenWindowMain()
        {
            if (_MainWindow == null)
            {
                _MainWindow = new ProtectionUINet.View.WindowMain();
                Application.Current.MainWindow = _MainWindow;

                Point WindowPosition = _PreferencesManager.GetWindowMainPosition();
                if (WindowPosition.X != -1d && WindowPosition.Y != -1d)
                {
                    _MainWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                    _MainWindow.Left = WindowPosition.X;
                    _MainWindow.Top = WindowPosition.Y;
                }
                else
                {
                    _MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }

                Size WindowSize = _PreferencesManager.GetWindowMainSize();
                if (WindowSize.Height != 0d && WindowSize.Width != 0d)
                {
                    _MainWindow.Width = WindowSize.Width;
                    _MainWindow.Height = WindowSize.Height;
                }

                // Shortcuts are set up on both the view and its view model before the window is
                // shown.
                _MainWindow.InitShortcut();
                ProtectionUINet.ViewModel.VMWindowMain.GetInstance().InitShortcut();

                _MainWindow.Show();
                _MainWindow.Activate();

                // Maximizing comes last, after Left, Top, Width and Height have been set from
                // preferences.
                bool Maximized = _PreferencesManager.GetWindowMainMaximized();
                if (Maximized)
                    _MainWindow.WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// Closes the alert, about, preferences and shortcut windows, then stores the main window
        /// placement (or the sentinel values after a reset) and drops the main window reference.
        /// </summary>
        private void QuitWindows()
        {
            CloseWindowAlert();
            CloseWindowAbout();
            CloseWindowProperties();
            CloseWindowShortcut();

            if (_UseDefault)
            {
                _PreferencesManager.SetWindowMainPosition(new Point(-1d, -1d));
                _PreferencesManager.SetWindowMainSize(new Size(0d, 0d));
                _PreferencesManager.SetWindowMainMaximized(false);
            }
            else
            {
                _PreferencesManager.SetWindowMainPosition(new Point(_MainWindow.Left, _MainWindow.Top));

                // The size is not written while maximized, so preferences keep the last size saved
                // in the normal state.
                if (_MainWindow.WindowState != WindowState.Maximized)
                {
                    _PreferencesManager.SetWindowMainSize(new Size(_MainWindow.Width, _MainWindow.Height));
                }

                _PreferencesManager.SetWindowMainMaximized(_MainWindow.WindowState == WindowState.Maximized);
            }

            _MainWindow = null;
        }

        /// <summary>
        /// With an inactive main window the alert gets no owner and is made topmost, so it still
        /// appears above other applications. ShowDialog blocks until the alert closes.
        /// </summary>
        public void OpenWindowAlert()
        {
            if (_WindowAlert == null)
            {
                _WindowAlert = new ProtectionUINet.View.WindowAlert();

                if (Application.Current.MainWindow.IsActive)
                {
                    _WindowAlert.Owner = Application.Current.MainWindow;
                }
                else
                {
                    _WindowAlert.Topmost = true;
                }

                _WindowAlert.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _WindowAlert.InputBindings.Add(new KeyBinding(new RelayCommand(x =>
                {
                    CloseWindowAlert();
                }), new KeyGesture(Key.F4, ModifierKeys.Alt)));
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
                _WindowAlert.ShowDialog();
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        /// <summary>
        /// LaunchClose asks the window to close, and clearing the field lets the next Open call
        /// build a new window; the about, preferences and activation windows follow the same
        /// pattern.
        /// </summary>
        public void CloseWindowAlert()
        {
            if (_WindowAlert != null)
                _WindowAlert.LaunchClose();
            _WindowAlert = null;
        }

        public void OpenWindowAbout()
        {
            if (_WindowAbout == null)
            {
                _WindowAbout = new ProtectionUINet.ViewModel.WindowAbout();
                _WindowAbout.Owner = Application.Current.MainWindow;
                _WindowAbout.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _WindowAbout.InputBindings.Add(new KeyBinding(new RelayCommand(x =>
                {
                    CloseWindowAbout();
                }), new KeyGesture(Key.F4, ModifierKeys.Alt)));
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
                _WindowAbout.ShowDialog();
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        public void CloseWindowAbout()
        {
            if (_WindowAbout != null)
                _WindowAbout.LaunchClose();
            _WindowAbout = null;
        }

        /// <summary>
        /// Builds the help address from three parts: the base URL with _VersionNumber, the page
        /// path with the preferred language code in both placeholders, and a fragment selecting
        /// page 401. Process.Start passes the URL to the shell, which opens it in the default
        /// browser.
        /// </summary>
        public void OpenWindowHelp()
        {
            string Base = string.Format(_BaseUrl, _VersionNumber);
            string Lang = string.Format(_LangUrl, Instance.PreferencesManager.GetLang());
            string Page = string.Format(_PageUrl, 401);

            Uri Result;
            if (Uri.TryCreate(string.Format("{0}{1}{2}",
                Base, Lang, Page
                ), UriKind.RelativeOrAbsolute, out Result))
            {
                Process.Start(Result.ToString());
            }

        }

        public void OpenWindowProperties()
        {
            if (_WindowPreferences == null)
            {
                _WindowPreferences = new ProtectionUINet.View.WindowPreferences();
                _WindowPreferences.Owner = Application.Current.MainWindow;
                _WindowPreferences.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _WindowPreferences.InputBindings.Add(new KeyBinding(new RelayCommand(x =>
                {
                    CloseWindowProperties();
                }), new KeyGesture(Key.F4, ModifierKeys.Alt)));
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
                _WindowPreferences.ShowDialog();
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        public void CloseWindowProperties()
        {
            if (_WindowPreferences != null)
                _WindowPreferences.LaunchClose();
            _WindowPreferences = null;
        }

        /// <summary>
        /// Unlike the other windows, this one is modeless and toggles: a call while it is open
        /// closes it and clears the field.
        /// </summary>
        public void OpenWindowShortcut()
        {
            if (_WindowShortcut == null)
            {
                _WindowShortcut = new ProtectionUINet.View.WindowShortcut();
                _WindowShortcut.Owner = Application.Current.MainWindow;
                _WindowShortcut.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _WindowShortcut.Show();
            }
            else
            {
                _WindowShortcut.Close();
                _WindowShortcut = null;
            }
        }

        /// <summary>
        /// Only drops the reference and does not close the window.
        /// </summary>
        public void CloseWindowShortcut()
        {
            _WindowShortcut = null;
        }

        /// <summary>
        /// IsActivate and ApplicationID are set on the window before it is shown modally.
        /// </summary>
        public void OpenWindowActivation(bool IsActivate, string ApplicationID)
        {
            if (_WindowActivation == null)
            {
                _WindowActivation = new ProtectionUINet.View.WindowActivation();
                _WindowActivation.IsActivate = IsActivate;
                _WindowActivation.ApplicationID = ApplicationID;
                _WindowActivation.Owner = Application.Current.MainWindow;
                _WindowActivation.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _WindowActivation.InputBindings.Add(new KeyBinding(new RelayCommand(x =>
                {
                    CloseWindowActivation();
                }), new KeyGesture(Key.F4, ModifierKeys.Alt)));
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
                _WindowActivation.ShowDialog();
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        public void CloseWindowActivation()
        {
            if (_WindowActivation != null)
                _WindowActivation.LaunchClose();
            _WindowActivation = null;
        }

        /// <summary>
        /// Fills the shared alert view model, clearing any previous serial number, then shows the
        /// alert on the UI thread through Dispatcher.Invoke, which waits until the dialog closes.
        /// The answer is read from the view model afterwards; without a running Application nothing
        /// is shown and the current Result is returned.
        /// </summary>
        public WCEngine.WEAlertAnswer Alert(WCEngine.WEAlertType AlertType, string Title, string Message, bool IsSerial)
        {
            VMWindowAlert Alert = VMWindowAlert.GetInstance();
            Alert.StringID = Title;
            Alert.AlertType = AlertType;
            Alert.Message = Message;
            Alert.IsSerial = IsSerial;
            Alert.SerialNumber = string.Empty;
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    OpenWindowAlert();
                }));
            }
            return Alert.Result;
        }

        public string GetProtectionName()
        {
            return "Artlantis License Manager";
        }

        public string GetVersionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// When the engine refuses to quit, returns false and leaves the windows and saved
        /// placement untouched. Once quit (the main window is gone), it quits no more: the Quit
        /// shortcut's shutdown closes the main window, whose Closing comes back here.
        /// </summary>
        public bool Quit()
        {
            if (_MainWindow == null)
                return true;
            if (!WCEngine.Instance.CanQuit())
            {
                return false;
            }

            QuitWindows();

            return true;
        }

        /// <summary>
        /// Shows an Ok alert with the restart message, then sets _UseDefault; the placement is
        /// reset only when QuitWindows runs.
        /// </summary>
        public void ResetToDefault()
        {
            Instance.Alert(
                WCEngine.WEAlertType.eTypeOk,
                WCEngine.Instance.GetPlatformString("str_Label_Preferences_Restart"),
                "",
                false
                );

            _UseDefault = true;
        }

        /// <summary>
        /// Runs a batch file from the application folder if one exists there; any failure to start
        /// it is ignored.
        /// </summary>
        public void OpenLogFiles()
        {
            string File = Path.Combine(Helpers.GetApplicationFolder(), "OpenLogFileEmplacement.bat");

            if (System.IO.File.Exists(File))
            {
                try
                {
                    Process.Start(File);
                }
                catch { }
            }
        }

        /// <summary>
        /// Stops the main window's shortcut listener before setting it up again, so the new key
        /// assignments take effect; the view model is set up again even when no main window exists.
        /// </summary>
        public void ResetShortcut()
        {
            if (_MainWindow != null)
            {
                _MainWindow.ShortcutMgr.UnListen();
                _MainWindow.InitShortcut();
            }

            ProtectionUINet.ViewModel.VMWindowMain.GetInstance().InitShortcut();
        }

        /// <summary>
        /// Marks the key handled and shuts the application down only when Quit agrees; if the
        /// engine refuses, the key stays unhandled and the application keeps running.
        /// </summary>
        public void Quit(WindowsStyle.Tools.ShortcutKey Shortcut, KeyEventArgs e)
        {
            if (Quit())
            {
                e.Handled = true;
                Application.Current.Shutdown();
            }
        }

        public void Help(WindowsStyle.Tools.ShortcutKey Shortcut, KeyEventArgs e)
        {
            OpenWindowHelp();
            e.Handled = true;
        }

        /// <summary>
        /// The preferences dialog is modal, so the key is marked handled only after the dialog
        /// closes.
        /// </summary>
        public void Properties(WindowsStyle.Tools.ShortcutKey Shortcut, KeyEventArgs e)
        {
            OpenWindowProperties();
            e.Handled = true;
        }

        private enum AlertProtectionType
        {
            ActivateLicence,
        }
    }
}
