/*
 * Holds the main window's title, the switch between the home screen and the main workspace, and
 * the document-loading progress text. Initialise sets the home state and subscribes to four
 * messages: opening a document names it in the title, finishing an open shows the workspace,
 * closing restores home, and a file-name refresh renames the title. Two document events feed the
 * progress values and text. Dispose removes the same subscriptions and handlers.
 */
using AlhenaUINet.Model.Apps;
using AlhenaUINet.Properties;
using AlhenaUINet.Wrapper;
using Common.ViewModel.Items;
using Microsoft.Windows.Controls.Ribbon;
using Renderer;
using Renderer.TreeManager;
using Renderer.TreeTools;
using Renderer.TreeTools.ToolKit;
using Renderer.Tools;
using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;



namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowMain : VMBase
    {
        #region Private fields

        //Window
		private string _Title = "";
		/// <summary>
		/// Home and main visibilities are always set as a pair, so one of the two panels is shown
		/// at a time.
		/// </summary>
		private Visibility _HomeVisibility;
		private Visibility _MainVisibility;

        private int _CurrentProgress;
        private int _MaximumProgress;

        private string _TextProgress;

        #endregion
        #region Public properties

        //Window
        public String Title
        {
            get { return _Title; }
            set { _Title = value; OnPropertyChanged("Title"); }
        }

        public String TextProgress
        {
            get { return _TextProgress; }
            set { _TextProgress = value; OnPropertyChanged("TextProgress"); }
        }

        public int CurrentProgress
        {
            get { return _CurrentProgress; }
            set { _CurrentProgress = value; OnPropertyChanged("CurrentProgress"); }
        }

        public int MaximumProgress
        {
            get { return _MaximumProgress; }
            set { _MaximumProgress = value; OnPropertyChanged("MaximumProgress"); }
        }

		public Visibility MainVisibility
		{
			get { return _MainVisibility; }
			set { _MainVisibility = value; OnPropertyChanged("MainVisibility"); }
		}

		public Visibility HomeVisibility
		{
			get { return _HomeVisibility; }
			set { _HomeVisibility = value; OnPropertyChanged("HomeVisibility"); }
		}

        #endregion

        public override void Initialise()
        {           
            base.Initialise();

			HomeVisibility = Visibility.Visible;

			MainVisibility = Visibility.Collapsed;

			// The title starts as the application name and version, without a document name.
			Title = GetArtlantisTitle();

			Messager<EActionType>.Subscribe(EActionType.StartOpenDocument, this, (MessagerArg<EActionType> arg) =>
			{
				// Messages whose argument is not a RecentFile leave the title unchanged.
				var recentFile = (arg.Arg as RecentFile);
				if (recentFile != null)
				{
					Title = string.Format("{0} - {1}", recentFile.Name, GetArtlantisTitle());
				}
			});

			Messager<EActionType>.Subscribe(EActionType.EndOpenDocument, this, (MessagerArg<EActionType> arg) =>
			{
				// The workspace is shown only when opening ends, so the home panel stays visible
				// during loading.
				MainVisibility = Visibility.Visible;
				HomeVisibility = Visibility.Collapsed;
			});


			Messager<EActionType>.Subscribe(EActionType.CloseDocument, this, (MessagerArg<EActionType> arg) =>
			{
				Title = GetArtlantisTitle();
                HomeVisibility = Visibility.Visible;
                MainVisibility = Visibility.Collapsed;
			});

			Messager<EActionType>.Subscribe(EActionType.RefreshFileName, this, (arg) =>
			{
				// The argument is turned into a string, and only its file name is put in the
				// title. For example, "C:\work\scene.atl" gives "scene.atl - " followed by the
				// application title.
				string path = (arg.Arg).ToString();
				if (path != null)
				{
					Title = string.Format("{0} - {1}", Path.GetFileName(path), GetArtlantisTitle());
				}
			});


			Engine.Instance.WDocument.UIUpdateProgressFileLoading += new Document.UpdateProgressFileLoadingHandler(WDocument_UIUpdateProgressFileLoading);
			Engine.Instance.WDocument.UIUpdateProgress += new Document.UpdateProgressHandler(WDocument_UIUpdateProgress);



        }

        /// <summary>
        /// Overall progress clears the per-file text and sets the values for the bound progress
        /// bar.
        /// </summary>
        void WDocument_UIUpdateProgress(int Current, int Maximum)
        {
            TextProgress = "";
            CurrentProgress = Current;
            MaximumProgress = Maximum;
        }

        void WDocument_UIUpdateProgressFileLoading(int ProgressValue, string FileURL)
        {
            // With a file URL, the text reads as the URL, a dash and the percentage, such as
            // "model.obj - 42%"; an empty or null URL clears it.
            if (!string.IsNullOrEmpty(FileURL))
            {
                TextProgress = string.Format
                    (
                        "{0} - {1}%",
                        FileURL,
                        ProgressValue
                    );
            }
            else
            {
                TextProgress = "";
            }
        }


        public override void Dispose()
		{
            base.Dispose();

			// Unsubscribes each message by its type and this instance, the same keys used to
			// subscribe.
			Messager<EActionType>.Unsubscribe(EActionType.StartOpenDocument, this);
			Messager<EActionType>.Unsubscribe(EActionType.EndOpenDocument, this);
			Messager<EActionType>.Unsubscribe(EActionType.CloseDocument, this);
			Messager<EActionType>.Unsubscribe(EActionType.RefreshFileName, this);

			// Removing with new delegate instances works because delegates compare equal by target
			// and method.
			Engine.Instance.WDocument.UIUpdateProgressFileLoading -= new Document.UpdateProgressFileLoadingHandler(WDocument_UIUpdateProgressFileLoading);

			Engine.Instance.WDocument.UIUpdateProgress -= new Document.UpdateProgressHandler(WDocument_UIUpdateProgress);
		}


		#region private methods

		/// <summary>
		/// Builds the title from the application name and the engine's version number, separated by
		/// a space.
		/// </summary>
		private string GetArtlantisTitle()
		{
			return string.Format("{0} {1}", AppManager.Instance.GetArtlantisName(), Engine.Instance.GetVersionNumber());
        }

        #endregion
    }
}
