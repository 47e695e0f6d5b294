/*
 * Code-behind for a WindowTool-derived window; its constructor only loads the window's XAML
 * layout, and no other code is attached here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using WindowsStyle.Controls;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowReferenceFile.xaml
    /// </summary>
    public partial class WindowReferenceFile : WindowTool
    {
        /* CONSTRUCTOR */

        public WindowReferenceFile()
        {
            InitializeComponent();
        }
    }
}
