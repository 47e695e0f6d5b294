/*
 * Code-behind of the about window that slides it in on load and out on close. Both paths first
 * replace the window content with a bitmap snapshot of it, when a presentation source and a
 * nonzero size exist. They then animate the Y offset of a new TranslateTransform over 0.2 seconds
 * in four linear steps of a quarter height each. Loading slides down from one height above to rest
 * and then restores the live content. LaunchClose slides up from rest by one height and closes the
 * window when the animation completes.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ProtectionUINet.ViewModel
{
	/// <summary>
	/// Interaction logic for WindowAbout.xaml
	/// </summary>
	public partial class WindowAbout : Window
	{
		public WindowAbout()
		{
			this.InitializeComponent();
            // The entrance animation uses the window's actual size, which the handler reads only
            // when Loaded fires.
            Loaded += new System.Windows.RoutedEventHandler(Window_Loaded);
		}

        public void LaunchClose()
        {
            RenderTransform = new TranslateTransform(0, 0);
            FrameworkElement element = Content as FrameworkElement;
            if(element != null) 
            {
                var source = PresentationSource.FromVisual(element);
                if (source != null)
                {
                    // The bitmap DPI comes from the device transform: at 150% display scaling M11
                    // is 1.5, so dpiX becomes 144.
                    double dpiX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
                    double dpiY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
                    // With a zero width or height no snapshot is taken, and the live content is
                    // animated instead.
                    if ((ActualWidth != (double)0) && (ActualHeight != (double)0))
                    {
                        System.Windows.Media.Imaging.RenderTargetBitmap bmp = new System.Windows.Media.Imaging.RenderTargetBitmap((int)ActualWidth, (int)ActualHeight, dpiX, dpiY, System.Windows.Media.PixelFormats.Pbgra32);
                        bmp.Render(element);
                        Image img = new Image();
                        img.Stretch = System.Windows.Media.Stretch.None;
                        img.Source = bmp;
                        // While the window moves, it shows this static picture instead of the live
                        // controls.
                        Content = img;
                    }
                }
            }

            DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
            da.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            // Keyframe values are Y offsets: from 1, a 400-high window passes -100, -200 and -300
            // and ends at -400, one full height upward.
            da.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0.0)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4, KeyTime.FromPercent(0.25)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2, KeyTime.FromPercent(0.5)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4 * 3, KeyTime.FromPercent(0.75)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(1.0)));
            // Close runs only after the slide finishes, so the window stays open until then.
            da.Completed += delegate(object sender, EventArgs e)
            {
                Close();
            };
            RenderTransform.BeginAnimation(TranslateTransform.YProperty, da);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            RenderTransform = new TranslateTransform(0, 0);
            FrameworkElement Content_Part = Content as FrameworkElement;
            if (Content_Part != null) 
            {
                var source = PresentationSource.FromVisual(Content_Part);
                if (source != null)
                {
                    double dpiX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
                    double dpiY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
                    if ((ActualWidth != (double)0) && (ActualHeight != (double)0))
                    {
                        System.Windows.Media.Imaging.RenderTargetBitmap bmp = new System.Windows.Media.Imaging.RenderTargetBitmap((int)ActualWidth, (int)ActualHeight, dpiX, dpiY, System.Windows.Media.PixelFormats.Pbgra32);
                        bmp.Render(Content_Part);
                        Image img = new Image();
                        img.Stretch = System.Windows.Media.Stretch.None;
                        img.Source = bmp;
                        Content = img;
                    }
                }
            }

            DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
            da.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            // Mirrors the closing keyframes: a 400-high window starts at -400 and moves through
            // -300, -200 and -100 to 1.
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(0.0)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4 * 3, KeyTime.FromPercent(0.25)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2, KeyTime.FromPercent(0.5)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4, KeyTime.FromPercent(0.75)));
            da.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(1.0)));
            da.Completed += delegate(object NewS, EventArgs NewE)
            {
                // The original content goes back only if a snapshot replaced it, so the window
                // ends up showing its real controls again.
                if (Content != Content_Part && Content_Part != null)
                    Content = Content_Part;
            };
            RenderTransform.BeginAnimation(TranslateTransform.YProperty, da);
        }
    }
}
