using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Shows an image, scaled to fit, under any elements added on top of it (AddChildren). Its
    /// transparent background takes the mouse and drops over the whole area.
    /// </summary>
    public class ImageViewer : Grid
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(ImageSource), typeof(ImageViewer),
            new FrameworkPropertyMetadata(null, OnSourceChanged));

        private readonly Image _Image;

        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public ImageViewer()
        {
            Background = Brushes.Transparent;
            _Image = new Image();
            _Image.Stretch = Stretch.Uniform;
            Children.Add(_Image);
        }

        /// <summary>
        /// Adds an element drawn over the image.
        /// </summary>
        public void AddChildren(UIElement Element)
        {
            Children.Add(Element);
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ImageViewer)d)._Image.Source = (ImageSource)e.NewValue;
        }
    }
}
