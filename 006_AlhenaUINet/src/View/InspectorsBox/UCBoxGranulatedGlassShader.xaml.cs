/*
 * Notifier control whose code-behind only builds its XAML-defined content when it is constructed.
 */
using Localization.XAML;
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxGranulatedGlassShader : NotifierControl
    {
        public UCBoxGranulatedGlassShader()
        {
            InitializeComponent();
        }
    }
}
