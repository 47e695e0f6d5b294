/*
 * Code-behind for the license choice tool window; the constructor does nothing beyond loading the
 * window's markup with InitializeComponent.
 */
using System.Windows.Controls;
using static Renderer.Engine;
using static Renderer.SubInspector;
using AlhenaUINet.ViewModel.Windows;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.Windows
{
    public partial class WindowLicenseChoice : WindowsStyle.Controls.WindowTool
    {
        public WindowLicenseChoice()
        {
            InitializeComponent();
        }
    }
}
