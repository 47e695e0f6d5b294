/*
 * Code-behind for an export window built on WindowTool; its constructor only loads the
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowExportAsObject.xaml
    /// </summary>
    public partial class WindowExportAsObject : WindowTool
    {
        public WindowExportAsObject()
        {
            InitializeComponent();
        }
    }
}
