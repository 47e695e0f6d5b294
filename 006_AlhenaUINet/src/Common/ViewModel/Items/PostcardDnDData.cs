/*
 * Plain holder that pairs a postcard file path with a WPF Point. Both values are set by the
 * constructor and stay writable afterwards.
 */
using System.Windows;

namespace Common.ViewModel.Items
{
    public class PostcardDnDData
    {
        private Point _PostcardPoint;
        private string _PostcardPath;

        public string PostcardPath
        {
            get { return _PostcardPath; }
            set { _PostcardPath = value; }
        }

        public Point PostcardPoint
        {
            get { return _PostcardPoint; }
            set { _PostcardPoint = value; }
        }

        public PostcardDnDData(string PostcardPath, Point PostcardPoint)
        {
            this.PostcardPath = PostcardPath;
            this.PostcardPoint = PostcardPoint;
        }
    }
}
