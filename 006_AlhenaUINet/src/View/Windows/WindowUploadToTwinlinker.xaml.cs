/*
 * Code-behind for a tool window that adds no logic beyond loading its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using static Renderer.Engine;
using WindowsStyle.Tools;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowUploadToTwinlinker.xaml
    /// </summary>
    public partial class WindowUploadToTwinlinker : WindowsStyle.Controls.WindowTool
    {
        public WindowUploadToTwinlinker()
        {
            InitializeComponent();
        }



    }
}
