using System.Windows;

namespace BatchUINet.View
{
    /// <summary>
    /// The licence choice at start; bound to VMWindowLicenseChoice.
    /// </summary>
    public partial class WindowLicenseChoice : Window
    {
        public WindowLicenseChoice()
        {
            InitializeComponent();
        }
    }
}
