/*
 * Plant panel built only from its XAML. The objects inspector creates it when the engine first
 * reports a plant selection, initialises it once, and reuses it afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;
using AlhenaUI.Connectivity;
using AlhenaUI.Common;
using AlhenaUINet.Connectivity;
using AlhenaUINet.Converters;
using AlhenaAPI;
using AlhenaUINet.Applications;
using NumericalStyle.Controls;
using System.Windows.Controls.Primitives;
using ARTLANTIS = global::Artlantis.Net;
using AlhenaUINet.Datas;


namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxPlantObject : NotifierControl
    {
        #region Constructor


        public UCBoxPlantObject()
        {
            InitializeComponent();
        }
        #endregion
    }
}
