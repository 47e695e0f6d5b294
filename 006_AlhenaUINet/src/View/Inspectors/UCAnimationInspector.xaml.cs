/*
 * Code-behind for the animation inspector, a BaseInspector subclass whose content is laid out in
 * its paired XAML file. This part of the class defines only the constructor, which builds that
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WindowsStyle.Controls;
using Alhena.Class;
using Renderer;
using System.Windows.Interop;
using Alhena.View;
using AlhenaUINet.Class;
using Microsoft.Win32;
using AlhenaUINet.View.InspectorsBox;
using WindowsStyle.Class;
using CommandManager = AlhenaUINet.Tools.CommandManager;
using CommandException = AlhenaUINet.Tools.CommandException;
using WarningCodeTranslation = AlhenaUINet.Tools.WarningCodeTranslation;
using Common = AlhenaUINet.Tools.Common;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Logique d'interaction pour UCAnimationInspector.xaml
    /// </summary>
    public partial class UCAnimationInspector : BaseInspector
    {
        public UCAnimationInspector()
        {
            // Loads the compiled markup and assigns the fields for named elements, so any code
            // that touches those elements must run after this call.
            InitializeComponent();
        }
    }
}
