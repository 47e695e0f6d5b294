/*
 * Shows a preferences window with the same slide animations as the activation window, but without
 * any protection manager calls. On load it snapshots the content into a bitmap, slides it down
 * from one window height above over 0.2 seconds, and then restores the live content. LaunchClose
 * snapshots the content again, slides it up by one height, and closes the window once the slide
 * completes.
 */
namespace ProtectionUINet.View {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;

    public partial class WindowPreferences : Window {
        public WindowPreferences() {
            this.InitializeComponent();
            // 挂载窗体载入完成事件
            this.Loaded += new RoutedEventHandler(this.Window_Loaded);
        }

        /// <summary>
        /// Callers use this in place of Close to get the exit slide; the method returns before the
        /// window is actually closed.
        /// </summary>
        public void LaunchClose() {
            this.RenderTransform = new TranslateTransform(0, 0);
            var NewContent_Part = this.Content as FrameworkElement;
            if (NewContent_Part != null) {
                var source = PresentationSource.FromVisual(NewContent_Part);
                if (source != null) {
                    // The scale factors from the device transform give the snapshot's DPI, e.g. an
                    // M11 of 1.5 gives 144.
                    var dpiX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
                    var dpiY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
                    // A snapshot needs a presentation source and a nonzero size; otherwise the
                    // live content slides as it is.
                    if ((this.ActualWidth != 0) && (this.ActualHeight != 0)) {
                        var bmp = new RenderTargetBitmap((int)this.ActualWidth, (int)this.ActualHeight, dpiX, dpiY, PixelFormats.Pbgra32);
                        bmp.Render(NewContent_Part);
                        var NewImage = new Image();
                        // Stretch.None keeps the snapshot at its own size instead of scaling it to
                        // fill the window.
                        NewImage.Stretch = Stretch.None;
                        NewImage.Source = bmp;
                        this.Content = NewImage;
                    }
                }
            }
            // 退出动画
            var DA = new DoubleAnimationUsingKeyFrames();
            DA.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(0.2));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0)));
            // The slide moves in linear quarter steps. With an ActualHeight of 600, the Y values
            // are 1, -150, -300, -450, -600 over 0.2 seconds.
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 4, KeyTime.FromPercent(0.25)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 2, KeyTime.FromPercent(0.5)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame((-this.ActualHeight / 4) * 3, KeyTime.FromPercent(0.75)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight, KeyTime.FromPercent(1)));
            DA.Completed +=
                (EventHandler)((sender, e) => {
                    // Closing waits for Completed so that the full slide is visible first.
                    this.Close();
                });
            this.RenderTransform.BeginAnimation(TranslateTransform.YProperty, DA);
        }

        /// <summary>
        /// Runs on Loaded, when ActualWidth and ActualHeight are known, so the snapshot size and
        /// keyframe offsets can use them.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            this.RenderTransform = new TranslateTransform(0, 0);
            var Content_Part = this.Content as FrameworkElement;
            if (Content_Part != null) {
                var source = PresentationSource.FromVisual(Content_Part);
                if (source != null) {
                    var dpiX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
                    var dpiY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
                    if ((this.ActualWidth != 0) && (this.ActualHeight != 0)) {
                        var bmp = new RenderTargetBitmap((int)this.ActualWidth, (int)this.ActualHeight, dpiX, dpiY, PixelFormats.Pbgra32);
                        bmp.Render(Content_Part);
                        var NewImage = new Image();
                        NewImage.Stretch = Stretch.None;
                        NewImage.Source = bmp;
                        this.Content = NewImage;
                    }
                }
            }
            // 退入动画
            var DA = new DoubleAnimationUsingKeyFrames();
            DA.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(0.2));
            // The slide starts one full height above its place, e.g. at -600 for a window 600
            // high, and ends at 1.
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight, KeyTime.FromPercent(0)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame((-this.ActualHeight / 4) * 3, KeyTime.FromPercent(0.25)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 2, KeyTime.FromPercent(0.5)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 4, KeyTime.FromPercent(0.75)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(1)));
            DA.Completed += delegate(Object NewS, EventArgs NewE) {
                // Swaps the live content back in so it can be used again after the entry slide.
                if (this.Content != Content_Part && Content_Part != null) {
                    this.Content = Content_Part;
                }
            };
            this.RenderTransform.BeginAnimation(TranslateTransform.YProperty, DA);
        }
    }
}
