/*
 * Renderer settings dialog whose lifetime brackets RenderParamater: the constructor calls
 * Initialise once the XAML content exists, and the Close override calls Dispose only after the
 * base class has closed the dialog.
 */
using WindowsStyle.Tools;
using System.Windows;
using WindowsStyle.Controls;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsDialogs;
using Renderer.Renderer;
using Renderer;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
    /// <summary>
    /// Logique d'interaction pour UCDialogRenderer.xaml
    /// </summary>
    public partial class UCDialogRenderer : DialogControl   
    {
        public UCDialogRenderer()
        {
            InitializeComponent();
            RenderParamater.Initialise();
        }

        protected override void Close()
        {
            base.Close();
            RenderParamater.Dispose();
        }
    }
}
