/*
 * Main application window. When it closes, it shuts down the engine's media manager wrapper and
 * then lets AppManager close the other windows and store the main window's position, size and
 * maximized state.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Commands;
using ConverterUINet.Wrapper;
using System.Windows.Forms;
using Common.Wrapper;
using MEDIA_ConverterWrapper;
using WindowsStyle;
using ConverterUINet.ViewModel;
using WindowsStyle.UControls;
using WCTools;
using WindowsStyle.Tools;
using WindowsStyle.EventCommunication;
using WindowsStyle.Controls;


namespace ConverterUINet
{
    /// <summary>
    /// Logique d'interaction pour WindowMain.xaml
    /// </summary>
    public partial class WindowMain : CustomWindow
    {
		
		
		public WindowMain()
        {
            InitializeComponent();

			this.Closing += new System.ComponentModel.CancelEventHandler(WindowMain_Closing);
        }

        private void WindowMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WCEngine.Instance.MediaManagerWrapper.Uninit();
            // Runs inside the Closing event while the window still exists, so the Left, Top,
            // Width, Height and WindowState that QuitWindows saves describe the window as the user
            // left it.
            AppManager.Instance.QuitWindows();
        }
    }
}
