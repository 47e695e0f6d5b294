/*
 * Gives a dialog owned by the main window a slide-in when it loads and a slide-out before it
 * closes. Window_Loaded animates the content's vertical offset from minus its height back to rest,
 * and LaunchClose plays the reverse. The window really closes only when the slide-out completes.
 * The Closing handler and LaunchClose share the three-state _CanClose flag: null means no close
 * has started, false means the slide-out is running, and true means it has finished.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace AlhenaUINet.View.Windows
{
    public partial class WindowEmpty : Window
    {
        bool? _CanClose = null;
        /// <summary>
        /// Keeps the DialogResult seen on the first close request so it can be applied again when
        /// the animation's final Close goes through.
        /// </summary>
        bool? _TmpResult = null;

        public WindowEmpty()
        {

            _CanClose = null;

            InitializeComponent();

            this.Loaded += new RoutedEventHandler(Window_Loaded);

            this.Owner = Application.Current.MainWindow;

            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;


            // DragMove lets the user move the window by pressing the left button anywhere on it.
            this.MouseLeftButtonDown += (sender, e) => { DragMove(); };

            this.InputBindings.Add(new KeyBinding(new WindowsStyle.Commands.RelayCommand(x => LaunchClose()), new KeyGesture(Key.F4, ModifierKeys.Alt)));

            this.Closing += new System.ComponentModel.CancelEventHandler((sender, e) =>
            {
                // On the first close request the handler remembers the result, starts the
                // slide-out and cancels this close; the animation's Completed handler closes the
                // window again later.
                if (_CanClose == null)
                {
                    _TmpResult = base.DialogResult;
                    LaunchClose();
                    e.Cancel = true;
                }
                else if (_CanClose == true)
                {
                    this.DialogResult = _TmpResult;
                }
                else
                {
                    // _CanClose is false, so the slide-out is still playing and this request is
                    // dropped.
                    e.Cancel = true;
                }

            });
        }

        public void LaunchClose()
        {
            _CanClose = false;
            RenderTransform = new TranslateTransform(0, 0);
            DoubleAnimationUsingKeyFrames OpacityAnimation = new DoubleAnimationUsingKeyFrames();
            OpacityAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0.0)));
            // The keyframes step the offset linearly in quarters: with ActualHeight 400 the Y
            // values are 1, -100, -200, -300 and -400 over 0.2 seconds, which moves the content up
            // by its full height.
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4, KeyTime.FromPercent(0.25)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2, KeyTime.FromPercent(0.5)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4 * 3, KeyTime.FromPercent(0.75)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(1.0)));
            OpacityAnimation.Completed += new EventHandler((sender, e) =>
            {
                // Setting the flag before Close makes the Closing handler take its true branch and
                // let the window close.
                _CanClose = true;
                Close();
            });
            ((TranslateTransform)(RenderTransform)).BeginAnimation(TranslateTransform.YProperty, OpacityAnimation);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            RenderTransform = new TranslateTransform(0, 0);
            DoubleAnimationUsingKeyFrames OpacityAnimation = new DoubleAnimationUsingKeyFrames();
            OpacityAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(0.0)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4 * 3, KeyTime.FromPercent(0.25)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2, KeyTime.FromPercent(0.5)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4, KeyTime.FromPercent(0.75)));
            OpacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(1.0)));
            ((TranslateTransform)(RenderTransform)).BeginAnimation(TranslateTransform.YProperty, OpacityAnimation);
        }
    }
}
