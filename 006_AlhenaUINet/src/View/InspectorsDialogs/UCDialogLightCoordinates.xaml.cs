/*
 * Dialog control whose code-behind only builds its XAML-defined content at construction; the class
 * adds no members of its own, so its layout and bindings come from the markup alone.
 */
namespace AlhenaUINet.View.InspectorsDialogs
{
    using System.Windows;
    using System.Windows.Controls;
    using AlhenaUINet.View;
    using Controls;
    using Localization.XAML;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using Wrapper;

    /// <summary>
    /// Interaction logic for UCDialogLightCoordinates.xaml
    /// </summary>
    public partial class UCDialogLightCoordinates : DialogControl
    {
        public UCDialogLightCoordinates()
        {
            this.InitializeComponent();
        }
    }
}
