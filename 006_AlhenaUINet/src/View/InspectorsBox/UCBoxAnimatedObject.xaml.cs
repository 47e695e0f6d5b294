using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxAnimatedObject : NotifierControl
    {
        /// <summary>
        /// Builds the animated object panel (name, behaviour, style, animation) from its XAML. The
        /// objects inspector calls Initialise once, right after this constructor runs.
        /// </summary>
        public UCBoxAnimatedObject()
        {
            InitializeComponent();
        }
    }
}
