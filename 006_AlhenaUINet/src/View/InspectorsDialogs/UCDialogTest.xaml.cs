/*
 * Test dialog. Its constructor only loads the XAML layout, so everything it shows and does comes
 * from the markup and DialogControl.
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
    /// Interaction logic for UCDialogTest.xaml
    /// </summary>
    public partial class UCDialogTest : DialogControl
    {
        #region Constructor


        public UCDialogTest()
        {
            InitializeComponent();

        }
        #endregion
    }
}
