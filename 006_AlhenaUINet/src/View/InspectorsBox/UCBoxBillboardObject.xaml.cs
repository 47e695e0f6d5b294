using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxBillboardObject : NotifierControl
    {
        /// <summary>
        /// Builds the billboard panel (name, face-the-camera toggle, colour, animation) from its
        /// XAML. The objects inspector calls Initialise once, right after this constructor runs.
        /// </summary>
        public UCBoxBillboardObject()
        {
            InitializeComponent();
        }
    }
}
