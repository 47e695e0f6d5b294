/*
 * Code-behind for the header info control, a NotifierControl rather than an inspector. Its
 * constructor only loads the layout from the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using AlhenaUINet.Class;
using Alhena.Class;
using Renderer;
using WindowsStyle.Controls;
using WindowsStyle.Class;
using External3DSurface;
using resources3DSurface;
using System.Windows.Interop;
using System.Windows.Forms;
using AlhenaUINet.View.InspectorsBox;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using CommandManager = AlhenaUINet.Tools.CommandManager;


namespace AlhenaUINet.View
{
    /// <summary>
    /// Logique d'interaction pour UCHeaderInfo.xaml
    /// </summary>
    public partial class UCHeaderInfo : NotifierControl
    {
        public UCHeaderInfo()
        {
            // Elements named in the markup are reachable only after this call.
            InitializeComponent();
        }
    }
}
