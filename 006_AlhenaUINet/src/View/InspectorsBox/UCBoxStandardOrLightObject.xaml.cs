/*
 * Panel for standard or light objects, built only from its XAML. The objects inspector creates it
 * on the first such engine message, initialises it once, then reuses the same instance.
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
    public partial class UCBoxStandardOrLightObject : NotifierControl
    {
        #region Constructor


        public UCBoxStandardOrLightObject() 
        {
            InitializeComponent();
        }
        #endregion
    }
}
