/*
 * A clickable tile for one recent file. Setting File copies the file's image and name into Source
 * and Title for the template. The tile fades in on load and brightens, together with its caption,
 * on hover. A left click publishes an open request carrying the tile. A right click opens a menu
 * that removes the file from the recent list or shows it in Explorer. CanClick gates both clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using WindowsStyle.EventCommunication;
using WindowsStyle.Animations;
using WindowsStyle.Tools;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using Renderer;
using System.Windows.Media.Effects;
using Common.ViewModel;
using System.IO;
using Common.ViewModel.Items;
using System.Diagnostics;

namespace AlhenaUINet.Controls
{
    /// <summary>
    /// The template may supply a TextBlock named Text_Part, which hover fades in and out. Without
    /// it, only the tile itself fades.
    /// </summary>
    [TemplatePart(Name = "Text_Part", Type = typeof(TextBlock))]
    public class HistoryItem : Control
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(BitmapSource), typeof(HistoryItem), new PropertyMetadata(null));
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(HistoryItem), new PropertyMetadata(null));
        /// <summary>
        /// Changing File runs HistoryChanged, which fills Source and Title.
        /// </summary>
        public static readonly DependencyProperty FileProperty = DependencyProperty.Register("File", typeof(RecentFile), typeof(HistoryItem), new PropertyMetadata(new PropertyChangedCallback(HistoryChanged)));
        public static readonly DependencyProperty CanClickProperty = DependencyProperty.Register("CanClick", typeof(bool), typeof(HistoryItem), new PropertyMetadata(true));
        public static readonly DependencyProperty IsAlwaysVisibleProperty = DependencyProperty.Register("IsAlwaysVisible", typeof(bool), typeof(HistoryItem), new PropertyMetadata(false));
        TextBlock _Text_Part = null;
        public bool IsAlwaysVisible
        {
            get { return (bool)GetValue(IsAlwaysVisibleProperty); }
            set { SetValue(IsAlwaysVisibleProperty, value); }
        }
        public bool CanClick
        {
            get { return (bool)GetValue(CanClickProperty); }
            set { SetValue(CanClickProperty, value); }
        }
        public RecentFile File
        {
            get { return (RecentFile)GetValue(FileProperty); }
            set { SetValue(FileProperty, value); }
        }
        public BitmapSource Source
        {
            get { return (BitmapSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        
        static HistoryItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HistoryItem), new FrameworkPropertyMetadata(typeof(HistoryItem)));
        }

        public HistoryItem()
        {
            this.Loaded += new RoutedEventHandler(HistoryItem_Loaded);
        }
        /// <summary>
        /// A finalizer runs on the finalizer thread, so removing the Loaded handler is posted
        /// through DispatcherHelper. An InvalidOperationException from that call is ignored.
        /// </summary>
        ~HistoryItem()
        {
            try
            {
                DispatcherHelper.LaunchDispatcherAction(() => this.Loaded -= HistoryItem_Loaded);
            }
            catch (System.InvalidOperationException)
            {

            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _Text_Part = GetTemplateChild("Text_Part") as TextBlock;
        }

        void HistoryItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Each load fades the tile from 0 to 0.5 opacity in half a second; 0.5 is the resting
            // level that hover raises to 1.
            DoubleRenderAnimation Appear = new DoubleRenderAnimation();
            Appear.Initialize(this, "Opacity");
            Appear.StartAnimation(TimeSpan.FromSeconds(0.5), 0.0, 0.5);
        }

        /// <summary>
        /// Hover raises the tile from 0.5 to 1 and the caption from 0 to 0.95 over 0.2 s.
        /// OnMouseLeave plays the exact reverse, and both start from fixed values rather than the
        /// current opacity.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            DoubleRenderAnimation Appear_Item = new DoubleRenderAnimation();
            Appear_Item.Initialize(this, "Opacity");
            Appear_Item.StartAnimation(TimeSpan.FromSeconds(0.2), 0.5, 1.0);
            if (_Text_Part != null)
            {
                DoubleRenderAnimation Appear = new DoubleRenderAnimation();
                Appear.Initialize(_Text_Part, "Opacity");
                Appear.StartAnimation(TimeSpan.FromSeconds(0.2), 0.0, 0.95);
            }
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            DoubleRenderAnimation Appear_Item = new DoubleRenderAnimation();
            Appear_Item.Initialize(this, "Opacity");
            Appear_Item.StartAnimation(TimeSpan.FromSeconds(0.2), 1.0, 0.5);
            if (_Text_Part != null)
            {
                DoubleRenderAnimation Appear = new DoubleRenderAnimation();
                Appear.Initialize(_Text_Part, "Opacity");
                Appear.StartAnimation(TimeSpan.FromSeconds(0.2), 0.95, 0.0);
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // Requires the button that changed to be the one now pressed. Marking the event
            // handled stops it from bubbling further.
            if (CanClick && e.LeftButton == MouseButtonState.Pressed && e.ChangedButton == MouseButton.Left)
            {
                // The tile itself is the message argument, so subscribers can reach its File.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenStartAnimation, this));
                e.Handled = true; 
            }
            else if (CanClick && e.RightButton == MouseButtonState.Pressed && e.ChangedButton == MouseButton.Right)
            {
                // The menu is built on the first right click and reused after that. Its labels
                // come from the engine's platform strings.
                if (ContextMenu == null)
                {
                    ContextMenu = new ContextMenu();
                    MenuItem RemoveButton = new MenuItem();
                    RemoveButton.Header = Engine.Instance.GetPlatformString("str_Label_RemoveFromList");
                    RemoveButton.Height = 18;
                    RemoveButton.VerticalContentAlignment = VerticalAlignment.Center;
                    RemoveButton.Click += ItemRemove_Click;
                    ContextMenu.Items.Add(RemoveButton);

                    MenuItem RevealButton = new MenuItem();
                    RevealButton.Header = Engine.Instance.GetPlatformString("str_Label_RevealInFolder");
                    RevealButton.Height = 18;
                    RevealButton.VerticalContentAlignment = VerticalAlignment.Center;
                    RevealButton.Click += ItemReveal_Click; 
                    ContextMenu.Items.Add(RevealButton);
                }

                ContextMenu.IsOpen = true;
                e.Handled = true;
            }
        }

        void ItemReveal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Explorer's /select switch opens the containing folder with the file highlighted.
                // Any failure to launch is ignored.
                Process.Start("explorer.exe", string.Format("/select, \"{0}\"", File.FullPath));
            }
            catch
            {
            }
        }
        void ItemRemove_Click(object sender, RoutedEventArgs e)
        {
            // RemoveRecentFile's result travels as the message argument, so listeners receive it
            // with the refresh request.
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecentFilesList, Common.Wrapper.ConfigFileTools.RemoveRecentFile(File)));
        }

        static void HistoryChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a RecentFile value updates the display; setting File to null leaves the old
            // image and title in place.
            if (e.NewValue is RecentFile)
            {
                ((HistoryItem)sender).Source = ((RecentFile)e.NewValue).Image;
                ((HistoryItem)sender).Title = ((RecentFile)e.NewValue).Name;
            }
        }
    }
}
