using WindowsStyle.Controls;

namespace ProtectionUINet.View
{
    /// <summary>
    /// The alert of AppManager.Alert, bound to VMWindowAlert. Window behaviour comes from
    /// WindowTool.
    /// </summary>
    public partial class WindowAlert : WindowTool
    {
        public WindowAlert()
        {
            this.InitializeComponent();
        }
    }
}
