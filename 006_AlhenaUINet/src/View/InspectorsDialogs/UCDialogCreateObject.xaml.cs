/*
 * Object creation dialog. Its constructor only loads the XAML layout, so everything it shows and
 * does comes from the markup and DialogControl.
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
    /// Interaction logic for UCDialogCreateObject.xaml
    /// </summary>
    public partial class UCDialogCreateObject: DialogControl
    {
        #region Constructor


        public UCDialogCreateObject()
        {
            InitializeComponent();

        }
        #endregion
    }
}
