using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// The entries of a feed that was read.
    /// </summary>
    public class RSSReaderCompletedEventArgs<T> : EventArgs
    {
        public ObservableCollection<T> Result { get; private set; }

        public RSSReaderCompletedEventArgs(ObservableCollection<T> Result)
        {
            this.Result = Result;
        }
    }

    /// <summary>
    /// Why a feed could not be read.
    /// </summary>
    public class RSSReaderErrorsEventArgs : EventArgs
    {
        public Exception Error { get; private set; }

        public RSSReaderErrorsEventArgs(Exception Error)
        {
            this.Error = Error;
        }
    }

    /// <summary>
    /// Reads an RSS feed into items of type T: each entry element gives a new T, and each of the
    /// entry's child elements is handed to it by name with its text (or, for an empty element
    /// such as an enclosure, its url attribute).
    /// </summary>
    public class RSSReader<T> where T : IRSSItem, new()
    {
        public event EventHandler<RSSReaderCompletedEventArgs<T>> ReadCompleted;
        public event EventHandler<RSSReaderErrorsEventArgs> ReadErrors;

        /// <summary>
        /// Reads the feed at Url (a web or file address) on a worker thread; ItemName names the
        /// entry elements ("item" when empty). ReadCompleted or ReadErrors follows, on the calling
        /// thread's synchronisation context when it has one.
        /// </summary>
        public void Read(string Url, string ItemName)
        {
            SynchronizationContext Context = SynchronizationContext.Current;
            string EntryName = string.IsNullOrEmpty(ItemName) ? "item" : ItemName;
            ThreadPool.QueueUserWorkItem(State =>
            {
                ObservableCollection<T> Result = null;
                Exception Error = null;
                try
                {
                    Result = Parse(Load(Url), EntryName);
                }
                catch (Exception E)
                {
                    Error = E;
                }

                SendOrPostCallback Report = Unused =>
                {
                    if (Error != null)
                    {
                        EventHandler<RSSReaderErrorsEventArgs> Handler = ReadErrors;
                        if (Handler != null)
                            Handler(this, new RSSReaderErrorsEventArgs(Error));
                    }
                    else
                    {
                        EventHandler<RSSReaderCompletedEventArgs<T>> Handler = ReadCompleted;
                        if (Handler != null)
                            Handler(this, new RSSReaderCompletedEventArgs<T>(Result));
                    }
                };
                if (Context != null)
                    Context.Post(Report, null);
                else
                    Report(null);
            });
        }

        private static XDocument Load(string Url)
        {
            WebRequest Request = WebRequest.Create(new Uri(Url));
            using (WebResponse Response = Request.GetResponse())
            using (Stream Feed = Response.GetResponseStream())
            {
                return XDocument.Load(Feed);
            }
        }

        private static ObservableCollection<T> Parse(XDocument Feed, string EntryName)
        {
            ObservableCollection<T> Result = new ObservableCollection<T>();
            foreach (XElement Entry in Feed.Descendants())
            {
                if (Entry.Name.LocalName != EntryName)
                    continue;
                T Item = new T();
                foreach (XElement Field in Entry.Elements())
                {
                    string Value = Field.Value;
                    XAttribute Address = Field.Attribute("url");
                    if (string.IsNullOrEmpty(Value) && Address != null)
                        Value = Address.Value;
                    Item.AddProperty(Field.Name.LocalName, Value);
                }
                Result.Add(Item);
            }
            return Result;
        }
    }
}
