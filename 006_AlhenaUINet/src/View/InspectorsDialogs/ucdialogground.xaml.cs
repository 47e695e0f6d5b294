/*
 * Holds only the constructor of a DialogControl subclass, which calls InitializeComponent so the
 * XAML elements are created when the dialog is instantiated.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using Renderer;

using Renderer.ColorReplacement;
using WindowsStyle.PopUp;

using WindowsStyle.EventCommunication;

using WindowsStyle.Controls.Slider;
using WindowsStyle;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogGround : WindowsStyle.Controls.DialogControl
    {
        public UCDialogGround()
        {
            InitializeComponent();
        }
    }
}
