/*
 * Position panel. Its constructor only loads the XAML layout, and it adds no behaviour of its own
 * to NotifierControl.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;
using AlhenaUINet.Controls;
using System.Windows.Controls.Primitives;

using AlhenaUI.Common;
using AlhenaAPI;

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxPosition : NotifierControl
    {
        #region Constructor


        public UCBoxPosition()
        {
            InitializeComponent();
        }
        #endregion
    }
}
