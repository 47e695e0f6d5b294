/*
 * Code-behind for the parallel inspector, a BaseInspector subclass. Its part here consists of a
 * constructor that builds the panel from the matching XAML and does nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Alhena.Class;
using Alhena.View;
using AlhenaUINet.Class;
using AlhenaUINet.View.InspectorsBox;
using Microsoft.Win32;
using Renderer;
using WindowsStyle.Class;
using WindowsStyle.Controls;
using CommandManager = AlhenaUINet.Tools.CommandManager;
using CommandException = AlhenaUINet.Tools.CommandException;
using WarningCodeTranslation = AlhenaUINet.Tools.WarningCodeTranslation;
using Common = AlhenaUINet.Tools.Common;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Logique d'interaction pour UCParallelInspector.xaml
    /// </summary>
    public partial class UCParallelInspector : BaseInspector
    {
        public UCParallelInspector()
        {
            // Named elements declared in the XAML become reachable through their fields only after
            // this call creates them.
            InitializeComponent();
        }
    }
}
