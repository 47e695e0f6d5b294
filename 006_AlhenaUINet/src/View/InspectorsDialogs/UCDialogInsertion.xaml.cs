/*
 * Code-behind for an insertion dialog with no logic of its own: the constructor only builds the
 * XAML-defined content, and behaviour comes from DialogControl.
 */
using WindowsStyle.Tools;
using System.Windows;
using WindowsStyle.Controls;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsDialogs;
using WindowsStyle.Tools.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
    /// <summary>
    /// Logique d'interaction pour UCDialogInsertion.xaml
    /// </summary>
    public partial class UCDialogInsertion : DialogControl
    {
        public UCDialogInsertion()
        {
            InitializeComponent();
        }
    }  

}
