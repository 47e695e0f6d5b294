/*
 * Hosts the render preview and drives the engine camera from keyboard input and messenger events.
 * Public SendKey/SendUpKey translate PreviewKey values into camera key codes for other controls.
 * Preview key handlers forward Escape and A directly and swallow Alt. Size changes and
 * PreviewCenter refresh messages both run CalculPreviewCenterValue. It publishes the preview width
 * percentage and positions UCPreview horizontally from the stored center percentage. An
 * OpenEndAnimation message reveals and slides in the header and footer bars.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlhenaUINet.Mouldings;
using AlhenaUINet.Wrapper;
using WindowsStyle.EventCommunication;
using AlhenaUINet.View.Custom;
using WindowsStyle;
using WindowsStyle.Animations;
using WindowsStyle.Tools;
using Renderer;

namespace AlhenaUINet.View
{
    /// <summary>  
    /// Interaction logic for UCMainContent.xaml  
    /// </summary>
    public partial class UCMainContent : WindowsStyle.Controls.NotifierControl
    {

        /// <summary>
        /// Logical preview commands that SendKey and SendUpKey map to camera key codes.
        /// </summary>
        public enum PreviewKey
        {
            Pan,
            Escape,
            IncreaseSize,
            DecreaseSize,
            Fit,
            GoToPan,
            Zoom,
            Navigate,
            Transparent,
            Reflection,
            OverlayRotateRight,
            OverlayRotateLeft
        }

        /// <summary>
        /// Horizontal position of the preview as a 0–100 percentage of the free width; set only
        /// from refresh PreviewCenter messages.
        /// </summary>
        double _CurrentPreviewCenterValue;


        public UCMainContent()
        {
            InitializeComponent();
            SizeChanged += new SizeChangedEventHandler(UCMainContent_SizeChanged);
            PreviewKeyDown += new KeyEventHandler(UCMainContent_KeyDown);
            PreviewKeyUp += new KeyEventHandler(UCMainContent_KeyUp);
            // The preview's own resizes recompute the centering too, not just this control's.
            UCPreview.SizeChanged += new SizeChangedEventHandler(UCMainContent_SizeChanged);
            // Resizes the camera to the border's current size, truncated to whole pixels.
            Messager<EActionType>.Subscribe(EActionType.PreviewFit, this, arg => Engine.Instance.WCamera.Resize((int)BorderPreview.ActualWidth, (int)BorderPreview.ActualHeight));
            Messager<EActionType>.Subscribe(EActionType.PreviewCenter, this, arg =>
            {
                // Only refresh messages are acted on. CalculPreviewCenterValue publishes with
                // refresh false, so its own message does not re-enter this handler.
                if (arg.Refresh)
                {
                    if (arg.Arg is EventPreviewSizeChanged)
                        _CurrentPreviewCenterValue = (arg.Arg as EventPreviewSizeChanged).Center;
                    CalculPreviewCenterValue();
                }
            }
            );
            Messager<EActionType>.Subscribe(EActionType.OpenEndAnimation, this, arg => LaunchOpenAnimation());
        }

        /// <summary>
        /// Detaches the handlers and messenger subscriptions registered in the constructor, once
        /// the object is finalized.
        /// </summary>
        ~UCMainContent()
        {

            SizeChanged -= new SizeChangedEventHandler(UCMainContent_SizeChanged);
            PreviewKeyDown -= new KeyEventHandler(UCMainContent_KeyDown);
            PreviewKeyUp -= new KeyEventHandler(UCMainContent_KeyUp);
            UCPreview.SizeChanged -= new SizeChangedEventHandler(UCMainContent_SizeChanged);
            Messager<EActionType>.Unsubscribe(EActionType.PreviewFit, this);
            Messager<EActionType>.Unsubscribe(EActionType.PreviewCenter, this);
            Messager<EActionType>.Unsubscribe(EActionType.OpenEndAnimation, this);
        }

        #region Public

        void UCMainContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculPreviewCenterValue();
        }

        /// <summary>
        /// Sends the release matching SendKey. Most commands pass a character code. The two overlay
        /// rotations pass fixed numeric codes through plain KeyUp.
        /// </summary>
        public void SendUpKey(PreviewKey PKey)
        {
            switch (PKey)
            {
                case PreviewKey.IncreaseSize:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('+'));
                    break;
                case PreviewKey.DecreaseSize:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('-'));
                    break;
                case PreviewKey.Fit:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('='));
                    break;
                case PreviewKey.GoToPan:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('x'));
                    break;
                case PreviewKey.Pan:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('/'));
                    break;
                case PreviewKey.Zoom:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('*'));
                    break;
                case PreviewKey.Navigate:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32(' '));
                    break;
                case PreviewKey.Transparent:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('t'));
                    break;
                case PreviewKey.Reflection:
                    Engine.Instance.WCamera.KeyUp(Convert.ToInt32('r'));
                    break;
                case PreviewKey.OverlayRotateRight:
                    Engine.Instance.WCamera.KeyUp(63235);
                    break;
                case PreviewKey.OverlayRotateLeft:
                    Engine.Instance.WCamera.KeyUp(63234);
                    break;
            }
        } 

        /// <summary>
        /// Sends the press for a command using the same codes as SendUpKey, with false as KeyDown's
        /// second argument. The overlay rotations go through KeyDownOverlay instead.
        /// </summary>
        public void SendKey(PreviewKey PKey)
        {
            switch (PKey)
            {
                case PreviewKey.IncreaseSize:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('+'), false);
                    break;
                case PreviewKey.DecreaseSize:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('-'), false);
                    break;
                case PreviewKey.Fit:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('='), false);
                    break;
                case PreviewKey.GoToPan:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('x'), false);
                    break;
                case PreviewKey.Pan:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('/'), false);
                    break;
                case PreviewKey.Zoom:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('*'), false);
                    break;
                case PreviewKey.Navigate:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32(' '), false);
                    break;
                case PreviewKey.Transparent:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('t'), false);
                    break;
                case PreviewKey.Reflection:
                    Engine.Instance.WCamera.KeyDown(Convert.ToInt32('r'), false);
                    break;
                case PreviewKey.OverlayRotateRight:
                    Engine.Instance.WCamera.KeyDownOverlay(63235);
                    break;
                case PreviewKey.OverlayRotateLeft:
                    Engine.Instance.WCamera.KeyDownOverlay(63234);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Runs on the tunnelling preview event, so handled keys never reach the child elements.
        /// </summary>
        private void UCMainContent_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.A:
                    // 65 is the character code of 'A'. Only the press is forwarded; KeyUp has no
                    // matching case for A.
                    Engine.Instance.WCamera.KeyDown(65, false);
                    e.Handled = true;
                    break;
                case Key.Escape:
                    // 27 is the Escape character code. The press goes to the overlay, and the
                    // release goes to plain KeyUp.
                    Engine.Instance.WCamera.KeyDownOverlay(27);
                    e.Handled = true;
                    break;
                case Key.System:
                    // Alt arrives as Key.System. Marking it handled stops the Alt press from
                    // routing on, while other system keys pass through.
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                        e.Handled = true;
                    break;
            }
        }

        private void UCMainContent_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    Engine.Instance.WCamera.KeyUp(27);
                    e.Handled = true;
                    break;
                case Key.System:
                    // Handles the Alt release the same way as the press.
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                        e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the header and footer bars from Hidden to Visible with a 0.8 s frame. It then
        /// animates their transform Y to 0 from −100 (header) and +100 (footer), using 0.8 s and
        /// 0.4 s timings.
        /// </summary>
        private void LaunchOpenAnimation()
        {
            RenderFrameAnimation<Visibility> animation = new RenderFrameAnimation<Visibility>();
            animation.Initialize(TBarHeader, "Visibility");
            animation.AddFrame(new VisibilityRenderFrame(
                               TimeSpan.FromSeconds(0.8),
                               Visibility.Hidden,
                               Visibility.Visible));
            animation.Start();
            DoubleRenderAnimation animation1 = new DoubleRenderAnimation();
            animation1.Initialize(TBarHeader.RenderTransform, "Y");
            animation1.StartAnimation(TimeSpan.FromSeconds(0.8), TimeSpan.FromSeconds(0.4), -100, 0);

            RenderFrameAnimation<Visibility> animations = new RenderFrameAnimation<Visibility>();
            animations.Initialize(TBarFooter, "Visibility");
            animations.AddFrame(new VisibilityRenderFrame(
                               TimeSpan.FromSeconds(0.8),
                               Visibility.Hidden,
                               Visibility.Visible));
            animations.Start();
            DoubleRenderAnimation animation2 = new DoubleRenderAnimation();
            animation2.Initialize(TBarFooter.RenderTransform, "Y");
            animation2.StartAnimation(TimeSpan.FromSeconds(0.8), TimeSpan.FromSeconds(0.4), 100, 0);
        }

        /// <summary>
        /// Deferred through the dispatcher so the Actual sizes it reads come from the UI thread.
        /// PVW is the preview width as a percentage of the border. For example, a 400 px preview in
        /// an 800 px border gives 50.
        /// </summary>
        private void CalculPreviewCenterValue()
        {
            DispatcherHelper.LaunchDispatcherAction(() =>
            {
                double PVW = UCPreview.ActualWidth * 100 / BorderPreview.ActualWidth;

                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.PreviewCenter, new EventPreviewSizeChanged(_CurrentPreviewCenterValue, PVW), false));

                // Positions the preview only when there is spare width; otherwise it stays
                // left-aligned with no margin.
                if (BorderPreview.ActualWidth > UCPreview.ActualWidth)
                {
                    // Reserves 5 px of the free width, or 20 px when the preview is taller than
                    // the border.
                    double Margin = 5;
                    if (BorderPreview.ActualHeight < UCPreview.ActualHeight)
                        Margin = 20;

                    // Example: border 800, preview 400, margin 5, center 50 gives
                    // (800−400−5)×50/100 = 197.5 px left margin.
                    double result = (BorderPreview.ActualWidth - UCPreview.ActualWidth - Margin) * _CurrentPreviewCenterValue / 100;

                    UCPreview.Margin = new Thickness(result, 0, 0, 0);
                    // The preview is revealed the first time it is positioned with spare width.
                    if (UCPreview.Visibility == Visibility.Hidden)
                        UCPreview.Visibility = Visibility.Visible;
                }
                else
                    UCPreview.Margin = new Thickness(0, 0, 0, 0);
            }
            );
        }
    }
}
