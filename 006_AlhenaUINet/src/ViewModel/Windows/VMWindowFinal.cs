/*
 * Drives the final render window through two phases: a parameter phase where the output path is
 * chosen, and a render phase that shows the preview image and progress. OkCmd either starts the
 * render on the engine's final camera, sizing the preview and starting a one-second timer, or,
 * when RenderNow is false, queues the task in the batch window and closes. Engine events supply
 * the preview bitmap and progress, which are also published to the taskbar. The timer polls the
 * camera until it is idle, then shows the close and browse controls. Reset returns the
 * visibilities and flags to the parameter phase.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Shell;
using System.Windows.Threading;

using WindowsStyle;
using WindowsStyle.Commands;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;

using Renderer;

using AlhenaUINet.ViewModel;
using AlhenaUINet.Wrapper;


namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowFinal : VMBase
    {
        #region fields

        /// <summary>
        /// The engine's final camera, taken in Initialise; render start, stop, type and idle checks
        /// all go through it.
        /// </summary>
        private CameraFinal _CamFinal;

        private BitmapSource _RendererImg;

        private DateTime _StartTime;

        /// <summary>
        /// Set to false when a render starts and to true by the first progress message; the taskbar
        /// switches from indeterminate to normal progress only after that.
        /// </summary>
        private bool _isRenderStarted;

        private string _FilePath;

        private bool _UseFileOut;

        private RenderProgress _RenderProgress;

        private Visibility _RenderVisibility;
        private Visibility _ParamVisibility;
        private Visibility _ProgressVisibility;
        private Visibility _CloseVisibility;
        private Visibility _BrowseVisibility;
        private Visibility _CropVisibility;
        private Visibility _NoCropVisibility;

        private DispatcherTimer _Timer;

        private bool _RenderNow;
        /// <summary>
        /// True only in the parameter phase. OkCmd clears it when a render starts, which disables
        /// OkCmd and CancelCmd until Reset sets it back.
        /// </summary>
        private bool _OkCancelEnabled;

        private string _WindowTitle;

        private GridLength _DesiredWidth;
        private GridLength _DesiredHeight;

        /// <summary>
        /// Read from the main view model's Crop flag in Reset. Without file output, it sends the
        /// render to a temporary file and skips path checks.
        /// </summary>
        private bool _IsInCropMode;

        /// <summary>
        /// Last container sent by the sub-inspector's render-parameter event; HelpCmd reads its
        /// dialog type.
        /// </summary>
        private WCRenderParamContainer _RPContainer;

        #endregion


        #region properties

        public bool UseFileOut
        {
            get { return _UseFileOut; }
            set { _UseFileOut = value; OnPropertyChanged("UseFileOut"); }
        }

        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { _WindowTitle = value; OnPropertyChanged("WindowTitle"); }
        }

		public Visibility CropVisibility
		{
			get { return _CropVisibility; }
			set { _CropVisibility = value; OnPropertyChanged("CropVisibility"); }
		}

		public Visibility NoCropVisibility
		{
			get { return _NoCropVisibility; }
			set { _NoCropVisibility = value; OnPropertyChanged("NoCropVisibility"); }
		}

		public bool RenderNow
        {
            get { return _RenderNow; }
            // False is accepted only when the document can render later. If CanRenderLater returns
            // false, setting false stores true, so the render still starts immediately.
            set
            {
                if (value == false)
                    _RenderNow = !Engine.Instance.WDocument.CanRenderLater();
                else
					_RenderNow = value;

                OnPropertyChanged("RenderNow");
            }
        }

        public Visibility ParamVisibility
        {
            get { return _ParamVisibility; }
            set { _ParamVisibility = value; OnPropertyChanged("ParamVisibility"); }
        }

        public Visibility RenderVisibility
        {
            get { return _RenderVisibility; }
            set { _RenderVisibility = value; OnPropertyChanged("RenderVisibility"); }
        }


        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; OnPropertyChanged("FilePath"); }
        }


        public Visibility CloseVisibility
        {
            get { return _CloseVisibility; }
            set { _CloseVisibility = value; OnPropertyChanged("CloseVisibility"); }
        }

        public Visibility ProgressVisibility
        {
            get { return _ProgressVisibility; }
            set { _ProgressVisibility = value; OnPropertyChanged("ProgressVisibility"); }
        }


        public Visibility BrowseVisibility
        {
            get { return _BrowseVisibility; }
            set { _BrowseVisibility = value; OnPropertyChanged("BrowseVisibility"); }
        }


        public GridLength DesiredWidth
        {
            get { return _DesiredWidth; }
            set { _DesiredWidth = value; OnPropertyChanged("DesiredWidth"); }
        }

        public GridLength DesiredHeight
        {
            get { return _DesiredHeight; }
            set { _DesiredHeight = value; OnPropertyChanged("DesiredHeight"); }
        }

        public BitmapSource RendererImg
        {
            get { return _RendererImg; }
            set 
            { 
                // Raises a change only for a different instance, so repeated assignment of the
                // same bitmap does not refresh the view.
                if (_RendererImg != value)
                {
                    _RendererImg = value; 
                    OnPropertyChanged("RendererImg"); 
                }
            }
        }


        public RenderProgress RenderProgress
        {
            get { return _RenderProgress; }
            set { _RenderProgress = value; OnPropertyChanged("RenderProgress"); }
        }

        #endregion


        #region commands

        public ICommand MinimizeAll
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    try
                    {
                        App.Current.MainWindow.WindowState = WindowState.Minimized;
                    }
                    catch (System.Exception)
                    {
                    }
                });
            }
        }

        public ICommand RevealInFolder
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    try
                    {
                        string finalFilePath = _FilePath;

                        // For an .html output, the last five characters are dropped before
                        // selecting the file in Explorer. For example, "C:\out\tour.html" becomes
                        // "C:\out\tour".
                        if (Path.GetExtension(_FilePath).ToLower().Equals(".html"))
                        {
                            finalFilePath = _FilePath.Substring(0, _FilePath.Length - 5);
                        }

                        Process.Start("explorer.exe", string.Format("/select, \"{0}\"", finalFilePath));
                    }
                    catch (System.Exception)
                    {
                    }
                });
            }
        }

        public ICommand HelpCmd
        {
            get
            {
                return new RelayCommand((x) =>
                    {
                        var type = WHelpType.Final_Render_Image;
						// Maps the render dialog type to a help topic; any type not listed keeps
						// the flat-image topic.
						switch (_RPContainer.Data.mDialogType)
                        {
                            case Renderer.RenderParamData.WEDialogType.eCylindrical:
                                type = WHelpType.Final_Render_Cylindrical;
                                break;
                            case Renderer.RenderParamData.WEDialogType.ePanorama:
                                type = WHelpType.Final_Render_Panoramic;
                                break;
                            case Renderer.RenderParamData.WEDialogType.eViewpoint:
                                type = WHelpType.Final_Render_Sphere;
                                break;
                            case Renderer.RenderParamData.WEDialogType.eViewObject:
                                type = WHelpType.Final_Render_VR;
                                break;
                            case Renderer.RenderParamData.WEDialogType.eAnimation:
                                type = WHelpType.Final_Render_Movie;
                                break;
                            default:
                                break;
                        }
                        AppManager.Instance.LaunchHelp(type);
                    });
            }
        }

        public ICommand UnLoaded
        {
            get
            {
                return new RelayCommand((x) =>
                {                    
                    // Stops polling before stopping the camera, so no tick runs against a stopped
                    // renderer after the view unloads.
                    _Timer.Stop();

                    _CamFinal.Stop();
                });
            }
        }

        public ICommand Loaded
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.RenderParam);                    
                });
            }
        }


        public ICommand OpenFile
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    GetFilePath();
                });
            }
        }


        public ICommand OkCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // Does nothing after a render has started, or when the path fails
                    // CheckFilePath, which may also ask before overwriting.
                    if (_OkCancelEnabled && CheckFilePath(FilePath))
                    {
						if (RenderNow)
						{
							// Switches to the render phase first, so later progress messages see
							// RenderVisibility as visible and publish to the taskbar.
							_OkCancelEnabled = false;

							ParamVisibility = Visibility.Collapsed;

							RenderVisibility = Visibility.Visible;

							// Indeterminate until the first progress message. Clearing
							// _isRenderStarted just after makes the next progress message with a
							// positive percentage switch the taskbar to normal progress.
							Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState, TaskbarItemProgressState.Indeterminate));

							_StartTime = DateTime.Now;

							_isRenderStarted = false;

							ProgressVisibility = Visibility.Visible;

							// The preview size follows the requested render size, clamped to 500
							// to 800 wide and 300 to 700 high. For example, 1920 by 200 becomes
							// 800 by 300.
							double width = VMBase.GetInstance<VMRendererParameter>().Width;
							double height = VMBase.GetInstance<VMRendererParameter>().Height;

							if (height > 700)
								height = 700;

							if (height < 300)
								height = 300;

							if (width > 800)
								width = 800;

							if (width < 500)
								width = 500;

							DesiredWidth = new GridLength((double)width);
							DesiredHeight = new GridLength((double)height);

							// The camera is initialised with the clamped preview size before Start
							// is called.
							_CamFinal.Init((int)width, (int)height);

							 // In crop mode without file output, the render goes to a randomly
							 // named .tga file in the temp folder, and the second Start argument
							 // is true; otherwise it goes to FilePath with false.
							 if (_IsInCropMode && !UseFileOut)
							 {
								// Create file in temp directory
								 
								 var tmpFilePath = Path.Combine(System.IO.Path.GetTempPath(), Path.GetRandomFileName());

								 tmpFilePath = Path.ChangeExtension(tmpFilePath, ".tga");

								 _CamFinal.Start(tmpFilePath, true);
							 }
							 else
							 {
								_CamFinal.Start(FilePath, false);
							 }

							// The timer's ticks end the render phase once the camera reports idle.
							_Timer.Start();
						}
						else
						{
							// Deferred rendering adds the document's view data, path and renderer
							// type to the batch window instead of rendering, then closes this
							// window.
							VMBase.GetInstance<VMWindowBatch>().AddTask(Engine.Instance.WDocument.GetAutoViewData(), FilePath, (int)_CamFinal.GetRendererType());
							
							AppManager.Instance.CloseWindow(AppManager.WEWindowType.Final);
						}
                    }
                });
            }
        }

        public ICommand CancelCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // Cancel works only in the parameter phase. It closes the render-parameter
                    // sub-inspector with a cancel action and then the window.
                    if (_OkCancelEnabled)
                    {
						Engine.Instance.WSubInspector.Close(SubInspector.SubInspectorType.RenderParam, SubInspector.WEDialogClosingAction.eCancel);

						AppManager.Instance.CloseWindow(AppManager.WEWindowType.Final);
                    }
                });
            }
        }

        public ICommand QuitCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    // Reset runs before closing, so the view model is back in the parameter phase
                    // the next time the window opens.
                    Reset();

					AppManager.Instance.CloseWindow(AppManager.WEWindowType.Final);
                });
            }
        }

        public ICommand StopCmd
        {
            get
            {
                return new RelayCommand((x) =>
                {
					string confirmMessage = Engine.Instance.GetPlatformString("str_AlertClosingFinalRenderWindow");
					// Only a yes answer stops and closes; no and cancel leave the render running.
					if (AppManager.Instance.Alert(Engine.WEAlertType.eTypeYesNoCancel, confirmMessage, string.Empty, null) == Engine.WEAlertAnswer.eAnswerYes)
					{
						Reset();

						AppManager.Instance.CloseWindow(AppManager.WEWindowType.Final);
					}
                });
            }
        }

        #endregion


        #region Members

        public override void Initialise()
        {
            base.Initialise();

            // Set through the property, so the CanRenderLater rule applies; true is always stored
            // as given.
            RenderNow = true;

			_OkCancelEnabled = true;

            Engine.Instance.UIUpdateImageFinal += new Engine.UpdateImageFinalHandler(Instance_UIUpdateImageFinal);
            Engine.Instance.UIDoProgressionMessage += new Engine.DoProgressionMessageHandler(Instance_UIDoProgressionMessage);

            Engine.Instance.WSubInspector.UIUpdateRenderParam += new SubInspector.UpdateRenderParamHandler(WSubInspector_UIUpdateRenderParam);

            // The camera must be assigned before Reset, which asks it for the view render type to
            // build the default path.
            _CamFinal = Engine.Instance.WCameraFinal;

            Reset();

            DesiredWidth = new GridLength(800);
            DesiredHeight = new GridLength(600);

            _CamFinal.GetViewRenderType();

            _Timer = new DispatcherTimer();
            _Timer.Interval = TimeSpan.FromSeconds(1);
            // Each tick asks the camera whether the renderer is idle. The first idle tick stops
            // the timer and switches to the finished controls.
            _Timer.Tick += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (_CamFinal.IdleRenderer())
                {
                    _Timer.Stop();
                    // Browse stays hidden when the output went only to a temporary file in crop
                    // mode, since there is no chosen file to reveal.
                    if (!UseFileOut && _IsInCropMode)
                    {
                        BrowseVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BrowseVisibility = Visibility.Visible;
                    }
                    CloseVisibility = Visibility.Visible;
                    ProgressVisibility = Visibility.Collapsed;

					// Clears the taskbar progress set during the render.
					Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState, TaskbarItemProgressState.None));
					Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressValue, 0.0f));
                    

                    // Flashes the main window when the render ends while it is minimised.
                    if (App.Current.MainWindow.WindowState == WindowState.Minimized)
                        ((CustomWindow)App.Current.MainWindow).Flash();
                }
            });
        }

        public override void Dispose()
        {
            base.Dispose();

            // Handlers are removed with new delegate instances, which match the ones added because
            // delegates compare by target and method.
            Engine.Instance.UIUpdateImageFinal -= new Engine.UpdateImageFinalHandler(Instance_UIUpdateImageFinal);
            Engine.Instance.UIDoProgressionMessage -= new Engine.DoProgressionMessageHandler(Instance_UIDoProgressionMessage);

            Engine.Instance.WSubInspector.UIUpdateRenderParam -= new SubInspector.UpdateRenderParamHandler(WSubInspector_UIUpdateRenderParam);
        }


        private void Instance_UIDoProgressionMessage(RenderProgress inProgressInfos)
        {
            // The progress object is always stored for the view, but the taskbar is updated only
            // for a positive percentage while the render panel is visible.
            RenderProgress = inProgressInfos;
            if ((inProgressInfos.mRenderPercentage > 0) && ((Visibility.Visible == RenderVisibility)))
            {
                // Skipped on the first message after a render starts, so the taskbar stays
                // indeterminate until a second message arrives.
                if (_isRenderStarted)
                {
					Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState, TaskbarItemProgressState.Normal));
                }

				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressValue, inProgressInfos.mRenderPercentage));
            }
            _isRenderStarted = true;
        }

        private void Instance_UIUpdateImageFinal(IntPtr bmp)
        {
            try
            {
                // Copies the native bitmap into a BitmapSource and freezes it, so it can be used
                // by bindings on another thread. A failed conversion keeps the previous image.
                var src = Imaging.CreateBitmapSourceFromHBitmap(bmp, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                src.Freeze();
                RendererImg = src;
            }
            catch (Exception)
            {

            }
        }

        private void WSubInspector_UIUpdateRenderParam(WCRenderParamContainer Container)
        {
			_RPContainer = Container;
        }

        public void InitializeHandler(IntPtr windowHandler)
        {
            // Ignored until Initialise has taken the camera.
            if (_CamFinal != null)
            {
                _CamFinal.InitializeHandler(windowHandler);
            }
        }

        public void Reset()
        {
            RenderNow = true;

            _OkCancelEnabled = true;

            UseFileOut = false;

            // Crop mode is read again on each reset, so the title, crop panels and default path
            // follow the main view's current setting.
            _IsInCropMode = VMBase.GetInstance<VMMain>().Crop;

            WindowTitle = Engine.Instance.GetPlatformString(_IsInCropMode ? "str_WindowTitle_CropRender" : "str_WindowTitle_FinalRender");

            CropVisibility = _IsInCropMode ? Visibility.Visible : Visibility.Collapsed;
            NoCropVisibility = _IsInCropMode ? Visibility.Collapsed : Visibility.Visible;

            ParamVisibility = Visibility.Visible;
            RenderVisibility = Visibility.Collapsed;
            ProgressVisibility = Visibility.Collapsed;
            CloseVisibility = Visibility.Collapsed;
            BrowseVisibility = Visibility.Collapsed;

			Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState, TaskbarItemProgressState.None));
			Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressValue, 0.0f));

            // The default output path depends on the camera's render type and on crop mode.
            FilePath = Engine.Instance.GetDefaultRenderPath(_CamFinal.GetViewRenderType(), _IsInCropMode);
        }

        private void GetFilePath()
        {
            var fp = string.Empty;

			WEViewRenderType renderType = _CamFinal.GetViewRenderType();
			switch (renderType)
			{
				case WEViewRenderType.WE_ViewRenderFlat:
					// The save dialog's filter follows the render type: images for flat renders,
					// movie formats for movies, and a shared set for VR and panorama. Other types
					// open no dialog.
					fp = WindowDialogTools.GetSaveFileDialog(WCTools.ExtensionTool.GetImageExtensionOut(_IsInCropMode), "", FilePath, false);
					break;
				case WEViewRenderType.WE_ViewRenderMovie:
					fp = WindowDialogTools.GetSaveFileDialog(WCTools.ExtensionTool.GetMovieExtensionOut(), "", FilePath, false);
					break;
				case WEViewRenderType.WE_ViewRenderVR:
				case WEViewRenderType.WE_ViewRenderPanorama:
					fp = WindowDialogTools.GetSaveFileDialog(WCTools.ExtensionTool.GetPanoVRExtensionOut(), "", FilePath, false);
					break;
				default:
					break;
			}

			// An empty result, from a cancelled dialog or an unknown type, keeps the current path.
			if (!string.IsNullOrEmpty(fp))
				FilePath = fp;
        }

        private bool CheckFilePath(string FilePath)
        {
            // A crop render without file output writes to a temporary file, so the chosen path is
            // not checked.
            if (_IsInCropMode && !UseFileOut)
                return true;

            string extensionFilter = string.Empty;

            WEViewRenderType renderType = _CamFinal.GetViewRenderType();
            switch (renderType)
            {
                case WEViewRenderType.WE_ViewRenderFlat:
                    extensionFilter = WCTools.ExtensionTool.GetImageExtensionOut(_IsInCropMode);
                    break;
                case WEViewRenderType.WE_ViewRenderMovie:
                    extensionFilter = WCTools.ExtensionTool.GetMovieExtensionOut();
                    break;
                case WEViewRenderType.WE_ViewRenderVR:
                case WEViewRenderType.WE_ViewRenderPanorama:
                    extensionFilter = WCTools.ExtensionTool.GetPanoVRExtensionOut();
                    break;
            }

            // The path is validated against the same extension set the save dialog offers for this
            // render type.
            if (!AlhenaUINet.Wrapper.CheckFilePath.Check(FilePath, extensionFilter))
                return false;

            // If file exist -> alert
            if (File.Exists(FilePath))
            {
				// An existing file needs an explicit yes; any other answer stops the render from
				// starting.
				Engine.WEAlertAnswer result = AppManager.Instance.Alert(Engine.WEAlertType.eTypeYesNo, Engine.Instance.GetPlatformString("str_AlertDeletingFileBeforeRender"), string.Empty, null);

                if (result != Engine.WEAlertAnswer.eAnswerYes)
                    return false;
            }
            return true;
        }
        #endregion
    }
}
