using System.Windows;
using System.Windows.Controls;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// The programs' combo box. An entry given as a CustomComboBoxItemData shows its text and can
    /// be chosen only while it is enabled.
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            CustomComboBoxItemData Data = item as CustomComboBoxItemData;
            ComboBoxItem Container = element as ComboBoxItem;
            if (Data != null && Container != null)
                Container.IsEnabled = Data.IsEnabled;
        }
    }

    /// <summary>
    /// An entry of a CustomComboBox: its text and whether it can be chosen.
    /// </summary>
    public class CustomComboBoxItemData
    {
        public string Text { get; private set; }
        public bool IsEnabled { get; private set; }

        public CustomComboBoxItemData(string Text, bool IsEnabled)
        {
            this.Text = Text;
            this.IsEnabled = IsEnabled;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
