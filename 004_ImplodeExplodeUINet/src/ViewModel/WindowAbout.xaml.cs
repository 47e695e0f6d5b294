/*
 * About window that slides into place when loaded and slides back out before closing. Both
 * Window_Loaded and LaunchClose render the current content into a bitmap at the screen's DPI and
 * show that image while a TranslateTransform animates on Y over 0.2 seconds. When the load
 * animation completes, the live content is put back; when the close animation completes, the
 * window closes. LaunchClose leaves the snapshot in place because the window is going away.
 */
using ImplodeExplodeUINet.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using WindowsStyle;

namespace ImplodeExplodeUINet.ViewModel
{
	/// <summary>
	/// Logique d'interaction pour WindowAbout.xaml
	/// </summary>
	public partial class WindowAbout : Window
	{
		public WindowAbout()
		{
			InitializeComponent();
		    this.Loaded += Window_Loaded;
		}

        /// <summary>
        /// Closes the window only after it has slid upward by its full height; Close runs from the
        /// animation's Completed handler.
        /// </summary>
        public void LaunchClose()
        {
            RenderTransform = new TranslateTransform(0, 0);

            FrameworkElement Content_Part = Content as FrameworkElement;
            if (Content_Part != null)
            {
                PresentationSource PS = PresentationSource.FromVisual(Content_Part);
                if (PS != null)
                {
                    // Multiplying the device transform scale by 96 gives the render DPI, so a
                    // scale of 1.5 gives 144 dpi and the snapshot matches screen pixels.
                    Double dpix = 96.0 * PS.CompositionTarget.TransformToDevice.M11;
                    Double dpiy = 96.0 * PS.CompositionTarget.TransformToDevice.M22;
                    // At zero size no snapshot is taken and the animation moves the live content
                    // instead. Sizes below 1 are clamped to 1 pixel for the bitmap.
                    if (ActualWidth != 0 && ActualHeight != 0)
                    {
                        RenderTargetBitmap ThisRenderImg = new RenderTargetBitmap((ActualWidth < 1) ? 1 : (Int32)ActualWidth, (ActualHeight < 1) ? 1 : (Int32)ActualHeight, dpix, dpiy, PixelFormats.Pbgra32);
                        ThisRenderImg.Render(Content_Part);

                        Image NewContent = new Image();
                        NewContent.Stretch = Stretch.None;
                        NewContent.Source = ThisRenderImg;
                        Content = NewContent;
                    }
                }
            }

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            animation.Duration = TimeSpan.FromSeconds(0.2);
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0.0)));
            // Keyframes at quarter steps move linearly; for a window 400 high the values are 1,
            // -100, -200, -300, -400.
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4.0, KeyTime.FromPercent(0.25)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2.0, KeyTime.FromPercent(0.50)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4.0 * 3.0, KeyTime.FromPercent(0.75)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(1)));

            animation.Completed += (sender, e) =>
            {
                Close();
            };
            RenderTransform.BeginAnimation(TranslateTransform.YProperty, animation);
        }

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
            // A new transform at zero replaces any earlier one before the slide starts.
            RenderTransform = new TranslateTransform(0, 0);

            FrameworkElement Content_Part = Content as FrameworkElement;
            if (Content_Part != null)
            {
                PresentationSource PS = PresentationSource.FromVisual(Content_Part);
                if (PS != null)
                {
                    Double dpix = 96.0 * PS.CompositionTarget.TransformToDevice.M11;
                    Double dpiy = 96.0 * PS.CompositionTarget.TransformToDevice.M22;
                    if (ActualWidth != 0 && ActualHeight != 0)
                    {
                        RenderTargetBitmap ThisRenderImg = new RenderTargetBitmap((ActualWidth < 1) ? 1 : (Int32)ActualWidth, (ActualHeight < 1) ? 1 : (Int32)ActualHeight, dpix, dpiy, PixelFormats.Pbgra32);
                        ThisRenderImg.Render(Content_Part);

                        Image NewContent = new Image();
                        NewContent.Stretch = Stretch.None;
                        NewContent.Source = ThisRenderImg;
                        Content = NewContent;
                    }
                }
            }

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            animation.Duration = TimeSpan.FromSeconds(0.2);
            // The reverse path: for a window 400 high the values are -400, -300, -200, -100, then
            // 1.
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(0.0)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4.0 * 3.0, KeyTime.FromPercent(0.25)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2.0, KeyTime.FromPercent(0.50)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4.0, KeyTime.FromPercent(0.75)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(1)));

            animation.Completed += (NewS, NewE) =>
            {
                // Puts the live controls back in place of the snapshot image. This is skipped when
                // the content was not a FrameworkElement.
                if (Content != Content_Part && Content_Part != null)
                {
                    Content = Content_Part;
                }
            };
            RenderTransform.BeginAnimation(TranslateTransform.YProperty, animation);
        }
	}
}
