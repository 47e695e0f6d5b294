/*
 * Checks RSSReader, which reads a feed from a URI and reports its result through events.
 * ReadCompleted delivers the parsed items and ReadErrors delivers the exception. Each test writes
 * a feed to a temporary file and turns the events into an awaitable task. The FeedItem test type
 * records every field the reader passes to AddProperty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using WindowsStyle.Tools;
using Xunit;

namespace WindowsStyle.Tests
{
    public class RSSReaderTests
    {
        /// <summary>
        /// A feed entry that keeps the fields it is given.
        /// </summary>
        public class FeedItem : IRSSItem
        {
            /// <summary>
            /// The fields are keyed by the name the reader passes to AddProperty.
            /// </summary>
            public Dictionary<string, string> Fields = new Dictionary<string, string>();

            public void AddProperty(string Name, string Data)
            {
                // An indexer assignment is used, so if the same name comes twice, the later value
                // replaces the earlier one.
                Fields[Name] = Data;
            }
        }

        private static string WriteFeed(string Content)
        {
            // A random file name keeps concurrent tests from writing to the same feed file.
            string Feed = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(Feed, Content);
            return Feed;
        }

        [Fact]
        public async Task AFeedFileIsReadIntoItems()
        {
            string Feed = WriteFeed(
                "<rss version=\"2.0\"><channel><title>Gallery</title>" +
                "<item><title>Terrace</title><link>http://gallery.example/1</link>" +
                "<enclosure url=\"http://gallery.example/1.jpg\" type=\"image/jpeg\" /></item>" +
                "<item><title>Loft</title><link>http://gallery.example/2</link></item>" +
                "</channel></rss>");
            // The TaskCompletionSource turns the event-based read into a task that can be awaited,
            // and it completes on whichever event fires first.
            TaskCompletionSource<ObservableCollection<FeedItem>> Done = new TaskCompletionSource<ObservableCollection<FeedItem>>();
            RSSReader<FeedItem> Reader = new RSSReader<FeedItem>();
            Reader.ReadCompleted += (sender, e) => Done.TrySetResult(e.Result);
            Reader.ReadErrors += (sender, e) => Done.TrySetException(e.Error);

            Reader.Read(new Uri(Feed).AbsoluteUri, string.Empty);
            ObservableCollection<FeedItem> Items = await Done.Task;

            // The channel's own title is not an item, so the two item elements give exactly two
            // entries.
            Assert.Equal(2, Items.Count);
            Assert.Equal("Terrace", Items[0].Fields["title"]);
            // The enclosure is recorded as the value of its url attribute, not as its element
            // text.
            Assert.Equal("http://gallery.example/1.jpg", Items[0].Fields["enclosure"]);
            Assert.Equal("http://gallery.example/2", Items[1].Fields["link"]);
            File.Delete(Feed);
        }

        [Fact]
        public async Task AMalformedFeedIsReportedAsAnError()
        {
            // The item element is never closed, so the document is not well-formed XML.
            string Feed = WriteFeed("<rss><channel><item><title>Terrace</title></channel></rss>");
            TaskCompletionSource<Exception> Done = new TaskCompletionSource<Exception>();
            RSSReader<FeedItem> Reader = new RSSReader<FeedItem>();
            // If the read completes instead of failing, the result is null and the IsType
            // assertion fails rather than the test waiting forever.
            Reader.ReadCompleted += (sender, e) => Done.TrySetResult(null);
            // The error is set as the result, not as an exception, so that its type can be
            // asserted.
            Reader.ReadErrors += (sender, e) => Done.TrySetResult(e.Error);

            Reader.Read(new Uri(Feed).AbsoluteUri, string.Empty);

            Assert.IsType<XmlException>(await Done.Task);
            File.Delete(Feed);
        }
    }
}
