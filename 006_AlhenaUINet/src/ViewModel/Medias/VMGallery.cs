/*
 * Shows pictures read from an RSS feed one at a time, with back and next navigation. Initialise
 * attaches handlers to an RSSReader and starts a read. The completion handler stores the result
 * list, selects the first picture and queues a thumbnail load for each item on the thread pool.
 * Index is the single point of navigation: setting it updates both button visibilities, sets
 * CurrentPicture and starts a load when that picture has no image yet. Each load callback raises
 * CurrentPicture, so the bound view refreshes once an image arrives.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Medias
{
    public class VMGallery : VMBase
    {
        #region private fields

        /// <summary>
        /// Replaced as a whole by each feed result; Index and the commands read positions in it.
        /// </summary>
        private ObservableCollection<Picture> _PicturesList;
        private RSSReader<Picture> _RSSReader;
        private Picture _CurrentPicture;
        private Visibility _BtnBackVisibility;
        private Visibility _BtnNextVisibility;

        private string _Link;

        /// <summary>
        /// Position of CurrentPicture in _PicturesList; the commands check it against the list's
        /// bounds before using it.
        /// </summary>
        private int _Index;

        private bool _IsLoaded;

        #endregion privateFields

        #region properties

        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set { _IsLoaded = value; OnPropertyChanged("IsLoaded"); }
        }

        public int Index
        {
            get { return _Index; }
            // Sets the button visibilities from the new position before showing the picture. With
            // 3 pictures, Index = 2 gives 2 >= 2, so Next is hidden and Back is shown; Index = 0
            // shows Next and hides Back.
            set 
            {
                _Index = value;
                if (Index >= _PicturesList.Count -1)
                {
                    BtnNextVisibility = Visibility.Collapsed;
                }
                else
                {
                    BtnNextVisibility = Visibility.Visible;
                }
                if (_Index == 0)
                {
                    BtnBackVisibility = Visibility.Collapsed;
                }
                else
                {
                    BtnBackVisibility = Visibility.Visible;
                }
                
                CurrentPicture = _PicturesList[_Index];

                // Loads the image only when the picture has none yet. The picture is held in a
                // local so the callback updates that item even if the user moves on before the
                // load ends.
                if (CurrentPicture.Image == null)
                {
                    Picture picture = CurrentPicture;
                    Picture.LoadPicture(picture.Thumbnail, true, (x) =>
                        {
                            picture.Image = x;
                            OnPropertyChanged("CurrentPicture");
                        });
                }
            }
        }

        public string Link
        {
            get { return _Link; }
            set { _Link = value; OnPropertyChanged("Link"); }
        }


        public Picture CurrentPicture
        {
            get { return _CurrentPicture; }
            set { _CurrentPicture = value; OnPropertyChanged("CurrentPicture"); }
        }

        public Visibility BtnNextVisibility
        {
            get { return _BtnNextVisibility; }
            set { _BtnNextVisibility = value; OnPropertyChanged("BtnNextVisibility"); }
        }

        public Visibility BtnBackVisibility
        {
            get { return _BtnBackVisibility; }
            set { _BtnBackVisibility = value; OnPropertyChanged("BtnBackVisibility"); }
        }

        #endregion properties

        #region commands

        public ICommand Open
        {
            get 
            {
                // Each read of the property builds a new RelayCommand bound to the current state.
                return new RelayCommand((x) =>
                {
                    if (_Index >= 0 && _Index < _PicturesList.Count)
                    {
                        try
                        {
                            Uri uri;
                            // Starts a process only for an absolute http or https link; any other
                            // link, or any exception from Process.Start, leaves the command doing
                            // nothing.
                            if (Uri.TryCreate(_PicturesList[_Index].Link, UriKind.Absolute, out uri)
                                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                            {
                                Process.Start(uri.AbsoluteUri);
                            }
                        }
                        catch (Exception)
                        { 
                        }
                    }
                });
            }
        }

        public ICommand Next
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // Steps through the Index property rather than the field, so the button
                    // visibilities and CurrentPicture follow the move.
                    if (_Index < _PicturesList.Count - 1)
                    {
                        Index += 1;
                    }
                });
            }
        }

        public ICommand Back
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    if (_Index > 0)
                    {

                        Index -= 1;
                    }
                });
            }
        }

        #endregion commands

		#region Members

		public override void Initialise()
		{
			base.Initialise();
		
            // Set on the field, so no change is raised here; the completion handler raises
            // IsLoaded when it sets it to true.
            _IsLoaded = false;

            
            Link = "http://gallery.render-app.example";

            // The handlers are attached before Read is called, so a result or error raised from
            // that call reaches them.
            _RSSReader = new RSSReader<Picture>();
            _RSSReader.ReadCompleted += new EventHandler<RSSReaderCompletedEventArgs<Picture>>(_RSSReader_Completed);
            _RSSReader.ReadErrors += new EventHandler<RSSReaderErrorsEventArgs>(_RSSReader_Errors);
            _RSSReader.Read("http://rssgallery.render-app.example", string.Empty);
		}

		public override void Dispose()
		{
			base.Dispose();

            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            _RSSReader.ReadCompleted -= new EventHandler<RSSReaderCompletedEventArgs<Picture>>(_RSSReader_Completed);
            _RSSReader.ReadErrors -= new EventHandler<RSSReaderErrorsEventArgs>(_RSSReader_Errors);
		}

        #region private methods

        void _RSSReader_Errors(object sender, RSSReaderErrorsEventArgs e)
        {
            // A feed error is only logged as a warning; the list stays as it was and IsLoaded is
            // not set.
            WindowsStyle.Tools.LogTools.Write(e.Error.Message, LogTools.LogLevel.Warning);
        }

        private void _RSSReader_Completed(object sender, RSSReaderCompletedEventArgs<Picture> e)
        {
            _PicturesList = e.Result;
            // An empty or null result leaves Index unset, so CurrentPicture and the buttons keep
            // their previous values.
            if (_PicturesList != null && _PicturesList.Count > 0)
                Index = 0;

            // A null result queues no thumbnail loads.
            if (_PicturesList != null)
            foreach (var item in _PicturesList)
            {
                // Each picture's thumbnail load is queued on its own thread-pool work item, so the
                // first picture may also already be loading through the Index setter.
                ThreadPool.QueueUserWorkItem(new WaitCallback(Load), item);
            }
            IsLoaded = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The callback stores the image on the item and raises
        /// CurrentPicture, whatever picture is currently shown.
        /// </summary>
        void Load(object item)
        {
            Picture PItem = item as Picture;
            Picture.LoadPicture(PItem.Thumbnail, true, (x) =>
                {                    
                    PItem.Image = x;
                    OnPropertyChanged("CurrentPicture");
                });
        }

        #endregion
		#endregion
	}
}
