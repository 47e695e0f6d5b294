/*
 * Runs the media converter's start against an older media folder built in a temporary root. It
 * checks where each file lands in the library, the progress and alert messages, the blocking-mode
 * switches and the favourite folders' status. The constructor points the user's config folder and
 * the current folder at the root, writes the older folder, and hooks the engine's alert, blocking
 * and progress events. A test writes its older media, then Convert calls Init and waits until
 * blocking mode is switched off. Dispose unhooks the events, uninits the media manager and
 * restores the environment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using WCTools;
using Xunit;

namespace MEDIA_ConverterWrapper.Tests
{
    /// <summary>
    /// The converter program's start as its AppManager does it: hook alerts, then Init, then
    /// blocking mode and progress; the older version's folder and the library are put in a
    /// temporary folder (the user's folders through XDG_CONFIG_HOME, the library, relative under
    /// Mono, through the current folder).
    /// </summary>
    public class ConversionTests : IDisposable
    {
        private readonly string Root = Path.Combine(Path.GetTempPath(), "ConversionTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can restore the variable and current folder the test process had.
        /// </summary>
        private readonly string SavedConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string SavedFolder = Environment.CurrentDirectory;
        private readonly string OlderFolder;

        private readonly List<bool> Blocking = new List<bool>();
        private readonly List<string> Progress = new List<string>();
        private readonly List<string> Alerts = new List<string>();
        private readonly ManualResetEvent Ended = new ManualResetEvent(false);

        public ConversionTests()
        {
            Directory.CreateDirectory(Root);
            // Both are set before GetConfigPreviousFolder and Init, which resolve their folders
            // from them.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.CurrentDirectory = Root;
            OlderFolder = Helpers.GetConfigPreviousFolder();
            Directory.CreateDirectory(OlderFolder);
            // A plain file at the top of the older folder; the first test sees only two progress
            // reports, so this file is not converted.
            File.WriteAllText(Path.Combine(OlderFolder, "settings.txt"), "not a media");

            WCEngine.Instance.UIPlatformUserAlert += OnAlert;
            WCEngine.Instance.UISetBlockingMode += OnBlocking;
            WCEngine.Instance.UIProgressMessage += OnProgress;
        }

        public void Dispose()
        {
            WCEngine.Instance.UIPlatformUserAlert -= OnAlert;
            WCEngine.Instance.UISetBlockingMode -= OnBlocking;
            WCEngine.Instance.UIProgressMessage -= OnProgress;
            if (WCEngine.Instance.MediaManagerWrapper != null)
                WCEngine.Instance.MediaManagerWrapper.Uninit();
            Environment.CurrentDirectory = SavedFolder;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", SavedConfigHome);
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Records each alert as its type, text and message, and answers OK so the conversion
        /// carries on with the other files.
        /// </summary>
        private WCEngine.WEAlertAnswer OnAlert(string StringID, WCEngine.WEAlertType AlertType, string Message)
        {
            // As the converter's alert window: the text of StringID, then the message.
            lock (Alerts) Alerts.Add(string.Format("{0} {1} {2}", AlertType, WCEngine.Instance.GetPlatformString(StringID), Message));
            return WCEngine.WEAlertAnswer.eAnswerOk;
        }

        private void OnBlocking(bool Enable)
        {
            // The lists are locked because the handlers may be called off the test thread, which
            // is blocked on Ended meanwhile.
            lock (Blocking) Blocking.Add(Enable);
            // Leaving blocking mode marks the end of the conversion and releases Convert.
            if (!Enable)
                Ended.Set();
        }

        private void OnProgress(WCEngine.WEMediaProgressType MessageType, double Percentage, string MediaV4Path)
        {
            lock (Progress) Progress.Add(string.Format("{0} {1} {2}", MessageType, Percentage, MediaV4Path));
        }

        private string OlderMedia(string Folder, string Name, string Content)
        {
            string FilePath = Path.Combine(Path.Combine(OlderFolder, Folder), Name);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, Content);
            return FilePath;
        }

        private string Library(string Category, string Name)
        {
            // The media path may be relative; GetFullPath resolves it against the current folder,
            // which the constructor set to the root.
            return Path.Combine(Path.Combine(Path.GetFullPath(WCEngine.Instance.GetMediaPath()), Category), Name);
        }

        private void Convert()
        {
            // Init starts the conversion only after the constructor has hooked the handlers, so no
            // event is missed.
            WCEngine.Instance.Init();
            Assert.True(Ended.WaitOne(TimeSpan.FromSeconds(20)), "the conversion never left blocking mode");
        }

        [Fact]
        public void AnOlderMediaFolderIsConvertedIntoTheLibraryByCategory()
        {
            string Shader = OlderMedia("Wall", "brick.xsh", "brick shader");
            string Object = OlderMedia(Path.Combine("Plants", "Trees"), "oak.aof", "oak object");

            Convert();

            Assert.Equal(new[] { true, false }, Blocking);
            // The two reports come object first at 50 percent, then the shader at 100 percent, one
            // step for each of the two files.
            Assert.Equal(new[] { "Convert 50 " + Object, "Convert 100 " + Shader }, Progress);
            Assert.Empty(Alerts);
            // Files go into numbered category folders named after their older folder, and change
            // extension (.xsh to .atls, .aof to .atlo); subfolders under a category are kept.
            Assert.Equal("brick shader", File.ReadAllText(Library("02_Wall", "brick.atls")));
            Assert.Equal("oak object", File.ReadAllText(Library("11_Plants", Path.Combine("Trees", "oak.atlo"))));
            // With every folder matching a category, no user media folder is made.
            Assert.False(Directory.Exists(Library("16_User", "")));
            List<WCFavoriteV4Item> Favorites = WCEngine.Instance.MediaManagerWrapper.GetFavoritesV4();
            // There is one favourite for each older folder that held media, and each is fully
            // converted.
            Assert.Equal(2, Favorites.Count);
            Assert.All(Favorites, Item => Assert.Equal(WCFavoriteV4Item.WEFolderV4Status.kTotallyConverted, Item.mFavoriteV4Status));
        }

        [Fact]
        public void AFileThatCannotBeReadRaisesAnAlertAndTheRestIsConverted()
        {
            string Readable = OlderMedia("Wall", "a.xsh", "readable");
            string Locked = OlderMedia("Wall", "b.jpg", "locked");
            string Other = OlderMedia("Holidays", "c.jpg", "user picture");

            // Opening the file with FileShare.None keeps it unreadable for the whole conversion.
            using (new FileStream(Locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Convert();
            }

            // The alert for the locked file is an error answered with OK and ends with the file's
            // path.
            Assert.Equal(new[] { "eTypeErrorOk A media file could not be read and was not converted. " + Locked }, Alerts);
            Assert.Equal(new[] { true, false }, Blocking);
            // All three files are reported, the unreadable one included.
            Assert.Equal(3, Progress.Count);
            Assert.Equal("readable", File.ReadAllText(Library("02_Wall", "a.atls")));
            Assert.False(File.Exists(Library("02_Wall", "b.jpg")));
            // A folder named after no category goes to the user's media.
            Assert.Equal("user picture", File.ReadAllText(Library("16_User", "c.jpg")));
            List<WCFavoriteV4Item> Favorites = WCEngine.Instance.MediaManagerWrapper.GetFavoritesV4();
            Assert.Equal(WCFavoriteV4Item.WEFolderV4Status.kTotallyConverted, Favorites.Find(Item => Item.mFavoriteV4.EndsWith("Holidays")).mFavoriteV4Status);
            // The folder that lost a file is only partly converted, while the other is fully
            // converted.
            Assert.Equal(WCFavoriteV4Item.WEFolderV4Status.kPartiallyConverted, Favorites.Find(Item => Item.mFavoriteV4.EndsWith("Wall")).mFavoriteV4Status);
        }
    }
}
