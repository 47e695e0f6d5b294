/*
 * Dimension dialog. Its constructor only loads the XAML layout, so everything it shows and does
 * comes from the markup and DialogControl.
 */
using System.Windows;
using WindowsStyle.Controls;
using AlhenaUINet.Connectivity;

using System.Windows.Controls.Primitives;
using AlhenaAPI;
using ARTLANTIS = global::Artlantis.Net;

namespace AlhenaUINet.View.InspectorsDialogs
{
    /// <summary>
    /// Interaction logic for UCDialogDimension.xaml
    /// </summary>
    public partial class UCDialogDimension: DialogControl
    {
        #region Constructor


        public UCDialogDimension()
        {
            InitializeComponent();

        }
        #endregion
    }
}
