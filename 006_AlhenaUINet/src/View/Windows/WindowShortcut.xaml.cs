/*
 * Edits keyboard shortcuts: it lists every shortcut from ArtlantisShortcutMgr under a title for
 * each ArtlantisShortcutType value, captures key combinations typed into a focused shortcut field,
 * and saves, reloads or resets the set from the Apply, Cancel and Default buttons. On Loaded,
 * Display builds the rows and ListenShortcut registers every usable key with each handled modifier
 * combination, naming ShortcutOccurd as the handler. Focus marks the field being edited: a
 * double-click focuses a field and other clicks send focus to LayoutRoot. Closing tells AppManager
 * the window closed and resets shortcuts there, and moving or resizing sets HasChanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AlhenaUINet.Wrapper;
using System.Windows.Controls.Primitives;
using WindowsStyle.Controls;
using WindowsStyle.Tools;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowShortcut.xaml
    /// </summary>
    public partial class WindowShortcut : CustomWindow
    {
        /// <summary>
        /// Created in ListenShortcut during Loaded, so it is null before the window loads.
        /// </summary>
        ShortcutMgr ShortcutMgr;

        //--

        private bool _HasChanged;
        /// <summary>
        /// Set to true by the size and location handlers below.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return _HasChanged;
            }
            set
            {
                _HasChanged = value;
            }
        }

        //--

        public WindowShortcut()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(WindowShortcut_Loaded);
            this.SizeChanged += new SizeChangedEventHandler(Window_SizeChanged);
            this.LocationChanged += new EventHandler(Window_LocationChanged);
        }

        /// <summary>
        /// Reports the closed window to AppManager and resets its shortcuts; the close itself is
        /// not cancelled.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            AppManager.Instance.CloseWindow(AppManager.WEWindowType.Shortcut);
            AppManager.Instance.ResetShortcut();
        }

        //--

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            HasChanged = true;
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            HasChanged = true;
        }

        //--

        private void WindowShortcut_Loaded(object sender, RoutedEventArgs e)
        {
            Display();
            ListenShortcut();
        }

        //--

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click focuses the clicked field so the next key press is captured for it; a
            // single click moves focus to LayoutRoot, which ends editing.
            if (e.ClickCount == 2)
                Keyboard.Focus(sender as IInputElement);
            else
                Keyboard.Focus(LayoutRoot);
        }

        /// <summary>
        /// The focused field shows black text on GeneralAltControlBackgroundBrush; Border_LostFocus
        /// restores white text on a transparent background.
        /// </summary>
        private void Border_GotFocus(object sender, RoutedEventArgs e)
        {
            Border TextBoxBorder = sender as Border;
            if (TextBoxBorder != null)
            {
                Label Key = XAMLTools.FindInVisualTreeDown<Label>(TextBoxBorder);
                if (Key != null)
                    Key.Foreground = new SolidColorBrush(Colors.Black);

                TextBoxBorder.Background = FindResource("GeneralAltControlBackgroundBrush") as Brush;
            }
        }

        private void Border_LostFocus(object sender, RoutedEventArgs e)
        {
            Border TextBoxBorder = sender as Border;
            if (TextBoxBorder != null)
            {
                Label Key = XAMLTools.FindInVisualTreeDown<Label>(TextBoxBorder);
                if (Key != null)
                    Key.Foreground = new SolidColorBrush(Colors.White);

                TextBoxBorder.Background = new SolidColorBrush(Colors.Transparent);
            }
        }

        //--

        private void BTApply_Click(object sender, RoutedEventArgs e)
        {
            // Apply saves the edited set before closing, while Cancel calls Load instead of
            // saving.
            ArtlantisShortcutMgr.Save();
            this.Close();
        }

        private void BTCancel_Click(object sender, RoutedEventArgs e)
        {
            ArtlantisShortcutMgr.Load();
            this.Close();
        }

        private void BTDefault_Click(object sender, RoutedEventArgs e)
        {
            // Default swaps in the default set and redraws the rows; the window stays open.
            ArtlantisShortcutMgr.UseDefault();
            Display();
        }

        //--

        private void Display()
        {
            // Clearing first lets Display run again after Default without duplicating rows.
            ContentControl.Children.Clear();

            // Groups appear in enum order and each gets a title even if it has no shortcuts;
            // within a group, shortcuts keep the manager's list order.
            foreach (var Type in Enum.GetValues(typeof(ArtlantisShortcutType)))
            {
                AddTitle(Type.ToString());

                foreach (ArtlantisShortcut Shortcut in ArtlantisShortcutMgr.ArtlantisShortcut)
                    if (Shortcut.Group == (ArtlantisShortcutType)Type)
                        CreateShortcutControl(Shortcut);
            }
        }

        //--

        private void ListenShortcut()
        {
            // ModifierKeys has None, Alt, Control, Shift and Windows, so skipping Windows
            // registers each usable key alone and with Alt, Control or Shift. The three loops
            // below add Ctrl+Shift, Ctrl+Alt and Alt+Shift, for seven combinations per key;
            // Ctrl+Alt+Shift is not registered.
            ShortcutMgr = new ShortcutMgr(this);

            //Simple
            foreach (var modifier in Enum.GetValues(typeof(ModifierKeys)))
            {
                ModifierKeys key = (ModifierKeys)modifier;
                if (key != ModifierKeys.Windows)
                {
                    foreach (var letter in Enum.GetValues(typeof(Key)))
                    {
                        Key keyLetter = (Key)letter;
                        if (CanUseKey(keyLetter))
                            ShortcutMgr.AddShortcut(new ShortcutKey(keyLetter, key), "ShortcutOccurd");
                    }
                }
            }

            //CTRL + SHIFT
            foreach (var letter in Enum.GetValues(typeof(Key)))
            {
                Key keyLetter = (Key)letter;
                if (CanUseKey(keyLetter))
                    ShortcutMgr.AddShortcut(new ShortcutKey(keyLetter, ModifierKeys.Control | ModifierKeys.Shift), "ShortcutOccurd");
            }

            //CTRL + ALT
            foreach (var letter in Enum.GetValues(typeof(Key)))
            {
                Key keyLetter = (Key)letter;
                if (CanUseKey(keyLetter))
                    ShortcutMgr.AddShortcut(new ShortcutKey(keyLetter, ModifierKeys.Alt | ModifierKeys.Control), "ShortcutOccurd");
            }

            //ALT + SHIFT
            foreach (var letter in Enum.GetValues(typeof(Key)))
            {
                Key keyLetter = (Key)letter;
                if (CanUseKey(keyLetter))
                    ShortcutMgr.AddShortcut(new ShortcutKey(keyLetter, ModifierKeys.Alt | ModifierKeys.Shift), "ShortcutOccurd");
            }

            // Listening starts only after every combination has been added.
            ShortcutMgr.Listen();
        }

        //--

        private void AddTitle(string Title)
        {
            // A 20 px focusable header row; clicking it moves focus to LayoutRoot, which ends
            // editing of any field.
            Grid NewGrid = new Grid();
            NewGrid.Height = 20;
            NewGrid.Focusable = true;
            NewGrid.MouseDown += new MouseButtonEventHandler((NewS, NewE) =>
                {
                    Keyboard.Focus(LayoutRoot);
                });

            Border Border = new Border();
            Border.BorderBrush = new SolidColorBrush(Color.FromRgb(0x3f, 0x3f, 0x3f));
            Border.BorderThickness = new Thickness(1, 1, 1, 0);
            Border.Background = FindResource("GeneralControlBackgroundBrush") as Brush;
            NewGrid.Children.Add(Border);

            Label Label = new Label();
            Label.Content = Title;
            Label.HorizontalAlignment = HorizontalAlignment.Center;
            NewGrid.Children.Add(Label);

            ContentControl.Children.Add(NewGrid);
        }

        //--

        private void CreateShortcutControl(ArtlantisShortcut ArtlantisShortcutItem)
        {
            // Each row is a plain Control with ShortcutLineTemplate as its template and the
            // shortcut as its DataContext; if that resource is not a ControlTemplate, the row is
            // left out.
            Control NewControl = new Control();
            ControlTemplate NewTemplate = FindResource("ShortcutLineTemplate") as ControlTemplate;
            if (NewTemplate != null)
            {
                NewControl.Template = NewTemplate;
                NewControl.DataContext = ArtlantisShortcutItem;
                ContentControl.Children.Add(NewControl);
            }
        }

        //--

        public void ShortcutOccurd(ShortcutKey Shortcut, KeyEventArgs e)
        {
            // Acts only when the key event comes from a Border holding a Label and no Windows key
            // is held. Return or Escape end editing by moving focus, Backspace clears the shortcut
            // with ShortcutKey.Empty, and any other combination is assigned to the row's Method.
            // The last argument is true when the Label's Tag equals "Primary".
            Border innerBorder = e.OriginalSource as Border;
            if (innerBorder != null)
            {
                Label TextBoxPrimaryShortcut = XAMLTools.FindInVisualTreeDown<Label>(innerBorder);
                if (TextBoxPrimaryShortcut != null && !Keyboard.IsKeyDown(Key.RWin) && !Keyboard.IsKeyDown(Key.LWin))
                {
                    if (Shortcut.Equals(new ShortcutKey(Key.Return)) || Shortcut.Equals(new ShortcutKey(Key.Escape)))
                        Keyboard.Focus(LayoutRoot);
                    else
                    {
                        if (Shortcut.Equals(new ShortcutKey(Key.Back)))
                            Shortcut = ShortcutKey.Empty;

                        ArtlantisShortcut ArtlantisShortcutItem = TextBoxPrimaryShortcut.DataContext as ArtlantisShortcut;
                        if (ArtlantisShortcutItem != null)
                            ArtlantisShortcutMgr.SetNewShortcut(ArtlantisShortcutItem.Method, Shortcut, TextBoxPrimaryShortcut.Tag.Equals("Primary"));
                    }
                    // Marking the event handled keeps the captured key from reaching other
                    // handlers of the routed event.
                    e.Handled = true;
                }
            }
        }

        //--

        private bool CanUseKey(Key NewKey)
        {
            // Only None, LWin, RWin and NoName are rejected, so modifier keys themselves are still
            // registered.
            switch (NewKey)
            { 
                case Key.None: return false;
                case Key.LWin: return false;
                case Key.RWin: return false;
                case Key.NoName: return false;
            }
            return true;
        }
    }
}
