/*
 * Code-behind for a DialogControl whose constructor only builds the XAML-defined content; all
 * other behaviour comes from the base class or the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using WindowsStyle.Controls;

using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsDialogs;
using AlhenaUINet.ViewModel.Containers;
using AlhenaUINet.ViewModel.InspectorsLists;

using Renderer;
using static Renderer.Engine;


namespace AlhenaUINet.View.InspectorsDialogs
{
    #region Containers
    #endregion

    /// <summary>
    /// Logique d'interaction pour UCDialogBackground.xaml
    /// </summary>
    public partial class UCDialogBackground : DialogControl
    {
        #region Constructors
        public UCDialogBackground()
        {
            // Elements named in the markup stay null until InitializeComponent returns, so nothing
            // should reach them before this call.
            this.InitializeComponent();
        }

        #endregion

        #region Methods
        #endregion
    }
}
