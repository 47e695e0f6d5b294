/*
 * Switches one control between a TextBlock bound to Text and a TextBox, both stacked in a Grid.
 * LaunchEditing copies Text into the box and shows it. EndEditing, reached from Enter, Escape or
 * loss of focus, hides the box and writes its text back only when the edit is kept. IsEditing
 * keeps both steps from running twice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Text shown as a TextBlock that turns into a TextBox for in-place renaming (LaunchEditing).
    /// Enter or leaving the box keeps the new text, Escape gives the old one back.
    /// </summary>
    public class EditableTextBlock : ContentControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsEditingProperty = DependencyProperty.Register("IsEditing", typeof(bool), typeof(EditableTextBlock),
            new FrameworkPropertyMetadata(false));

        private readonly TextBlock _TextBlock;
        private readonly TextBox _TextBox;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            // Private setter: only LaunchEditing and EndEditing change the mode.
            private set { SetValue(IsEditingProperty, value); }
        }

        public EditableTextBlock()
        {
            _TextBlock = new TextBlock();
            // The block follows Text through a binding, so a kept edit shows with no further code.
            _TextBlock.SetBinding(TextBlock.TextProperty, new Binding("Text") { Source = this });
            _TextBox = new TextBox();
            _TextBox.Visibility = Visibility.Collapsed;
            _TextBox.KeyDown += TextBox_KeyDown;
            _TextBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;

            Grid Root = new Grid();
            Root.Children.Add(_TextBlock);
            Root.Children.Add(_TextBox);
            Content = Root;
        }

        /// <summary>
        /// Shows the edit box with the whole text selected.
        /// </summary>
        public void LaunchEditing()
        {
            if (IsEditing)
                return;
            IsEditing = true;
            // The box takes a fresh copy of Text each time, so text left from an earlier cancelled
            // edit is dropped.
            _TextBox.Text = Text;
            _TextBlock.Visibility = Visibility.Collapsed;
            _TextBox.Visibility = Visibility.Visible;
            // The box can take the focus only once it is shown.
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                _TextBox.Focus();
                _TextBox.SelectAll();
            }), System.Windows.Threading.DispatcherPriority.Input);
        }

        private void EndEditing(bool Keep)
        {
            if (!IsEditing)
                return;
            // IsEditing is cleared before the box is hidden. Hiding the focused box then raises a
            // focus loss that re-enters here and returns at once, so an Escape is not turned into
            // a kept edit.
            IsEditing = false;
            if (Keep)
                Text = _TextBox.Text;
            _TextBox.Visibility = Visibility.Collapsed;
            _TextBlock.Visibility = Visibility.Visible;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                EndEditing(true);
                // Marked handled so Enter and Escape stop at the box and do not reach the controls
                // around it.
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                EndEditing(false);
                e.Handled = true;
            }
        }

        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Clicking elsewhere keeps the typed text, as Enter does.
            EndEditing(true);
        }
    }
}
