/*
 * Constructs a DialogControl-derived dialog whose code here only loads its XAML:
 * InitializeComponent in the constructor creates and wires the markup-defined elements, and no
 * other logic runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using Renderer;

using WindowsStyle.Controls.Slider;
using WindowsStyle.XamlConverter;
using WindowsStyle.EventCommunication;
using Renderer.ColorReplacement;
using AlhenaUINet.ViewModel.Properties;
using WindowsStyle.Controls.ColorPicker;
using Common.Properties;
using WindowsStyle;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogForeground : WindowsStyle.Controls.DialogControl
    {
        public UCDialogForeground()
        {
            InitializeComponent();
        }
    }
}
