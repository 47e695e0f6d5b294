/*
 * One postcard entry. The image is loaded from Path once, in the constructor. Later changes to
 * Path do not reload it, and none of the setters raise change notifications.
 */
using WindowsStyle;
using System.Windows.Media.Imaging;
using WindowsStyle.Tools;

namespace Common.ViewModel.Items
{
    public class PostCardItem : Notifier
    {
        private string _Name;
        private string _Path;
        private BitmapImage _Image;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        public BitmapImage Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public PostCardItem(string Name, string Path)
        {
            this.Name = Name;
            this.Path = Path;
            // The image is decoded here, at construction time, rather than on first display.
            Image = ImageTools.ConvertToBitmapImage(Path);
        }
    }
}
