/*
 * Backs the main window. It exposes the menu's open state, the assembly version and shortcut
 * labels for the Quit, Help and Properties entries. Menu commands forward to AppManager to open
 * windows or log files, then close the menu. The shortcut labels stay null until InitShortcut is
 * called, which reads them from ProtectionShortcutMgr.
 */
using System;
using ProtectionUINet.Wrapper;
using WindowsStyle.Commands;
using System.Windows.Input;
using System.Windows;
using System.Reflection;

namespace ProtectionUINet.ViewModel
{
    public class VMWindowMain : VMBase<VMWindowMain>
    {
        #region Fields

        private bool _IsMenuOpen;
        private string _QuitString;
        private string _HelpString;
        private string _PropertiesString;

        #endregion

        #region Public Properties

        /// <summary>
        /// The three label properties raise OnPropertyChanged, so a call to InitShortcut after
        /// binding updates the menu text.
        /// </summary>
        public string HelpString
        {
            get { return _HelpString; }
            set { _HelpString = value; OnPropertyChanged(@"HelpString"); }
        }
        public string PropertiesString
        {
            get { return _PropertiesString; }
            set { _PropertiesString = value; OnPropertyChanged(@"PropertiesString"); }
        }
        public string QuitString
        {
            get { return _QuitString; }
            set { _QuitString = value; OnPropertyChanged(@"QuitString"); }
        }
        /// <summary>
        /// Bound to the menu's open state; commands set it to false so the menu closes after a
        /// choice.
        /// </summary>
        public bool IsMenuOpen
        {
            get { return _IsMenuOpen; }
            set { _IsMenuOpen = value; OnPropertyChanged(@"IsMenuOpen"); }
        }
        public String Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// Unlike the other menu commands, this one leaves IsMenuOpen unchanged.
        /// </summary>
        public ICommand Preferences
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenWindowProperties();
                });
            }
        }
        public ICommand Help
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenWindowHelp();
                    IsMenuOpen = false;
                });
            }
        }
        public ICommand LogFiles
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenLogFiles();
                    IsMenuOpen = false;
                });
            }
        }

        public ICommand About
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenWindowAbout();
                    IsMenuOpen = false;
                });
            }
        }
        /// <summary>
        /// The menu is closed before Application.Current.MainWindow is closed.
        /// </summary>
        public ICommand Quit
        {
            get
            {
                return new RelayCommand(x =>
                {
                    IsMenuOpen = false;
                    Application.Current.MainWindow.Close();
                });
            }
        }

        #endregion

        #region Base Methods

        protected override void Init()
        {
            base.Init();
        }
           
        #endregion

        #region Public Methods

        /// <summary>
        /// Must run before the labels are shown; each label falls back to "" when no key is bound.
        /// </summary>
        public void InitShortcut()
        {
            QuitString = GetShortcutString(@"Quit");
            HelpString = GetShortcutString(@"Help");
            PropertiesString = GetShortcutString(@"Properties");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Looks up the shortcut registered under the given method name. The primary key wins; the
        /// secondary key is used only when the primary equals ShortcutKey.Empty. If neither is set,
        /// or no shortcut exists for the name, the result is String.Empty.
        /// </summary>
        private string GetShortcutString(string Method)
        {
            ProtectionShortcut SH = ProtectionShortcutMgr.GetShortCut(Method);
            if (SH != null)
            {
                if (!SH.Primary.Equals(WindowsStyle.Tools.ShortcutKey.Empty))
                {
                    return SH.Primary.ToString();
                }
                else if (!SH.Secondary.Equals(WindowsStyle.Tools.ShortcutKey.Empty))
                {
                    return SH.Secondary.ToString();
                }
            }
            return String.Empty;
        }

        #endregion
    }
}
