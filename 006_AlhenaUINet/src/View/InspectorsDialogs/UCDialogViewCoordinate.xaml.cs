/*
 * Code-behind for a dialog control with no logic of its own: construction does nothing beyond
 * calling InitializeComponent to load the markup.
 */
using System.Windows.Controls;
using Renderer;
using static Renderer.Engine;
using static Renderer.SubInspector;
using AlhenaUINet.ViewModel.SubInspectors;
using AlhenaUINet.ViewModel;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogViewCoordinate : WindowsStyle.Controls.DialogControl
    {
        public UCDialogViewCoordinate()
        {
            InitializeComponent();
        }
    }
}
