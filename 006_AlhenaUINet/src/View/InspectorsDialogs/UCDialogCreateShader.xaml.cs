/*
 * Shader creation dialog. Its constructor only loads the XAML layout, and the class adds no
 * fields, handlers or methods to the DialogControl base.
 */
using System.Windows;
using WindowsStyle.Controls;
using AlhenaUINet.Connectivity;
using System.Windows.Controls.Primitives;
using AlhenaAPI;
using ARTLANTIS = global::Artlantis.Net;
using System.Windows.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
    /// <summary>
    /// Interaction logic for UCDialogCreateShader.xaml
    /// </summary>
    public partial class UCDialogCreateShader : DialogControl
    {
        #region Constructor


        public UCDialogCreateShader()
        {
            InitializeComponent();

        }
        #endregion
    }
}
