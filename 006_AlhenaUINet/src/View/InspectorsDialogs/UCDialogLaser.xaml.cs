/*
 * Code-behind for a dialog control that adds no behaviour of its own: the constructor only loads
 * its markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Renderer;
using static Renderer.Engine;
using static Renderer.SubInspector;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.SubInspectors;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogLaser : WindowsStyle.Controls.DialogControl
    {
        public UCDialogLaser()
        {
            InitializeComponent();
        }
    }
}
