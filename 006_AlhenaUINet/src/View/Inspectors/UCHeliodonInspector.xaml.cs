/*
 * Code-behind for the heliodon inspector panel, derived from BaseInspector. The part shown holds
 * only a constructor, so the panel's controls and layout come from the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Alhena.Class;
using Alhena.View;
using Renderer;
using WindowsStyle.Controls;
using System.Windows.Interop;
using AlhenaUINet.Class;
using Microsoft.Win32;
using AlhenaUINet.View.InspectorsBox;
using WindowsStyle.Class;
using CommandManager = AlhenaUINet.Tools.CommandManager;
using CommandException = AlhenaUINet.Tools.CommandException;
using WarningCodeTranslation = AlhenaUINet.Tools.WarningCodeTranslation;
using Common = AlhenaUINet.Tools.Common;
using WindowsStyle.Properties;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Logique d'interaction pour UCHeliodonInspector.xaml
    /// </summary>
    public partial class UCHeliodonInspector : BaseInspector
    {
        public UCHeliodonInspector()
        {
            // Builds the control tree from that XAML and fills the fields for named elements,
            // which stay null until this call returns.
            InitializeComponent();
        }
    }
}
