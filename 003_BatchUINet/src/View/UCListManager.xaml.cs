using System.Windows.Controls;

namespace BatchUINet.View
{
    /// <summary>
    /// The batch queue (DTGrid) and its commands; bound to VMWindowMain.
    /// </summary>
    public partial class UCListManager : UserControl
    {
        public UCListManager()
        {
            InitializeComponent();
        }
    }
}
