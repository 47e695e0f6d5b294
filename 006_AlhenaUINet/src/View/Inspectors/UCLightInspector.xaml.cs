/*
 * Code-behind for the light inspector, a BaseInspector whose constructor only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Alhena.Class;
using Alhena.Properties;
using Alhena.View;
using AlhenaUINet.Class;
using Microsoft.Win32;
using Renderer;
using WindowsStyle.Class;
using WindowsStyle.Controls;
using Common = AlhenaUINet.Tools.Common;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Logique d'interaction pour UCLightInspector.xaml
    /// </summary>
    public partial class UCLightInspector : BaseInspector
    {
        public UCLightInspector()
        {
            // Elements named in the markup can be used only after this call has returned.
            InitializeComponent();
        }
    }
}
