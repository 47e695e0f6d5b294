/*
 * Code-behind for an inspector user control derived from BaseInspector; its only code is a
 * constructor that loads the component tree defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using AlhenaUINet.Interface.Inspectors.VRObject;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Logique d'interaction pour UCVRObjectInspector.xaml
    /// </summary>
    public partial class UCVRObjectInspector : WindowsStyle.Controls.BaseInspector
    {
        /* CONSTRUCTOR */

        public UCVRObjectInspector()
        {
            InitializeComponent();
        }
    }
}
