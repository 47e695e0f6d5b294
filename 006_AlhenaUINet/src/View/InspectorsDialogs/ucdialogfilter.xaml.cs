/*
 * Code-behind for a dialog derived from DialogControl. Its constructor only calls
 * InitializeComponent, which builds the control's elements from its XAML markup so they exist once
 * construction finishes.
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
using AlhenaUINet.ViewModel.Properties;
using WindowsStyle;
using AlhenaUINet.Wrapper;
using System.Resources;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogFilter : WindowsStyle.Controls.DialogControl
    {
        public UCDialogFilter()
        {
            InitializeComponent();
        }
    }
}
