using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Media.Imaging;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Medias
{
    /// <summary>
    /// One entry of a picture feed (the gallery, the news): its title, the page it links to and
    /// the address of its image. The image itself is loaded on demand with LoadPicture; setting
    /// it notifies the views that show it.
    /// </summary>
    public class Picture : IRSSItem, INotifyPropertyChanged
    {
        private BitmapImage _Image;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; set; }
        public string Link { get; set; }
        public string Thumbnail { get; set; }
        public BitmapImage Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                PropertyChangedEventHandler Handler = PropertyChanged;
                if (Handler != null)
                    Handler(this, new PropertyChangedEventArgs("Image"));
            }
        }

        /// <summary>
        /// Takes the entry's fields by their element names; an enclosure or a media thumbnail
        /// gives the image's address.
        /// </summary>
        public void AddProperty(string Name, string Data)
        {
            switch (Name)
            {
                case "title":
                    Title = Data;
                    break;
                case "link":
                    Link = Data;
                    break;
                case "enclosure":
                case "thumbnail":
                    Thumbnail = Data;
                    break;
            }
        }

        /// <summary>
        /// Loads the image at Url (a web or file address) and hands it, frozen so that any thread
        /// may use it, to Loaded. With Async the load runs on a pool thread and this call returns
        /// at once. Loaded is not called when the image can't be read.
        /// </summary>
        public static void LoadPicture(string Url, bool Async, Action<BitmapImage> Loaded)
        {
            if (Async)
            {
                ThreadPool.QueueUserWorkItem(State => LoadPicture(Url, false, Loaded));
                return;
            }

            BitmapImage Image;
            try
            {
                byte[] Bytes;
                using (WebClient Client = new WebClient())
                {
                    Bytes = Client.DownloadData(new Uri(Url));
                }
                Image = new BitmapImage();
                Image.BeginInit();
                Image.CacheOption = BitmapCacheOption.OnLoad;
                Image.StreamSource = new MemoryStream(Bytes);
                Image.EndInit();
                Image.Freeze();
            }
            catch (Exception E)
            {
                LogTools.Write(E.Message, LogTools.LogLevel.Warning);
                return;
            }
            Loaded(Image);
        }
    }
}
