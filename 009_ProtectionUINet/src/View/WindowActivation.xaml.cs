/*
 * Shows an activation window that slides down into view when loaded and slides back up before
 * closing. On load it passes IsActivate and ApplicationID to
 * WCProtectionMgr.OpenProtectionActivation. LaunchClose calls CloseProtectionActivation once the
 * exit slide ends, just before the window closes. Both animations first swap the live content for
 * a bitmap snapshot, so a single still picture is moved. The entry animation puts the live content
 * back when it ends.
 */
namespace ProtectionUINet.View {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using PROTECTION_ProtectionWrapper;

    public partial class WindowActivation : Window {
        /// <summary>
        /// Read only in Window_Loaded, so this and ApplicationID must be set before the window is
        /// shown for their values to reach OpenProtectionActivation.
        /// </summary>
        private Boolean _IsActivate;
        private string _ApplicationID;

        public string ApplicationID {
            get {
                return this._ApplicationID;
            }
            set {
                this._ApplicationID = value;
            }
        }

        public Boolean IsActivate {
            get {
                return this._IsActivate;
            }
            set {
                this._IsActivate = value;
            }
        }

        public WindowActivation() {
            this.InitializeComponent();
            // 挂载窗体载入完成事件
            this.Loaded += new RoutedEventHandler(this.Window_Loaded);
        }

        /// <summary>
        /// Closes the window with a 0.2 second upward slide instead of closing at once. The call
        /// returns right away, and the window closes only when the animation completes.
        /// </summary>
        public void LaunchClose() {
            // A fresh transform starting at Y 0 is the target that the animation below drives.
            this.RenderTransform = new TranslateTransform(0, 0);
            var NewContent_Part = this.Content as FrameworkElement;
            if (NewContent_Part != null) {
                var source = PresentationSource.FromVisual(NewContent_Part);
                if (source != null) {
                    // Device DPI comes from the composition transform scale, e.g. an M11 of 1.25
                    // gives 120; at 100 percent scaling it is 96.
                    var dpiX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
                    var dpiY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
                    // With no presentation source or a zero size, no snapshot is taken and the
                    // live content itself slides.
                    if ((this.ActualWidth != 0) && (this.ActualHeight != 0)) {
                        var bmp = new RenderTargetBitmap((int)this.ActualWidth, (int)this.ActualHeight, dpiX, dpiY, PixelFormats.Pbgra32);
                        bmp.Render(NewContent_Part);
                        var NewImage = new Image();
                        NewImage.Stretch = Stretch.None;
                        NewImage.Source = bmp;
                        // The live content is detached and its still picture moves in its place;
                        // it is not restored here because the window closes at the end.
                        this.Content = NewImage;
                    }
                }
            }
            // 退出动画
            var DA = new DoubleAnimationUsingKeyFrames();
            DA.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(0.2));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0)));
            // The keyframes split the slide into four linear steps of 0.05 seconds. For an
            // ActualHeight of 400, Y goes 1, -100, -200, -300, -400, leaving the content one full
            // height above its place.
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 4, KeyTime.FromPercent(0.25)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 2, KeyTime.FromPercent(0.5)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame((-this.ActualHeight / 4) * 3, KeyTime.FromPercent(0.75)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight, KeyTime.FromPercent(1)));
            DA.Completed +=
                (EventHandler)((sender, e) => {
                    // Tells the protection manager the activation view is finished before the
                    // window itself closes.
                    WCProtectionMgr.Instance.CloseProtectionActivation();
                    this.Close();
                });
            this.RenderTransform.BeginAnimation(TranslateTransform.YProperty, DA);
        }

        /// <summary>
        /// Reports the activation request to the protection manager, then slides the content down
        /// from one window height above into place over 0.2 seconds.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            WCProtectionMgr.Instance.OpenProtectionActivation(_IsActivate, _ApplicationID);
            this.RenderTransform = new TranslateTransform(0, 0);
            var Content_Part = this.Content as FrameworkElement;
            if (Content_Part != null) {
                var source = PresentationSource.FromVisual(Content_Part);
                if (source != null) {
                    var dpiX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
                    var dpiY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
                    if ((this.ActualWidth != 0) && (this.ActualHeight != 0)) {
                        // The window size is truncated to whole pixels for the snapshot, e.g. a
                        // width of 300.6 gives 300.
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
            // These are the exit keyframes in reverse: for an ActualHeight of 400, Y goes -400,
            // -300, -200, -100, 1.
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight, KeyTime.FromPercent(0)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame((-this.ActualHeight / 4) * 3, KeyTime.FromPercent(0.25)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 2, KeyTime.FromPercent(0.5)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(-this.ActualHeight / 4, KeyTime.FromPercent(0.75)));
            DA.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(1)));
            DA.Completed += delegate(Object NewS, EventArgs NewE) {
                // Puts the live content back in place of the snapshot. When no snapshot was taken,
                // the content is already the original and nothing is swapped.
                if (this.Content != Content_Part && Content_Part != null) {
                    this.Content = Content_Part;
                }
            };
            this.RenderTransform.BeginAnimation(TranslateTransform.YProperty, DA);
        }
    }
}
