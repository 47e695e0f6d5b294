using System;
using System.Collections.ObjectModel;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Medias
{
    /// <summary>
    /// The news shown on the home page: the entries of the news feed, read again at each Refresh,
    /// each with its picture loaded in the background.
    /// </summary>
    public class VMNews : VMBase
    {
        private const string NewsUrl = "http://rssnews.render-app.example";

        private readonly RSSReader<Picture> _RSSReader;
        private ObservableCollection<Picture> _News;
        private bool _IsLoaded;

        public ObservableCollection<Picture> News
        {
            get { return _News; }
            set { _News = value; OnPropertyChanged("News"); }
        }

        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set { _IsLoaded = value; OnPropertyChanged("IsLoaded"); }
        }

        public VMNews()
        {
            _RSSReader = new RSSReader<Picture>();
            _RSSReader.ReadCompleted += new EventHandler<RSSReaderCompletedEventArgs<Picture>>(_RSSReader_Completed);
            _RSSReader.ReadErrors += new EventHandler<RSSReaderErrorsEventArgs>(_RSSReader_Errors);
        }

        /// <summary>
        /// Reads the news feed again; the list is replaced when the reading completes.
        /// </summary>
        public void Refresh()
        {
            _RSSReader.Read(NewsUrl, string.Empty);
        }

        private void _RSSReader_Errors(object sender, RSSReaderErrorsEventArgs e)
        {
            LogTools.Write(e.Error.Message, LogTools.LogLevel.Warning);
        }

        private void _RSSReader_Completed(object sender, RSSReaderCompletedEventArgs<Picture> e)
        {
            News = e.Result;
            foreach (Picture PItem in News)
                Picture.LoadPicture(PItem.Thumbnail, true, (x) => PItem.Image = x);
            IsLoaded = true;
        }
    }
}
