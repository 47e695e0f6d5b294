/*
 * Coordinates panel built only from its XAML. The objects inspector hosts it for every kind of
 * object and calls Initialise on it once while constructing itself.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;
using AlhenaUI.Connectivity;
using AlhenaUI.Common;
using AlhenaUINet.Connectivity;
using AlhenaUINet.View.SharingBox;
using System.Windows.Controls.Primitives;

using AlhenaAPI;
using System.Windows.Threading;
using ARTLANTIS = global::Artlantis.Net;

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxObjectCoordinates : NotifierControl
    {
        public UCBoxObjectCoordinates()
        {
            InitializeComponent();
        }
    }
}
