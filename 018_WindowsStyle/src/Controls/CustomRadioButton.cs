using System.Windows.Controls;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// The programs' radio button (menus and tabs made of grouped buttons).
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
    }
}
