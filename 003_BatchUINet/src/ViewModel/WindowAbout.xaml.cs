/*
 * Slides the window vertically when it opens and again when it closes. Both paths first render the
 * current content to a bitmap and show that image in place of it. They then move a
 * TranslateTransform's Y over 0.2 seconds through five linear keyframes spaced by a quarter of
 * ActualHeight. After the opening slide the live content is put back. LaunchClose is public and
 * must be called to play the closing slide, which closes the window when it ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using System.Drawing.Imaging;

using System.Windows.Media.Effects;

namespace BatchUINet.ViewModel
{
    public partial class WindowAbout : Window
    {


        public WindowAbout()
        {
            InitializeComponent();
            

            // Window_Loaded runs once layout has produced ActualWidth and ActualHeight, which both
            // animations depend on.
            Loaded += new RoutedEventHandler(Window_Loaded);    // will be fired when launching window
        }

        public void LaunchClose()
        {

            
            // A fresh transform is needed because the cast on the last line expects
            // RenderTransform to be a TranslateTransform.
            RenderTransform = new TranslateTransform(0, 0);
            
            // Define working controls
            FrameworkElement Content_Part = Content as FrameworkElement;
            // If Content is not a FrameworkElement or has no presentation source, no bitmap is
            // made and the live content slides instead.
            if (Content_Part != null) {
                // Get ratio
                PresentationSource source = PresentationSource.FromVisual(Content_Part);
                if (source != null) {
                    // The device transform's scale times 96 gives the screen DPI, so a scale of
                    // 1.5 gives 144.
                    double ratio_X = 96 * source.CompositionTarget.TransformToDevice.M11;
                    double ratio_Y = 96 * source.CompositionTarget.TransformToDevice.M22;

                    // Render content as a bitmap, and set it as content
                    if (ActualWidth != 0 && ActualHeight != 0) {
                        // Sizes are truncated to whole pixels, so 300.6 becomes 300. A size
                        // between 0 and 1 is raised to 1 pixel, while a size of exactly 0 is
                        // excluded by the check above.
                        RenderTargetBitmap rendertargetbitmap = new RenderTargetBitmap(ActualWidth < 1 ? 1 : (int)ActualWidth, ActualHeight < 1 ? 1 : (int)ActualHeight, ratio_X, ratio_Y, PixelFormats.Pbgra32);
                        rendertargetbitmap.Render(Content_Part);

                        Image image = new Image();
                        image.Stretch = Stretch.None;
                        image.Source = rendertargetbitmap;
                        // The original content is not restored here, because the window closes
                        // when the slide ends.
                        Content = image;
                    }
                }
            }

         

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            animation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0)));
            // With ActualHeight 400, Y moves 1, -100, -200, -300, -400 at 0, 50, 100, 150 and 200
            // ms, so the window slides upward out of view.
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4, KeyTime.FromPercent(0.25)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2, KeyTime.FromPercent(0.5)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4 * 3, KeyTime.FromPercent(0.75)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(1)));
            // Close runs only after the last keyframe, so the whole slide is visible first.
            animation.Completed += (object sender, EventArgs e) => { Close(); };    // fired when the timeline ends (window recycling)

            ((TranslateTransform)RenderTransform).BeginAnimation(TranslateTransform.YProperty, animation);
        }

        //This Method is the animated effect
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            //we need to initialize the animation effect
            RenderTransform = new TranslateTransform(0, 0);

            // Define working controls
            FrameworkElement Content_Part = Content as FrameworkElement;
            if (Content_Part != null)
            {
                // Get ratio
                PresentationSource source = PresentationSource.FromVisual(Content_Part);
                if (source != null)
                {
                    double ratio_X = 96 * source.CompositionTarget.TransformToDevice.M11;
                    double ratio_Y = 96 * source.CompositionTarget.TransformToDevice.M22;

                    // Render content as a bitmap, and set it as content
                    if (ActualWidth != 0 && ActualHeight != 0)
                    {
                        RenderTargetBitmap rendertargetbitmap = new RenderTargetBitmap(ActualWidth < 1 ? 1 : (int)ActualWidth, ActualHeight < 1 ? 1 : (int)ActualHeight, ratio_X, ratio_Y, PixelFormats.Pbgra32);
                        rendertargetbitmap.Render(Content_Part);

                        Image image = new Image();
                        image.Stretch = Stretch.None;
                        image.Source = rendertargetbitmap;
                        Content = image;
                    }
                }
            }

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            animation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            // This is the reverse of the closing slide: with ActualHeight 400, Y moves -400, -300,
            // -200, -100, 1.
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight, KeyTime.FromPercent(0)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4 * 3, KeyTime.FromPercent(0.25)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 2, KeyTime.FromPercent(0.5)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(-ActualHeight / 4, KeyTime.FromPercent(0.75)));
            animation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(1)));
            animation.Completed += (object NewS, EventArgs NewE) => {
                // Content_Part is captured by this lambda and swapped back in only if the bitmap
                // replaced it. This returns the live, interactive controls once the slide is over.
                if (Content != Content_Part && Content_Part != null) Content = Content_Part;       // unrender content
            };                                                                                          // fired when the timeline ends (window recycling) 

            //then apply it
            ((TranslateTransform)RenderTransform).BeginAnimation(TranslateTransform.YProperty, animation);
        }

    }
}
