using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Button-like entry with a list of sub-entries (Items, themselves DelayComboBox): clicking
    /// its header runs Command with CommandParameter; resting the pointer on it for a moment opens
    /// the list beside it (Themes/Generic.xaml). The list closes when an entry is chosen or on a
    /// click elsewhere.
    /// </summary>
    public class DelayComboBox : HeaderedItemsControl
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(DelayComboBox));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(DelayComboBox));
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(DelayComboBox),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty DelayProperty = DependencyProperty.Register("Delay", typeof(TimeSpan), typeof(DelayComboBox),
            new FrameworkPropertyMetadata(TimeSpan.FromMilliseconds(400)));

        private readonly DispatcherTimer _OpenTimer;

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// How long the pointer rests on the entry before its list opens.
        /// </summary>
        public TimeSpan Delay
        {
            get { return (TimeSpan)GetValue(DelayProperty); }
            set { SetValue(DelayProperty, value); }
        }

        static DelayComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DelayComboBox), new FrameworkPropertyMetadata(typeof(DelayComboBox)));
        }

        public DelayComboBox()
        {
            _OpenTimer = new DispatcherTimer();
            _OpenTimer.Tick += OpenTimer_Tick;
            // Also heard once a sub-entry has handled the click, to close the list.
            AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(Entry_MouseLeftButtonUp), true);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if (HasItems && IsEnabled)
            {
                _OpenTimer.Interval = Delay;
                _OpenTimer.Start();
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            _OpenTimer.Stop();
        }

        private void Entry_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click inside the open list was a sub-entry's: it ran, and the list closes.
            if (e.Handled)
            {
                IsOpen = false;
                return;
            }
            if (!IsEnabled)
                return;
            _OpenTimer.Stop();
            IsOpen = false;
            ICommand CurrentCommand = Command;
            if (CurrentCommand != null && CurrentCommand.CanExecute(CommandParameter))
                CurrentCommand.Execute(CommandParameter);
            e.Handled = true;
        }

        private void OpenTimer_Tick(object sender, EventArgs e)
        {
            _OpenTimer.Stop();
            if (IsMouseOver && HasItems)
                IsOpen = true;
        }
    }
}
