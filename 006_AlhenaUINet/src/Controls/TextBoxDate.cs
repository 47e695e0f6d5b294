/*
 * Edits a value made of two numeric parts joined by SeparatorChar, each typed into its own
 * template text box of at most two digits. EnterText holds the joined value: setting it splits it
 * into TextBefore and TextAfter, and Validate, run on Return or when a box loses focus, joins the
 * parts back into EnterText. Typing is filtered to digits, paste and copy are cancelled, and a
 * box's text is fully selected whenever it gets focus or a double click. Validation sets Undoable,
 * which for some data contexts is pushed to the context through a one-way-to-source binding.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using WindowsStyle;
using System.Windows.Data;

namespace AlhenaUINet.Controls
{
    [TemplatePart(Name = "TextBoxAfter_Part", Type = typeof(TextBox))]
    [TemplatePart(Name = "TextBoxBefore_Part", Type = typeof(TextBox))]
    public class TextBoxDate : Control
    {
        /// <summary>
        /// Joined value; its change callback splits it into the two parts.
        /// </summary>
        public static readonly DependencyProperty EnterTextProperty =
            DependencyProperty.Register("EnterText", typeof(string), typeof(TextBoxDate), new PropertyMetadata("00:00", EnterTextChanged));

        public static readonly DependencyProperty TextBeforeProperty =
            DependencyProperty.Register("TextBefore", typeof(string), typeof(TextBoxDate), new PropertyMetadata("00"));

        public static readonly DependencyProperty TextAfterProperty =
            DependencyProperty.Register("TextAfter", typeof(string), typeof(TextBoxDate), new PropertyMetadata("00"));

        /// <summary>
        /// Separator used both to split EnterText and to join the parts in Validate; being a
        /// string, it may be longer than one character.
        /// </summary>
        public static readonly DependencyProperty SeparatorCharProperty =
            DependencyProperty.Register("SeparatorChar", typeof(string), typeof(TextBoxDate), new PropertyMetadata(":"));

        /// <summary>
        /// Set to true by every Validate call, whether or not the value changed.
        /// </summary>
        public static readonly DependencyProperty UndoableProperty =
            DependencyProperty.Register("Undoable", typeof(bool), typeof(TextBoxDate), new PropertyMetadata(false));

        public string SeparatorChar
        {
            get { return (string)GetValue(SeparatorCharProperty); }
            set { SetValue(SeparatorCharProperty, value); }
        }

        public string EnterText
        {
            get { return (string)GetValue(EnterTextProperty); }
            set { SetValue(EnterTextProperty, value); }
        }

        public string TextBefore
        {
            get { return (string)GetValue(TextBeforeProperty); }
            set { SetValue(TextBeforeProperty, value); }
        }

        public string TextAfter
        {
            get { return (string)GetValue(TextAfterProperty); }
            set { SetValue(TextAfterProperty, value); }
        }

        public bool Undoable
        {
            get { return (bool)GetValue(UndoableProperty); }
            set { SetValue(UndoableProperty, value); }
        }

        static TextBoxDate()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxDate), new FrameworkPropertyMetadata(typeof(TextBoxDate)));
        }
        
        public TextBoxDate()
        {
            DataContextChanged += TextBoxDate_DataContextChanged;
        }

        TextBox _TextBoxBefore_Part;
        TextBox _TextBoxAfter_Part;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _TextBoxBefore_Part = GetTemplateChild("TextBoxBefore_Part") as TextBox;
            
            if (_TextBoxBefore_Part != null)
            {
                _TextBoxBefore_Part.PreviewTextInput += TextBoxBefore_Part_TextInput;
                _TextBoxBefore_Part.KeyDown += _TextBoxBefore_KeyDown;
                _TextBoxBefore_Part.LostKeyboardFocus += _TextBoxBefore_LostKeyboardFocus;
                _TextBoxBefore_Part.PreviewMouseLeftButtonDown += _TextBox_MouseLeftButtonDown;
                
                // Registered with handledEventsToo true, so the selection happens even when the
                // focus or double-click event was already marked handled.
                _TextBoxBefore_Part.AddHandler(UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
                _TextBoxBefore_Part.AddHandler(TextBox.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText), true);
                
                // Cancelling paste and copy leaves typed input, filtered by the PreviewTextInput
                // handler, as the only way to enter text.
                DataObject.AddPastingHandler(_TextBoxBefore_Part, OnCancelCommand);
                DataObject.AddCopyingHandler(_TextBoxBefore_Part, OnCancelCommand);
            }

            _TextBoxAfter_Part = GetTemplateChild("TextBoxAfter_Part") as TextBox;
            
            if (_TextBoxAfter_Part != null)
            {
                _TextBoxAfter_Part.PreviewTextInput += TextBoxAfter_Part_TextInput;
                _TextBoxAfter_Part.KeyDown += _TextBoxAfter_KeyDown;
                _TextBoxAfter_Part.LostKeyboardFocus += _TextBoxAfter_LostKeyboardFocus;
                _TextBoxAfter_Part.PreviewMouseLeftButtonDown += _TextBox_MouseLeftButtonDown;
                
                _TextBoxAfter_Part.AddHandler(UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
                _TextBoxAfter_Part.AddHandler(TextBox.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText), true);
                
                DataObject.AddPastingHandler(_TextBoxAfter_Part, OnCancelCommand);
                DataObject.AddCopyingHandler(_TextBoxAfter_Part, OnCancelCommand);
            }
        }

        /// <summary>
        /// Walks up from the clicked element to its TextBox. If that box is not focused yet, it is
        /// focused and the click is marked handled, so caret placement does not undo the select-all
        /// done on focus; clicks in an already focused box pass through.
        /// </summary>
        private void _TextBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as UIElement;

            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = parent as TextBox;
                if (textBox != null && !textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            TextBox keyboardFocus = e.OriginalSource as TextBox;
            
            if (keyboardFocus != null)
            {
                keyboardFocus.CaretIndex = 0;
                keyboardFocus.SelectAll();
            }
        }

        private void TextBoxDate_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only when the data context is an ObjectDataProvider wrapping a Notifier is Undoable
            // bound one-way-to-source to the context's Undoable path; other contexts get no
            // binding.
            if(e.NewValue is ObjectDataProvider && ((ObjectDataProvider)e.NewValue).Data is Notifier )
            {
                //Bind l'Undo
                Binding myBinding = new Binding("Undoable");
                myBinding.Mode = BindingMode.OneWayToSource;
                SetBinding(TextBoxDate.UndoableProperty, myBinding);
            }
        }

        private void _TextBoxAfter_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Both leaving a box and pressing Return validate; the flag says which box to reselect
            // afterwards.
            Validate(false);
        }

        private void _TextBoxBefore_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Validate(true);
        }

        private void _TextBoxAfter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Validate(false);
            }
        }

        private void _TextBoxBefore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Validate(true);
            }
        }

        private void OnCancelCommand (object sender, DataObjectEventArgs e)
        {
            e.CancelCommand();
        }

        private void TextBoxBefore_Part_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Length after the input replaces the selection. Example: "12" with "2" selected plus
            // "5" gives 2 - 1 + 1 = 2, allowed; with nothing selected it would be 3 and rejected.
            // Input that fails int.TryParse is rejected too.
            int newTextLength = (_TextBoxBefore_Part.Text.Length - _TextBoxBefore_Part.SelectedText.Length) + e.Text.Length;
            int value;
            if (!int.TryParse(e.Text, out value) || newTextLength > 2)
                e.Handled = true;
        }

        private void TextBoxAfter_Part_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Same rule as the first box, measured on the second box's text.
            int newTextLength = (_TextBoxAfter_Part.Text.Length - _TextBoxAfter_Part.SelectedText.Length) + e.Text.Length;
            int value;

            if (!int.TryParse(e.Text, out value) || newTextLength > 2)
                e.Handled = true;
        }

        private static void EnterTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TextBoxDate obj = sender as TextBoxDate;
            
            if (obj != null)
            {
                string newValue = Convert.ToString(e.NewValue);
                // StringSplitOptions.None keeps empty parts: with separator ":" the value "07:30"
                // gives "07" and "30", and ":30" gives an empty first part and "30". A value
                // without exactly one separator leaves both parts unchanged.
                string[] splittedValues = newValue.Split(new[] { obj.SeparatorChar }, StringSplitOptions.None);
                
                if (splittedValues.Length == 2)
                {
                    // Equality checks skip writes that would not change the parts.
                    if(!obj.TextBefore.Equals(splittedValues[0]))
                        obj.TextBefore = splittedValues[0];

                    if (!obj.TextAfter.Equals(splittedValues[1]))
                        obj.TextAfter = splittedValues[1];
                }
            }
        }

        private void Validate(bool IsFirst)
        {
            Undoable = true; 
            // Joins the parts, e.g. "07", ":" and "30" give "07:30"; EnterText is written only
            // when it differs.
            string value = string.Format("{0}{1}{2}", TextBefore, SeparatorChar, TextAfter);
            
            if (!string.Equals(EnterText, value))
            {
                EnterText = value;

                // If EnterText reads back differently from what was written, the stored value is
                // split again so the parts match what was kept.
                if (EnterText != value)
                {
                    string[] splittedValues = EnterText.Split(new[] { SeparatorChar }, StringSplitOptions.None);

                    if (splittedValues.Length == 2)
                    {
                        if (!TextBefore.Equals(splittedValues[0]))
                            TextBefore = splittedValues[0];

                        if (!TextAfter.Equals(splittedValues[1]))
                            TextAfter = splittedValues[1];
                    }
                }
            }

            // Reselects all text in the box that triggered validation.
            if (IsFirst)
            {
                _TextBoxBefore_Part.CaretIndex = 0;
                _TextBoxBefore_Part.SelectAll();
            }
            else
            {
                _TextBoxAfter_Part.CaretIndex = 0;
                _TextBoxAfter_Part.SelectAll();
            }
        }
    }
}
