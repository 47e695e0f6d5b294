/*
 * View-model for one catalog file that shows a shared placeholder image until its real thumbnail
 * is built. A static System.Threading.Timer ticks every 10 ms on a thread-pool thread and raises
 * the static Refresh event. An item subscribes through the Load command. On a later tick, any
 * loaded, unlocked item that still shows the placeholder locks itself, builds its image through
 * GetImage and unsubscribes. UnLoad clears the loaded flag and unsubscribes before the image is
 * built. The display name comes from IPTC metadata for ".jpg" files, tried first in the preferred
 * language and then in English, and falls back to the file name.
 */
using System.Windows.Input;
using System.ComponentModel;
using WindowsStyle.Commands;
using System.Collections.Generic;

using System.Windows.Media.Imaging;
using System.Threading;
using System;
using WindowsStyle.Tools;
using WCTools;
using System.IO;
using Common.Wrapper;

namespace Common.ViewModel.Items
{
    public class CatalogItem : INotifyPropertyChanged
    {
        private string _Name;
        private string _Path;
        private bool _IsSelected;
        private BitmapSource _Source;
        /// <summary>
        /// Set by Load and cleared by UnLoad. The Refresh handler only builds an image while this
        /// is true.
        /// </summary>
        private bool _Loaded;
        /// <summary>
        /// Pixel size passed to GetImage when the image is built. Only Load sets it, always to 250.
        /// </summary>
        private double _DesiredSize;
        /// <summary>
        /// Set just before the image is built and never cleared here, so each item is built at most
        /// once. Load does not subscribe an item once it is locked.
        /// </summary>
        private bool _Locked;
        /// <summary>
        /// Shared by every item. Source is compared to it by reference, which is how GetImage and
        /// the Refresh handler tell that an item is still unloaded.
        /// </summary>
        private static BitmapSource _UnLoadedImage = ImageTools.GetResourceBitmapImage("Unload.png");
        private static List<CatalogItem> _Queue = new List<CatalogItem>();
        /// <summary>
        /// First fires 10 ms after the type is initialised, then every 10 ms. Tick therefore runs
        /// on a pool thread, not on the UI thread.
        /// </summary>
        private static Timer _Timer = new Timer(new TimerCallback(Tick), null, TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(10));

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Because the event is static, each subscribed item stays reachable until it unsubscribes,
        /// which happens once it starts loading its image or is unloaded.
        /// </summary>
        private static event EventHandler<EventArgs> Refresh;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; OnPropertyChanged("IsSelected"); }
        }
        public string Path
        {
            get { return _Path; }
            set { _Path = value; OnPropertyChanged("Path"); }
        }
        public BitmapSource Source
        {
            get { return _Source; }
            set { _Source = value; OnPropertyChanged("Source"); }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }
        public ICommand Load
        {
            get
            {
                // Each read of the property returns a new command, but every instance acts on this
                // same item.
                return new RelayCommand((x) =>
                {
                    _Loaded = true;
                    _DesiredSize = 250;
                    // Removing first keeps repeated Load calls from adding a second handler.
                    // Delegates to the same method on the same instance compare equal, and
                    // removing one that is not attached does nothing.
                    CatalogItem.Refresh -= new EventHandler<EventArgs>(CatalogItem_Refresh);
                    if (!_Locked)
                        CatalogItem.Refresh += new EventHandler<EventArgs>(CatalogItem_Refresh);
                });
            }
        }
        public ICommand UnLoad
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    _Loaded = false;
                    // Without this the item would stay subscribed and be visited on every tick,
                    // even after it is unloaded.
                    CatalogItem.Refresh -= new EventHandler<EventArgs>(CatalogItem_Refresh);
                });
            }
        }

        public CatalogItem(string Path)
        {
            this._Loaded = false;
            this.Path = Path;
           
            string Extension = System.IO.Path.GetExtension(Path);
            // The comparison is case-sensitive, so a file ending in ".JPG" skips the metadata
            // lookup and takes its name from the file name.
            if (Extension.Equals(".jpg"))
            {
                // The lookup key is the language code followed by "=", for example "en=" when the
                // preference returns "en".
                Name = Helpers.GetIptcNameForLang(Path, string.Format("{0}=",AppMgr.Instance.PreferencesManager.GetLang()));
                if (string.IsNullOrEmpty(Name))
                    Name = Helpers.GetIptcNameForLang(Path, string.Format("{0}=", "en"));
            }
            if (string.IsNullOrEmpty(Name))
                Name = System.IO.Path.GetFileNameWithoutExtension(Path);
            // Starting with the placeholder is what makes GetImage and the Refresh handler treat
            // the item as unloaded.
            Source = _UnLoadedImage;
        }

        /// <summary>
        /// Runs on the timer thread. _Locked is set before GetImage so that a tick arriving while
        /// the image is still being built skips this item.
        /// </summary>
        void CatalogItem_Refresh(object sender, EventArgs e)
        {
            if (_Loaded && Source == _UnLoadedImage && !_Locked)
            {
                _Locked = true;
                GetImage(_DesiredSize);
                CatalogItem.Refresh -= new EventHandler<EventArgs>(CatalogItem_Refresh);
            }
        }

        /// <summary>
        /// Raises Refresh to every current subscriber with a null sender. When nobody is
        /// subscribed, the null check turns the tick into a no-op.
        /// </summary>
        private static void Tick(object arg)
        {
            if (Refresh != null)
            {
                Refresh(null, new EventArgs());
            }
        }

        /// <summary>
        /// Does nothing once Source has been replaced by a real image. Otherwise ".jpg" files are
        /// decoded scaled to Size, and ".aof", ".bb" and ".xsh" files (case-insensitive) ask
        /// WCTools for embedded preview bytes.
        /// </summary>
        public void GetImage(double Size)
        {
            if (Source == _UnLoadedImage)
            {
                string Extension = System.IO.Path.GetExtension(Path);
                if (Extension.Equals(".jpg"))
                {
                    Source = WindowsStyle.Tools.ImageTools.ConvertToBitmapImageScale(Path, (int)Size);
                }
                else
                {
                    byte[] Thumbnail = null;
                    if (Extension.Equals(".aof", StringComparison.OrdinalIgnoreCase))
                    {
                        Thumbnail = WCTools.Convert.GetPreviewImage(Path);
                    }
                    else if (Extension.Equals(".bb", StringComparison.OrdinalIgnoreCase))
                    {
                        Thumbnail = WCTools.Convert.GetBillboardPreviewImage(Path);
                    }
                    else if (Extension.Equals(".xsh", StringComparison.OrdinalIgnoreCase))
                    {
                        Thumbnail = WCTools.Convert.GetShaderPreviewImage(Path);
                    }
                
                    // A null or empty preview, or any other extension, falls back to decoding the
                    // file itself scaled to Size.
                    if (Thumbnail != null && Thumbnail.Length != 0)
                    {
                        Source = WindowsStyle.Tools.ImageTools.ConvertToBitmapImage(Thumbnail);
                    }

                    else
                    {
                        Source = WindowsStyle.Tools.ImageTools.ConvertToBitmapImageScale(Path, (int)Size);
                    }
                }
            }
        }

        public override string ToString()
        {
            return Path;
        }

        
        /// <summary>
        /// Raises PropertyChanged on the calling thread. When the timer thread builds the image,
        /// the Source notification is raised on that thread.
        /// </summary>
        private void OnPropertyChanged(string ElementName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(ElementName));
            }
        }
    }
}
