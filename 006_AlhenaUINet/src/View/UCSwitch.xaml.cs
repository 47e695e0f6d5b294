using System.Windows.Controls;

namespace AlhenaUINet.View
{
    /// <summary>
    /// Logique d'interaction pour UCSwitch.xaml
    /// </summary>
    public partial class UCSwitch : WindowsStyle.Controls.NotifierControl
    {
        /// <summary>
        /// Control with the catalogue and timeline tabs.
        /// </summary>
        public UCSwitch()
        {
            InitializeComponent();
        }
    }
}
