/*
 * Gives the dialog control a constructor that does nothing except call InitializeComponent. That
 * call builds the visual tree declared in the accompanying XAML before the instance is handed
 * back.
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
using WindowsStyle.XamlConverter;
using Common.Properties;
using WindowsStyle;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogGradientBackground : WindowsStyle.Controls.DialogControl
    {
        public UCDialogGradientBackground()
        {
            InitializeComponent();
        }
    }
}
