/*
 * Material reassignment dialog. Its constructor only loads the XAML layout, and the class adds no
 * code of its own to the DialogControl base.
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
    /// Interaction logic for UCDialogReaffectMaterial.xaml
    /// </summary>
    public partial class UCDialogReaffectMaterial : DialogControl
    {
        #region Constructor


        public UCDialogReaffectMaterial()
        {
            InitializeComponent();

        }
        #endregion
    }
}
