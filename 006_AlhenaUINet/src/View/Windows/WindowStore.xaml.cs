/*
 * Shows a remote media store in an embedded web browser and turns some of its navigations into
 * background downloads, external browser launches or a switch to another window. Each intercepted
 * download link creates a DownloadFile. It runs on a BackgroundWorker, downloads a zip into a
 * fresh temp folder through a cookie-carrying WebClient, checks the zip's MD5 against the server,
 * retries on mismatch, then unzips it and moves the media into catalog folders. Progress goes from
 * the WebClient through DownloadFile.Progress to the window's handler, which calls a page script
 * on the browser's dispatcher. When that call fails, progress is posted to the server instead.
 * Final results are reported to the server through URLs rewritten from the download URL.
 */
namespace AlhenaUINet.View.Windows
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using Engine = AlhenaUINet.Wrapper.AppManager;
    using ComponentModel = System.ComponentModel;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using System.Collections.Generic;

    public partial class WindowStore : CustomWindow
    {
        #region Variables

        /// <summary>
        /// Created in InitShortcut when the window loads; ResetShortcut calls UnListen on it, so
        /// ResetShortcut must not run before Loaded.
        /// </summary>
        private ShortcutMgr ShortcutMgr;
        /// <summary>
        /// Always ends with a slash, so the GET request built in WindowStore_Loaded can append
        /// "from/..." directly.
        /// </summary>
        private Uri _BaseAdress;

        /// <summary>
        /// Set by the move and resize handlers and never cleared in this class; other code reads
        /// it.
        /// </summary>
        public bool HasChanged
        {
            get { return _HasChanged; }
            set { _HasChanged = value; }
        }
        private bool _HasChanged;
        #endregion

        #region Public

        public WindowStore()
        {
            string url = Engine.Instance.PreferencesManager.GetBaseURL();
            if (String.IsNullOrEmpty(url))
            {
                url = "https://media-store.example/store/index/medias";
            }
            if (!url.EndsWith("/") && !url.EndsWith("\\")) { url += "/"; }
            _BaseAdress = new Uri(url);            

            InitializeComponent();

            this.Loaded += WindowStore_Loaded;
            this.SizeChanged += WindowStore_SizeChanged;
            this.LocationChanged += WindowStore_LocationChanged;
        }

        /// <summary>
        /// The close is cancelled and the window is only hidden, so the same instance and its
        /// running downloads stay alive; StartDownload shows it again.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            AlhenaUINet.Wrapper.AppManager.Instance.CloseWindow(AlhenaUINet.Wrapper.AppManager.WEWindowType.Store);
            e.Cancel = true;
            this.Hide();
        }

        #endregion

        #region DownloadCompleted

        /// <summary>
        /// Raised once per DownloadFile when its worker finishes, whatever the outcome, with the
        /// finished DownloadFile as payload.
        /// </summary>
        public event EventHandler<DownloadFileEventArgs> DownloadCompleted;
              

        /// <summary>
        /// DownloadFile raises this with null event args, so only the sender is used here.
        /// </summary>
        private void NewFile_DownloadCompleted(Object sender, ComponentModel.AsyncCompletedEventArgs e)
        {
            DownloadFile DFile = sender as DownloadFile;
            if (DownloadCompleted != null)
            {
                DownloadCompleted(this, new DownloadFileEventArgs(DFile));
            }
        }

        #endregion

        #region DownloadProgressChanged

        /// <summary>
        /// The script result goes back through e.State; DownloadFile.Progress reads a false State
        /// as the signal to report progress to the server itself.
        /// </summary>
        private void NewFile_DownloadProgressChanged(object sender, DownloadFileProgressEventArgs e)
        {
            DownloadFile DFile = sender as DownloadFile;
            e.State = SendProgress(DFile.UUID, e.Progress, "");
        }

        /// <summary>
        /// Called from download threads, so Invoke runs the script synchronously on the browser's
        /// dispatcher and blocks the caller until it ends. It returns false when InvokeScript
        /// throws, for example when the page lacks the function, and true otherwise.
        /// </summary>
        private Boolean SendProgress(String UUID, Int32 Value, String ErrorMessage)
        {
            return (Boolean)this.WBrowser.Dispatcher.Invoke(
            new Func<Boolean>(() =>
            {
                try
                {
                    // A configured script function name takes the place of the built-in default
                    // name.
                    String js_method = Engine.Instance.PreferencesManager.GetJSMethod();
                    if (!String.IsNullOrEmpty(js_method))
                    {
                        this.WBrowser.InvokeScript(js_method, new object[] { UUID, Value.ToString(), ErrorMessage });
                    }
                    else
                    {
                        this.WBrowser.InvokeScript("MooStoreInstanceProgress", new object[] { UUID, Value.ToString(), ErrorMessage });
                    }
                    return true;
                }
                catch { }
                return false;                
            }));
        }

        #endregion

        #region Window Event

        private void WindowStore_LocationChanged(Object sender, EventArgs e)
        {
            HasChanged = true;
        }

       
        private void WindowStore_SizeChanged(Object sender, SizeChangedEventArgs e)
        {
            HasChanged = true;
        }

        /// <summary>
        /// Shortcuts and the Navigating hook are attached before the first navigation, so links in
        /// the first page are already intercepted.
        /// </summary>
        private void WindowStore_Loaded(Object sender, RoutedEventArgs e)
        {
            InitShortcut();

            this.WBrowser.Navigating += this.WBrowser_Navigating;

            Boolean RequestPost = Engine.Instance.PreferencesManager.GetPostSendData();
            // The identity is encoded with the system default code page and then Base64; that text
            // is UTF-8 encoded again for the POST body.
            String RequestData = string.Format("data={0}", Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(Engine.Instance.Identity.GetShortIdentity())));
            
            if (RequestPost)
            {
                Byte[] PostArray = System.Text.Encoding.UTF8.GetBytes(RequestData);
                this.WBrowser.Navigate(this._BaseAdress, "", PostArray, "Content-Type: application/x-www-form-urlencoded");
            }
            else
            {
                // Example: an application name "My App" becomes "my_app", giving
                // "<base>/from/my_app/version/<version number>".
                String FullRequestData = string.Format("{0}from/{1}/version/{2}", 
                    _BaseAdress, 
                    Engine.Instance.GetArtlantisName().Replace(" ", "_").ToLower(), 
                    Renderer.Engine.Instance.GetVersionNumber());
                this.WBrowser.Navigate(FullRequestData);
            }
            
            Boolean UseJSError = Engine.Instance.PreferencesManager.GetUseJSError();
            // Script error dialogs are suppressed unless the JS error preference is on.
            HideScriptErrors(this.WBrowser, !UseJSError);
        }

        /// <summary>
        /// Uses reflection to reach the WebBrowser's private COM browser and set its Silent
        /// property. If the field does not exist it does nothing. If the COM object is not created
        /// yet, it retries from the control's Loaded event.
        /// </summary>
        public void HideScriptErrors(WebBrowser wb, bool hide)
        {
            FieldInfo fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiComWebBrowser == null) return;
            object objComWebBrowser = fiComWebBrowser.GetValue(wb);
            if (objComWebBrowser == null)
            {
                wb.Loaded += (o, s) => HideScriptErrors(wb, hide); //In case we are to early
                return;
            }
            objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { hide });
        }

        #endregion

        #region WBrowser

        private void WBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            Boolean UseIFrame = Engine.Instance.PreferencesManager.GetUseIFrame();
            Boolean UseProtocol = Engine.Instance.PreferencesManager.GetUseProtocol();
            
            
            if (UseProtocol)
            {
                //IE9
                if (e.Uri.OriginalString.StartsWith("res://ieframe.dll/") && (e.Uri.OriginalString.Contains("artlantis://")))
                {
                    if (UseIFrame) { StartDownload(e.Uri.OriginalString); }
                    e.Cancel = true;
                }
                else if (e.Uri.OriginalString.StartsWith("artlantis://"))
                {
                    if (!UseIFrame) { StartDownload(e.Uri.OriginalString); }
                    e.Cancel = true;
                }
            }
            else
            {
                //IE9
                if (e.Uri.OriginalString.StartsWith("res://ieframe.dll/") && (e.Uri.OriginalString.Contains("download")))
                {
                    if (UseIFrame) { StartDownload(e.Uri.OriginalString.Substring(Math.Max(0, e.Uri.OriginalString.IndexOf("http")))); }
                    e.Cancel = true;
                }
                else if (e.Uri.OriginalString.Contains("download"))
                {
                    if (!UseIFrame) { StartDownload(e.Uri.OriginalString); }
                    e.Cancel = true;
                }
            }

            //Utilisation d'un lien externe
            if (e.Uri.OriginalString.StartsWith("external://"))
            {
                // The navigation is cancelled only if Process.Start succeeds; if it throws, the
                // browser carries on with the original URL.
                try
                {
                    Process.Start(e.Uri.OriginalString.Replace("external://", "http://"));
                    e.Cancel = true;
                }
                catch { }
            }
            if (e.Uri.OriginalString.StartsWith("externals://"))
            {
                try
                {
                    Process.Start(e.Uri.OriginalString.Replace("externals://", "https://"));
                    e.Cancel = true;
                }
                catch { }
            }
            else if(e.Uri.OriginalString.StartsWith("artcmd://"))
            {
                // Close goes through OnClosing, which hides this window instead of destroying it.
                Engine.Instance.OpenWindow(Wrapper.AppManager.WEWindowType.Switch);
                Close();
                e.Cancel = true;
            }
        }

        #endregion

        #region StartDownload

        /// <summary>
        /// Creates a new DownloadFile for each link, so concurrent downloads each have their own
        /// worker, client and temp folder.
        /// </summary>
        private void StartDownload(string OriginalSource)
        {
            DownloadFile NewFile = new DownloadFile();
            NewFile.DownloadCompleted += NewFile_DownloadCompleted;
            NewFile.DownloadProgressChanged += NewFile_DownloadProgressChanged;

            // With the custom scheme, any prefix before it, such as the error-page wrapper, is
            // dropped and the scheme becomes https.
            int pos = OriginalSource.IndexOf("artlantis://");
            if (pos >= 0)
            {
                string findlink = OriginalSource.Substring(pos);
                NewFile.Start(findlink.Replace("artlantis://", "https://"));
            }
            else
            {
                 NewFile.Start(OriginalSource);
            }

            // Showing the window keeps the store page, and its progress script, visible while
            // downloading.
            if (!IsVisible)
            {
                Show();
            }
        }

        #endregion

        #region Keyboard Shortcut
        /// <summary>
        /// Registers only General-group shortcuts whose primary and secondary bindings both count
        /// as default. A binding counts as default when it is disabled, missing, empty, has any
        /// modifier, or has a key code from 90 to 113. A single plain key outside that range on
        /// either binding excludes the shortcut. Key-up events go to the shared shortcuts manager.
        /// </summary>
        private void InitShortcut() 
        {
            ShortcutMgr = new ShortcutMgr(this, Engine.Instance.ShortcutsManager);
            ShortcutMgr.KeyUp += new EventHandler<ShortcutMgrEventArgs>(Engine.Instance.ShortcutsManager.SendShortcutUp);
            foreach (Wrapper.ArtlantisShortcut ashortcut in Wrapper.ArtlantisShortcutMgr.ArtlantisShortcut)
            {
                if (ashortcut.Group == Wrapper.ArtlantisShortcutType.General)
                {
                    bool bPrimaryDefault = false;
                    if (ashortcut.PrimaryEnabled == false ||
                        ashortcut.Primary == null || (ashortcut.Primary.Key == 0 && ashortcut.Primary.Modifiers == 0) ||
                        (ashortcut.PrimaryEnabled && ashortcut.Primary != null && ashortcut.Primary.Modifiers != 0) ||
                        ((int)ashortcut.Primary.Key >= 90 && (int)ashortcut.Primary.Key <= 113))
                    {
                        bPrimaryDefault = true;
                    }
                    bool bSecondaryDefault = false;
                    if (ashortcut.SecondaryEnabled == false ||
                        ashortcut.Secondary == null || (ashortcut.Secondary.Key == 0 && ashortcut.Secondary.Modifiers == 0) ||
                        (ashortcut.SecondaryEnabled && ashortcut.Secondary != null && ashortcut.Secondary.Modifiers != 0) ||
                        ((int)ashortcut.Secondary.Key >= 90 && (int)ashortcut.Secondary.Key <= 113))
                    {
                        bSecondaryDefault = true;
                    }

                    if (bPrimaryDefault && bSecondaryDefault)
                    {
                        this.ShortcutMgr.AddShortcut(ashortcut);
                    }
                }
            }
            ShortcutMgr.Listen();
        }

        public void ResetShortcut()
        {
            // Stops the current manager from listening before a new one is built from the current
            // shortcut settings.
            ShortcutMgr.UnListen();
            InitShortcut();
        }

        #endregion
    }

    /// <summary>
    /// Turns every request into a zero-length POST without keep-alive. It carries the session
    /// cookie, the preferred language and a user agent extended with the application name and
    /// renderer version.
    /// </summary>
    public class WebClientWithCookies : WebClient
    {
        String _Cookie;

        public WebClientWithCookies(String Cookie)
        {
            _Cookie = Cookie;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            HttpWebRequest request = base.GetWebRequest(address) as HttpWebRequest;
            if (request != null)
            {
                request.KeepAlive = false;
                request.Method = "POST";
                request.Headers.Add("Cookie", _Cookie);
                // Uses the single-string Add form, so the header text must be "Name: value".
                request.Headers.Add(String.Format("Accept-Language: {0}", AlhenaUINet.Wrapper.AppManager.Instance.PreferencesManager.GetLang()));
                request.UserAgent += String.Format(" {0} {1}",
                    AlhenaUINet.Wrapper.AppManager.Instance.GetArtlantisName(),
                    Renderer.Engine.Instance.GetVersionNumber());
                request.ContentLength = 0;
            }

            return request;
        }
    }

    /// <summary>
    /// One instance handles one download. Start sets the URL and cookie and runs the worker. DoWork
    /// starts the async download and blocks until the completion handler signals the final outcome.
    /// RunWorkerCompleted then raises DownloadCompleted.
    /// </summary>
    public class DownloadFile
    {
        // Instantiate BackgroundWorker
        private ComponentModel.BackgroundWorker BWorker = new ComponentModel.BackgroundWorker();

        #region Variables
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }
        private String _TmpZipFile;
        /// <summary>
        /// Static, so it is shared by every DownloadFile. It serializes Progress across WebClient
        /// callbacks and completion handlers from all downloads.
        /// </summary>
        private static System.Threading.Semaphore _Pool = new System.Threading.Semaphore(1, 1);
        private Uri _DownloadUrl;
        private String _TmpPath;
        /// <summary>
        /// Counts MD5 retries; with the "&lt; 2" test a file is downloaded at most three times.
        /// </summary>
        private int _TryCount;
        /// <summary>
        /// Last reported progress in tens of percent; LaunchDownload resets it for each attempt.
        /// </summary>
        private int _CurrentProgress;
        private String _UUID;
        private String _Cookie;
        /// <summary>
        /// Stays unset across retries so the worker thread keeps waiting until a final outcome.
        /// </summary>
        private System.Threading.ManualResetEvent _DownloadDone = new System.Threading.ManualResetEvent(false);
        #endregion

        #region Public

        /// <summary>
        /// A second call would add the handlers again, and RunWorkerAsync throws while the worker
        /// is still busy.
        /// </summary>
        public void Start(String DownloadUri)
        {            
            _DownloadUrl = new Uri(DownloadUri);

            String ArtCookie = Engine.Instance.PreferencesManager.GetCookie();
            if (ArtCookie == null || ArtCookie.Equals(""))
            {
                _DownloadUrl = new Uri(_DownloadUrl.AbsoluteUri + String.Format("/uid/{0}", Engine.Instance.Identity.GetGroupIdentifier()));
            }
            else
            {
                _Cookie = String.Format("PHPSESSID={0}", ArtCookie);
            }

            //Demarrage du telechargment
            BWorker.WorkerReportsProgress = false;
            BWorker.WorkerSupportsCancellation = false;
            BWorker.DoWork += new ComponentModel.DoWorkEventHandler(this.BWorker_DoWork);
            BWorker.RunWorkerCompleted += new ComponentModel.RunWorkerCompletedEventHandler(this.BWorker_RunWorkerCompleted);

            BWorker.RunWorkerAsync();
        }

        #endregion

        #region DownloadProgressChange

        public event EventHandler<DownloadFileProgressEventArgs> DownloadProgressChanged;

        private void ProgressChanged(Object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            Progress(e.ProgressPercentage);
        }

        #endregion

        #region DownloadCompleted

        WebClientWithCookies CurrentWebClient;
        public event ComponentModel.AsyncCompletedEventHandler DownloadCompleted;

        /// <summary>
        /// The numeric value is sent to the server by SendResult; Sucess maps to status "down" and
        /// every other value to "error".
        /// </summary>
        public enum DFileErrorType
        {
            Sucess = 1,
            DownloadError = 2,
            MD5Incorrect = 3,
            ExtractError = 4,
            MaioInvalid = 5,
            IPTCError = 6,
            MaioLoad = 7,
            Undefined = 8,
        };

        /// <summary>
        /// Checks in order: a transport error reports DownloadError. A non-empty "Status" response
        /// header means the saved file holds the server's error text, which is shown without
        /// sending a result. A matching MD5 leads to unzipping, and UnzipFile reports its own
        /// failures. A mismatch retries, then gives up.
        /// </summary>
        private void webClient_DownloadCompleted(Object sender, ComponentModel.AsyncCompletedEventArgs e)
        {
            String status = String.Empty;
            Boolean Retry = false;
            if (CurrentWebClient.ResponseHeaders != null) { status = CurrentWebClient.ResponseHeaders["Status"]; }

            if (e.Error != null)
            {
                SendResult(DownloadFile.DFileErrorType.DownloadError);
                AlhenaUINet.Wrapper.AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_AlertErrorDownload"), "");
            }
            else if (!String.IsNullOrEmpty(status))
            {
                String error = String.Format("{0} : {1}", status, File.ReadAllText(this._TmpZipFile));
                AlhenaUINet.Wrapper.AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_AlertErrorDownload"), error);
            }
            else if (CheckMD5())
            {
                if (UnzipFile())
                {
                    SendResult(DownloadFile.DFileErrorType.Sucess);
                }
            }
            else
            {
                // Example: the first mismatch tests 0<2 and retries, the second tests 1<2 and
                // retries, the third tests 2<2 and reports MD5Incorrect.
                if (_TryCount++ < 2)
                {
                    Retry = true;
                    LaunchDownload();
                }
                else
                {
                    SendResult(DownloadFile.DFileErrorType.MD5Incorrect);
                    AlhenaUINet.Wrapper.AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_AlertErrorDownload"), "");
                }
            }

            // Progress(100) runs on every path, including retries, before the worker is released.
            Progress(100);
            if (!Retry) { _DownloadDone.Set(); }
            // Fin du webClient_DownloadCompleted
        }

        private void BWorker_RunWorkerCompleted(object sender, ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (DownloadCompleted != null)
            {
                DownloadCompleted(this, null);
            }
        }

        /// <summary>
        /// Blocking here keeps the worker busy until webClient_DownloadCompleted sets the event, so
        /// DownloadCompleted is raised only after the final outcome.
        /// </summary>
        private void BWorker_DoWork(object sender, ComponentModel.DoWorkEventArgs e)
        {
            // On lance la réception du fichier
            LaunchDownload();
            _DownloadDone.WaitOne();
        }
        #endregion

        /// <summary>
        /// Every attempt gets a new client and a new random temp folder, so a retry never writes
        /// into the previous attempt's zip.
        /// </summary>
        private void LaunchDownload()
        {
            _CurrentProgress = 0;

            CurrentWebClient = new WebClientWithCookies(_Cookie);
            CurrentWebClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(webClient_DownloadCompleted);
            CurrentWebClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(ProgressChanged);

            CreateNewTmpDirectory();

            CurrentWebClient.DownloadFileAsync(_DownloadUrl, _TmpZipFile);
        }

        #region useful function

        /// <summary>
        /// GetRandomFileName gives an 8.3 name, and removing the last four characters strips its
        /// extension. Example: "k3jd9x2a.q1w" gives folder "k3jd9x2a", and a second random name
        /// gives "&lt;name&gt;.zip". If the folder already exists it returns false and leaves
        /// _TmpPath and _TmpZipFile as they were.
        /// </summary>
        private bool CreateNewTmpDirectory()
        {
            String NewTmpPath = Path.Combine(WCTools.TmpFolder.GetFolderPath(), Path.GetRandomFileName());
            NewTmpPath = NewTmpPath.Remove(NewTmpPath.Length - 4);

            if (!Directory.Exists(NewTmpPath))
            {
                Directory.CreateDirectory(NewTmpPath);
                this._TmpPath = NewTmpPath;
                string ZipFile = Path.GetRandomFileName();
                ZipFile = ZipFile.Remove(ZipFile.Length - 4) + ".zip";

                _TmpZipFile = Path.Combine(_TmpPath, ZipFile);

                return true;
            }
            return false;
        }

        private void SendResult(DownloadFile.DFileErrorType ErrorType)
        {
            String StatutBase = _DownloadUrl.AbsoluteUri.Replace("download", "downloaded");
            if (!StatutBase.EndsWith("/")) { StatutBase += "/"; }
            String ErrorCode = String.Format("{0}statut/{1}/code/{2}",
                    StatutBase,
                    ErrorType == DownloadFile.DFileErrorType.Sucess ? "down" : "error",
                    (int)ErrorType);

            Uri UrlStatut = new Uri(ErrorCode);
            
            try
            {
                // Replaces CurrentWebClient, so the download client's response headers are no
                // longer reachable through this field.
                CurrentWebClient = new WebClientWithCookies(_Cookie);
                CurrentWebClient.DownloadData(UrlStatut);
            }
            catch { }
        }

        /// <summary>
        /// Server-side progress fallback, used when the page script fails. Example:
        /// ".../download/5" with 40 becomes ".../progress/value/40/5". The request is async and
        /// errors are ignored.
        /// </summary>
        private void SendProgress(int Progress)
        {
            try
            {
                Uri UrlStatut = new Uri(_DownloadUrl.AbsoluteUri.Replace("download", String.Format("progress/value/{0}", Progress)));
                CurrentWebClient = new WebClientWithCookies(_Cookie);
                CurrentWebClient.DownloadDataAsync(UrlStatut);
            }
            catch { }
        }

        /// <summary>
        /// Reports at most once per ten-percent step: Percentage/10 must exceed the last step.
        /// Example: with the last step at 2, 37 gives step 3 and is reported, and 39 also gives 3
        /// and is skipped. With no subscriber, State stays false, so the server fallback runs.
        /// </summary>
        private void Progress(int Percentage)
        {
            //Ajout du semaphore
            _Pool.WaitOne();

            int NewProgress = Percentage / 10;
            if (NewProgress > _CurrentProgress)
            {
                DownloadFileProgressEventArgs ProgressEvenement = new DownloadFileProgressEventArgs(Percentage);
                if (this.DownloadProgressChanged != null)
                {
                    this.DownloadProgressChanged(this, ProgressEvenement);
                }

                if (!ProgressEvenement.State) { SendProgress(Percentage); }
                _CurrentProgress = NewProgress;
            }
            
            _Pool.Release();
        }

        /// <summary>
        /// Fetches the expected hash from the URL with "download" replaced by "MD5". It compares it
        /// with the local zip's hash as lowercase hex without separators, e.g. bytes 9E-10 become
        /// "9e10". The match is exact, so any extra whitespace in the server text counts as a
        /// mismatch.
        /// </summary>
        private bool CheckMD5()
        {
            try
            {
                Uri CheckMd5 = new Uri(_DownloadUrl.AbsoluteUri.Replace("download", "MD5"));
                CurrentWebClient = new WebClientWithCookies(_Cookie);

                String Md5Distant = CurrentWebClient.DownloadString(CheckMd5);

                FileStream file = new FileStream(_TmpZipFile, FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                String Md5Local = BitConverter.ToString(retVal).Replace("-", "").ToLower();
                return Md5Local.Equals(Md5Distant);
            }
            catch (System.Net.WebException exWeb)
            {
                // Exceptions show an alert and return false, which the caller treats as a mismatch
                // and retries.
                AlhenaUINet.Wrapper.AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_AlertErrorDownload"), exWeb.Message);
            }
            catch
            {
                AlhenaUINet.Wrapper.AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_AlertErrorDownload"), "unknown exception caught");
            }

            return false;
        }

        /// <summary>
        /// Extracts each entry under the temp folder, then files every top-level media image with
        /// its companion file into the catalog. The first failure reports its error code and stops,
        /// leaving files already moved in place.
        /// </summary>
        private bool UnzipFile()
        {
            try
            {
                using (System.IO.Compression.ZipStorer zip = System.IO.Compression.ZipStorer.Open(this._TmpZipFile, FileAccess.Read))
                {
                    // Read the central directory collection
                    List<System.IO.Compression.ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                    String BaseExtractPath = Path.GetFullPath(_TmpPath);
                    // The trailing separator stops a sibling folder that shares the prefix (e.g.
                    // "abc2" next to "abc") from passing the check below.
                    if (!BaseExtractPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        BaseExtractPath += Path.DirectorySeparatorChar;
                    }
                    foreach (System.IO.Compression.ZipStorer.ZipFileEntry entry in dir)
                    {                        
                        String FullFilePath = Path.GetFullPath(Path.Combine(_TmpPath, entry.FilenameInZip));
                        // Entries whose resolved path leaves the temp folder, such as "../x", are
                        // skipped instead of extracted.
                        if (!FullFilePath.StartsWith(BaseExtractPath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        zip.ExtractFile(entry, FullFilePath);
                    }
                }

                // classement des fichiers Download vers Collections ou Media
                String[] AllMaio = Directory.GetFiles(_TmpPath, String.Format("*{0}", AlhenaUINet.Wrapper.PluginManager.ArtlantisExtensionImageMAIO));
                foreach (string Maio in AllMaio)
                {
                    // The target catalog folder is derived from the image file; if none is found,
                    // IPTCError is reported.
                    String PathSave = Common.ViewModel.Items.CatalogFolder.GetRealFolderPath(Maio);
                    if (String.IsNullOrEmpty(PathSave))
                    {
                        SendResult(DownloadFile.DFileErrorType.IPTCError);
                        return false;
                    }

                    // The companion is looked for under the object, then shader, then picture
                    // extension, and the first file that exists is used. If none exists,
                    // MaioInvalid is reported.
                    String Object = Maio.Replace(AlhenaUINet.Wrapper.PluginManager.ArtlantisExtensionImageMAIO, AlhenaUINet.Wrapper.PluginManager.ArtlantisExtension5Object);
                    if (!File.Exists(Object))
                    {
                        Object = Object.Replace(AlhenaUINet.Wrapper.PluginManager.ArtlantisExtension5Object, AlhenaUINet.Wrapper.PluginManager.ArtlantisExtension5Shader);
                        if (!File.Exists(Object))
                        {
                            Object = Object.Replace(AlhenaUINet.Wrapper.PluginManager.ArtlantisExtension5Shader, AlhenaUINet.Wrapper.PluginManager.ArtlantisExtension5Picture);
                        }
                    }

                    if (File.Exists(Object))
                    {
                        //Si maio pas valide
                        if (!Renderer.Engine.Instance.WDocument.IsMaio(Maio))
                        {
                            SendResult(DownloadFile.DFileErrorType.MaioLoad);
                            return false;
                        }

                        //Si le fichier existe, on l'ecrase par dessus
                        String ExistFilePath = Renderer.Engine.Instance.WDocument.GetExistingMediaFilePath(Maio);
                        String MediaSave = "";

                        // New media go to a "Store" subfolder of the catalog folder, files already
                        // there are not overwritten, and the engine registers the media as
                        // downloaded.
                        if (ExistFilePath.Length == 0)
                        {
                            PathSave = Path.Combine(PathSave, "Store");
                            if (!Directory.Exists(PathSave))
                                    Directory.CreateDirectory(PathSave);

                            MediaSave = Path.Combine(PathSave, Path.GetFileName(Maio));

                            //Si le media existe deja, on l'ecrase pas
                            if (!File.Exists(MediaSave)) 
                            {
                                FileMove(Maio, MediaSave);
                            }

                            String ObjectSave = Path.Combine(PathSave, Path.GetFileName(Object));
                            if (!File.Exists(ObjectSave))
                            {
                                FileMove(Object, ObjectSave);
                            }
                            Renderer.Engine.Instance.AddDownloadedMedia(MediaSave);
                        }
                        else
                        {
                            // Known media are replaced in place; the companion takes the existing
                            // media path with the companion's own extension.
                            MediaSave = ExistFilePath;

                            if (File.Exists(MediaSave)) { File.Delete(MediaSave); }
                            FileMove(Maio, MediaSave);
                            
                            // Targets are deleted first because File.Move throws when the
                            // destination already exists.
                            String ObjectSave = Path.ChangeExtension(MediaSave, Path.GetExtension(Object));
                            if (File.Exists(ObjectSave)) { File.Delete(ObjectSave); }
                            FileMove(Object, ObjectSave);
                        }

                        if (MediaSave.Length > 0)
                        {
                            // Adds the saved media to the recent items and publishes a message so
                            // the recent list refreshes.
                            AlhenaUINet.Wrapper.AppManager.Instance.AddRecentCatalogItems(MediaSave);
                            WindowsStyle.EventCommunication.Messager<AlhenaUINet.Wrapper.EActionType>.Publish(
                                new MessagerArg<Wrapper.EActionType>(Wrapper.EActionType.RefreshRecent));
                        }
                    }
                    else
                    {
                        SendResult(DownloadFile.DFileErrorType.MaioInvalid);
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, including a failed move or ACL change, is reported as
                // ExtractError.
                SendResult(DownloadFile.DFileErrorType.ExtractError);
            }

            return false;
        }

        /// <summary>
        /// Moves the file and then adds an allow rule giving the World SID full control of the
        /// moved file.
        /// </summary>
        private void FileMove(String sourceFileName, String destFileName)
        {
            File.Move(sourceFileName, destFileName);

            System.Security.AccessControl.FileSecurity fs = File.GetAccessControl(destFileName);
            System.Security.Principal.SecurityIdentifier sid =
                new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);

            fs.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                sid, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));

            File.SetAccessControl(destFileName, fs);
        }

        #endregion
    }

    #region Class DownloadFileProgressEventArgs

    /// <summary>
    /// State is false by default; the window's handler sets it to true when the page script
    /// received the progress.
    /// </summary>
    public class DownloadFileProgressEventArgs : EventArgs
    {
        public int Progress { get; set; }
        public Boolean State { get; set; }
        public DownloadFileProgressEventArgs(int Progress)
        {
            this.Progress = Progress;
        }
    }

    #endregion

    #region Class DownloadFileEventArgs

    /// <summary>
    /// Carries the finished DownloadFile to DownloadCompleted subscribers of the window.
    /// </summary>
    public class DownloadFileEventArgs : EventArgs
    {
        public DownloadFile DFile
        {
            get { return _DFile; }
            set { _DFile = value; }
        }

        private DownloadFile _DFile;
        public DownloadFileEventArgs(DownloadFile DFile)
        {
            _DFile = DFile;
        }
    }
    #endregion
}
