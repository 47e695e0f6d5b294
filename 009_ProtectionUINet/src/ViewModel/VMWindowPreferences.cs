/*
 * Stateless singleton view model for the preferences window. Its commands ask the app manager to
 * close the window, reset to defaults, or open the shortcut window. Each property get returns a
 * new command object.
 */
using WindowsStyle;
using WindowsStyle.Commands;
using ProtectionUINet.Wrapper;

namespace ProtectionUINet.ViewModel
{
    public class VMWindowPreferences:VMBase<VMWindowPreferences>
    {

        public System.Windows.Input.ICommand OkCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.CloseWindowProperties();
                });
            }
        }

        public System.Windows.Input.ICommand UseDefault
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.ResetToDefault();
                });
            }
        }

        public System.Windows.Input.ICommand OpenShortcuts
        {
            get
            {
                return new RelayCommand(x =>
                {
                    AppManager.Instance.OpenWindowShortcut();
                });
            }
        }
    }
}
