/*
 * Holds the 3D preview's image and size for the view and keeps them in step with the engine. Each
 * rendered frame comes in as a bitmap handle and is turned into a frozen `BitmapSource`. Camera
 * size events either ask for a fit, when the preview would not fit the 3D window, or store the new
 * size. Opening a start animation with no document open shows a placeholder image from the clicked
 * history item or recent file. It also hides the preview behind a 5-pixel border and sets
 * `_FirstDraw`. While `_FirstDraw` is set, size changes are held back until the first frame
 * arrives, which restores a 2-pixel border, applies the held size and shows the preview.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Renderer;
using WindowsStyle.EventCommunication;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel
{
    public class VMPreview : VMBase
    {
        #region Variables
        private Visibility _PreviewVisibility;

        private BitmapSource _RendererImg;

        /// <summary>
        /// Size received from the camera during the first draw, applied when the first rendered
        /// frame arrives.
        /// </summary>
        double _PreviewTmpHeight;
        double _PreviewTmpWidth;

        double _PreviewHeight;
        double _PreviewWidth;

        /// <summary>
        /// True from an open-start-animation message until the next rendered frame; while set, size
        /// changes are not announced to the view.
        /// </summary>
        bool _FirstDraw;

        int _BorderSize;

        int _FPS;

        /// <summary>
        /// Set false when a new preview size arrives and true once a frame has been handled, so the
        /// view can tell when an image matches the current size.
        /// </summary>
        private bool _AffPreview;
        #endregion Variables

        #region Properties

        public bool AffPreview { get { return _AffPreview; } set { _AffPreview = value; OnPropertyChanged("AffPreview"); } }

        public Visibility PreviewVisibility
        {
            get { return _PreviewVisibility; }
            set { _PreviewVisibility = value; OnPropertyChanged("PreviewVisibility"); }
        }

        public int BorderSize
        {
            get { return _BorderSize; }
            set
            {
                _BorderSize = value;
                OnPropertyChanged("BorderSize");
            }
        }

        public int FPS
        {
            get
            {
                return _FPS;
            }
            set
            {
                if (_FPS != value)
                {
                    _FPS = value;
                    OnPropertyChanged("FPS");
                }
            }
        }

        public BitmapSource RendererImg
        {
            get
            {
                return _RendererImg;
            }
            set
            {
                if (_RendererImg != value)
                {
                    _RendererImg = value;
                    OnPropertyChanged("RendererImg");
                }
            }
        }

        /// <summary>
        /// These setters store the value without raising notifications; callers raise
        /// `PreviewHeight`/`PreviewWidth` themselves, which lets a size be held back during the
        /// first draw.
        /// </summary>
        public double PreviewHeight
        {
            get
            {
                return _PreviewHeight;
            }
            set
            {
                if (_PreviewHeight != value)
                {
                    _PreviewHeight = value;
                }
            }
        }

        public double PreviewWidth
        {
            get
            {
                return _PreviewWidth;
            }
            set
            {
                if (_PreviewWidth != value)
                {
                    _PreviewWidth = value;
                }
            }
        }
        #endregion Properties

        #region Methods

        public override void Initialise()
        {
            base.Initialise();
            AffPreview = true;

            // Reacts to the open-start-animation message only when no document is open, so the
            // placeholder never replaces a live render.
            Messager<EActionType>.Subscribe(EActionType.OpenStartAnimation, this, arg =>
                {
                    if (!AlhenaUINet.Wrapper.AppManager.Instance.HasDocumentOpen)
                    {
                        //change l'image du preview avec l'image de l'historique qui est cliquée.
                        if (arg.Arg is AlhenaUINet.Controls.HistoryItem)
                        {
                            var item = arg.Arg as AlhenaUINet.Controls.HistoryItem;
                            if (item != null)
                            {
                                RendererImg = item.File.Image;
                                PreviewHeight = item.ActualHeight;
                                PreviewWidth = item.ActualWidth;
                            }
                        }
                        else if (arg.Arg is Common.ViewModel.Items.RecentFile)
                        {
                            var recentFile = arg.Arg as Common.ViewModel.Items.RecentFile;
                            if (recentFile != null)
                            {
                                RendererImg = recentFile.Image;
                                // A recent file has no control size of its own, so the preview
                                // takes a quarter of the main window, e.g. 1600x1000 gives
                                // 400x250.
                                PreviewHeight = System.Windows.Application.Current.MainWindow.ActualHeight / 4;
                                PreviewWidth = System.Windows.Application.Current.MainWindow.ActualWidth / 4;
                            }
                        }

                        // Starts the first-draw phase: thick border and hidden preview until
                        // `Instance_UIUpdateImage` sees a frame.
                        _FirstDraw = true;
                        BorderSize = 5;
                        PreviewVisibility = Visibility.Hidden;
                        OnPropertyChanged("PreviewHeight");
                        OnPropertyChanged("PreviewWidth");
                    }
                });

            Engine.Instance.UIUpdateImage += Instance_UIUpdateImage;
            Engine.Instance.WCamera.UIUpdatePreviewSize += WCamera_UIUpdatePreviewSize;
        }

        public override void Dispose()
        {
            base.Dispose();
            Messager<EActionType>.Unsubscribe(EActionType.OpenStartAnimation, this);
            Engine.Instance.UIUpdateImage -= Instance_UIUpdateImage;
            Engine.Instance.WCamera.UIUpdatePreviewSize -= WCamera_UIUpdatePreviewSize;
        }

        /// <summary>
        /// Handles a size change from the camera. If the 3D window is known and the image, plus a
        /// 50-pixel margin, is too big in either direction, a fit request is published and nothing
        /// is stored. For example, with a 3D window height of 600, a height of 580 exceeds 550 and
        /// triggers the fit.
        /// </summary>
        private void WCamera_UIUpdatePreviewSize(int Width, int Height)
        {
            if (AppManager.Instance.WindowView3D != null)
            {
                //on fit la preview si l'image est plus grande que la fenêtre 3D
                if ((AppManager.Instance.WindowView3D.Height - 50 < Height) || (AppManager.Instance.WindowView3D.Width - 50 < Width))
                {
                    Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.PreviewFit));
                    return;
                }
            }
            AffPreview = false;
            PreviewHeight = Height;
            PreviewWidth = Width;
            // Outside the first draw the new size is announced at once; during it, the size is
            // also copied into the temporary fields for the first frame to apply.
            if (!_FirstDraw)
            {
                OnPropertyChanged("PreviewHeight");
                OnPropertyChanged("PreviewWidth");
            }
            else
            {
                _PreviewTmpHeight = Height;
                _PreviewTmpWidth = Width;
            }
        }

        private void Instance_UIUpdateImage(IntPtr bmp)
        {
            // The first frame applies the size held back during the first draw, switches to the
            // thin border and shows the preview again.
            if (_FirstDraw)
            {
                _FirstDraw = false;
                BorderSize = 2;
                PreviewVisibility = Visibility.Visible;
                _PreviewHeight = _PreviewTmpHeight;
                _PreviewWidth = _PreviewTmpWidth;
                OnPropertyChanged("PreviewHeight");
                OnPropertyChanged("PreviewWidth");
            }
            try
            {
                // Converts the native bitmap handle into a WPF image.
                BitmapSource ret = Imaging.CreateBitmapSourceFromHBitmap(bmp, System.IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                // Freezing makes the image read-only so it can be used from threads other than the
                // one that created it.
                ret.Freeze();
                RendererImg = ret;
            }
            catch { }
            AffPreview = true;
        }
        
        #endregion Methods
    }
}
