using System.Windows.Controls;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// The programs' list box; several items can be selected with Ctrl and Shift.
    /// </summary>
    public class CustomListBox : ListBox
    {
        public CustomListBox()
        {
            SelectionMode = SelectionMode.Extended;
        }
    }
}
