/*
 * A window that slides its content in on load and out before closing, by running
 * DoubleRenderAnimation on the Y of a TranslateTransform render transform. Before each slide, when
 * the window has a size and a presentation source, its content is swapped for a bitmap snapshot so
 * the slide moves a static image. When the opening slide finishes, the original content is put
 * back. The closing slide ends by calling Close. Initialise and Dispose forward to a
 * BaseNotifierControl created for this window, and a left button press anywhere drags the window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
namespace WindowsStyle.Controls
{
    public class WindowTool : Window, IInitialisable, IDisposable
    {
        private bool _EnableAnimation = true;
        Animations.DoubleRenderAnimation _RAnimationClose;
        Animations.DoubleRenderAnimation _RAnimationOpen;
        FrameworkElement _SnapShot;
        BaseNotifierControl _BaseNotifierControl;

        /// <summary>
        /// Write-only; it must be set before Loaded to affect the opening slide. When false,
        /// LaunchClose closes at once.
        /// </summary>
        public bool EnableAnimation { set { _EnableAnimation = value; } }

        public WindowTool()
        {
            _BaseNotifierControl = new BaseNotifierControl(this);
            Loaded += new RoutedEventHandler(Window_Loaded);
            MouseLeftButtonDown += (sender, e) => { DragMove(); };
        }

        static WindowTool()
        {
            // Makes WPF look up the default style keyed to WindowTool instead of the one for
            // Window.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowTool), new FrameworkPropertyMetadata(typeof(WindowTool)));
        }

        public virtual void Initialise()
        {
            _BaseNotifierControl.Initialise();
        }

        public virtual void Dispose()
        {
            _BaseNotifierControl.Dispose();
        }

        /// <summary>
        /// Gives the exit slide; the window closes only when CloseAnimationCompleted runs.
        /// </summary>
        public void LaunchClose()
        {
            if (_EnableAnimation)
            {
                this.BeforeClosedAnimation();
                this.MakeSnapShot();
                
                // Created once and reused on later calls; it targets the transform that
                // BeforeClosedAnimation has just ensured.
                if (_RAnimationClose == null)
                {
                    _RAnimationClose = new Animations.DoubleRenderAnimation();
                    _RAnimationClose.Initialize(this.RenderTransform, "Y");
                    _RAnimationClose.AnimationCompleted += CloseAnimationCompleted;
                }

                // Moves Y from 1 to minus the window height over 0.2 s, sliding the content up out
                // of view.
                _RAnimationClose.StartAnimation(TimeSpan.FromSeconds(.2), 1, -this.ActualHeight);
            }
            else
                this.Close();     
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_EnableAnimation)
            {
                this.BeforeLoadedAnimation();
                this.MakeSnapShot();
                
                if (_RAnimationOpen == null)
                {
                    _RAnimationOpen = new Animations.DoubleRenderAnimation();
                    _RAnimationOpen.Initialize(this.RenderTransform, "Y");
                    _RAnimationOpen.AnimationCompleted += OpenAnimationCompleted;
                }

                // Reverse of the closing slide: starts one window height up and ends at 1.
                _RAnimationOpen.StartAnimation(TimeSpan.FromSeconds(.2), -this.ActualHeight, 1);
            }
        }

        protected virtual void BeforeLoadedAnimation()
        {
            this.Activate();
            // The animations target a TranslateTransform's Y property, so any other transform is
            // replaced by a zero translation.
            if (this.RenderTransform == null || !(this.RenderTransform is TranslateTransform))
                this.RenderTransform = new TranslateTransform(0, 0);
        }

        protected virtual void BeforeClosedAnimation()
        {
            if (this.RenderTransform == null || !(this.RenderTransform is TranslateTransform))
                this.RenderTransform = new TranslateTransform(0, 0);
        }

        protected virtual void OpenAnimationCompleted(object sender, EventArgs e)
        {
            // Puts back the element that MakeSnapShot saved before it swapped the content for the
            // bitmap.
            if (this.Content != _SnapShot && _SnapShot != null)
                this.Content = _SnapShot;
        }

        protected virtual void CloseAnimationCompleted(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MakeSnapShot()
        {
            _SnapShot = this.Content as FrameworkElement;
            if (_SnapShot != null)
            {
                PresentationSource ps = PresentationSource.FromVisual(_SnapShot);
                if (ps != null)
                {
                    // Device DPI comes from the transform scale; for example, M11 = 1.25 gives 120
                    // dpi, so a 400-unit-wide window renders a 500-pixel-wide bitmap (rounded up,
                    // minimum 1).
                    double dpiX = 96d * ps.CompositionTarget.TransformToDevice.M11;
                    double dpiY = 96d * ps.CompositionTarget.TransformToDevice.M22;

                    if (this.ActualWidth != 0 && this.ActualHeight != 0)
                    {
                        RenderTargetBitmap rtb = new RenderTargetBitmap((int)Math.Max(1d, Math.Ceiling(this.ActualWidth * dpiX / 96d)), (int)Math.Max(1d, Math.Ceiling(this.ActualHeight * dpiY / 96d)), dpiX, dpiY, PixelFormats.Pbgra32);
                        rtb.Render(_SnapShot);


                        System.Windows.Controls.Image buffer = new System.Windows.Controls.Image();
                        // With Stretch set to None, the bitmap is shown at its rendered size
                        // instead of being scaled to fit.
                        buffer.Stretch = Stretch.None;
                        buffer.Source = rtb;
                        this.Content = buffer;
                    }
                }
            }
        }

    }
}
