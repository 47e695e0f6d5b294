/*
 * Lazily created single instance that owns the application's windows. It opens the main window
 * once, shows the About dialog modally while publishing open and close messages around it, and
 * drops both references on quit. Help is opened by joining three format strings, filled with a
 * version constant, the language read from the current user's registry preferences, and a fixed
 * page id, then handing the result to the shell. The stored window references are what stop a
 * second main window or About dialog from being created.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using System.Diagnostics;

using ImplodeExplodeUINet.ViewModel;
using ImplodeExplodeUINet.Wrapper;
using ImplodeExplodeUINet.View;

using Microsoft.Win32;

using WindowsStyle;
using WindowsStyle.Tools;
using WindowsStyle.Commands;
using WindowsStyle.Resources;
using WindowsStyle.EventCommunication;


namespace ImplodeExplodeUINet.Wrapper
{
    public class AppManager
    {
        // singleton
        private static AppManager _Instance = null;

        // windows
        private ImplodeExplodeUINet.ViewModel.WindowAbout _WindowAbout = null;
        private ImplodeExplodeUINet.View.WindowMain _MainWindow = null;

        // url
        private const string _VersionNumber = "2021";
        private const string _BaseUrl = @"http://help.solrator.com/{0}/Help/";
        private const string _LangUrl = @"Solrator_HelpBook_w_{0}/SolratorHelp_S_{0}.htm";
        private const string _PageUrl = @"#cshid={0}";

        /// <summary>
        /// No lock is taken: the instance is created on the first read and reused after that.
        /// </summary>
        public static AppManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AppManager();
                }
                return _Instance;
            }
        }

        public void OpenWindowMain()
        {
            // A repeat call while the window exists does nothing; only Quit clears the field,
            // which lets a later call build a new window.
            if (_MainWindow == null)
            {
                _MainWindow = new ImplodeExplodeUINet.View.WindowMain();
                // Registering it as the application's main window lets the About dialog use it as
                // its owner.
                Application.Current.MainWindow = _MainWindow;
                _MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                _MainWindow.Show();
                _MainWindow.Activate();//evite que la fenetre reste derrière le plugin
            }

            return;
        }

        private void QuitWindows()
        {
            CloseWindowAbout();

            _MainWindow = null;
        }

        public void OpenWindowAbout()
        {
            // The null guard and the blocking ShowDialog together allow only one About dialog at a
            // time.
            if (_WindowAbout == null)
            {
                _WindowAbout = new ImplodeExplodeUINet.ViewModel.WindowAbout();
                _WindowAbout.Owner = Application.Current.MainWindow;
                _WindowAbout.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                // Alt+F4 is routed through CloseWindowAbout so that the stored reference is
                // cleared when the dialog is dismissed that way.
                _WindowAbout.InputBindings.Add(
                new KeyBinding(
                    new RelayCommand(x => { CloseWindowAbout(); }),
                    new KeyGesture(Key.F4, ModifierKeys.Alt)
                    ));


                // Subscribers hear that a modal window opened before ShowDialog blocks, and hear
                // that it closed after ShowDialog returns.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));

                _WindowAbout.ShowDialog();

                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
            }
        }

        public void CloseWindowAbout()
        {
            // LaunchClose runs only on an existing dialog, and the field is cleared in either
            // case, so repeated calls do nothing more.
            if (_WindowAbout != null)
            {
                _WindowAbout.LaunchClose();
            }
            _WindowAbout = null;
        }

        public void OpenWindowHelp()
        {
            // With language "en", the full string is the base part, then the language part with
            // "en" in both of its placeholders, then "#cshid=601".
            string baseUrl = string.Format(_BaseUrl, _VersionNumber);
            string langUrl = string.Format(_LangUrl, Instance.GetLang());
            string pageUrl = string.Format(_PageUrl, 601);

            Uri uri;
            // If the combined string does not parse as a URI, nothing is opened and no error is
            // raised.
            if (Uri.TryCreate((String.Format("{0}{1}{2}", baseUrl, langUrl, pageUrl)), UriKind.RelativeOrAbsolute, out uri))
            {
                System.Diagnostics.Process.Start(uri.ToString());
            }
        }

        public string GetLang()
        {
            string melravanPath = @"Software\Melravan";
            string preferencesPath = @"SolratorStudio";
            string valuePath = @"Preferences";
            RegEditTools regEditTools = null;
            // Fallback returned when any key or the value is missing.
            string result = "en";

            try
            {
                // Walks nested subkeys under the current user hive, and the middle key name comes
                // from the ImploseExplose wrapper. Any exception in this chain is caught by the
                // empty catch, which leaves "en".
                regEditTools = new RegEditTools(RegistryHive.CurrentUser, melravanPath).OpenKey(ImploseExploseWrapper.ImploseExplose.SolratorKey()).OpenKey(preferencesPath).OpenKey(valuePath);
                if (regEditTools != null)
                {
                    bool getIt = false;
                    object value = regEditTools.GetValue("Language", out getIt);
                    // getIt reports whether the value was found, and only then is its text used.
                    if (getIt)
                    {
                        result = value.ToString();
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        public string GetImplodeExplodeName()
        {
            // The product name comes from WCTools, so the result reads "<product> Implode
            // Explode".
            return string.Format("{0} Implode Explode", WCTools.Version.ProductName());
        }

        public string GetVersionNumber()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public bool Quit()
        {
            // Returns true after closing the About dialog and forgetting the main window; the main
            // window itself is not closed here.
            QuitWindows();
            return true;
        }
    }
}
