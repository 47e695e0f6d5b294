/*
 * Coordinates the engine and the application's windows from one lazily created instance.
 * InitEngine wires engine callbacks for alerts, version queries, blocking mode and progress, and
 * the blocking-mode and progress handlers drive a shared progress window on the UI thread. The
 * alert, about and relocalisable windows each open modally, using their field as a guard against
 * opening twice. Around each dialog it publishes ModalWindowOpen and ModalWindowClose, which the
 * subscriptions made in InitEngine turn into disabling and re-enabling the main window.
 * QuitWindows closes those windows and writes the main window's placement to the preferences that
 * OpenWindowMain reads back at startup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using ConverterUINet;
using ConverterUINet.View;
using ConverterUINet.ViewModel;
using WindowsStyle;
using WindowsStyle.Commands;
using WindowsStyle.UControls;
using Common.Wrapper;
using MEDIA_ConverterWrapper;
using WCTools;
using Microsoft.Win32;
using WindowsStyle.Tools;
using WindowsStyle.EventCommunication;
namespace ConverterUINet.Wrapper
{
	public class AppManager
	{
		public PreferencesManager PreferencesManager
		{
			get{ return _PreferencesManager;}
		}

		/// <summary>
		/// Creates the instance on the first read and returns that same instance on every later
		/// read.
		/// </summary>
		public static AppManager Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new AppManager();
				}
				return _Instance;
			}
		}

		/// <summary>
		/// Must run before OpenWindowMain and before any modal window opens, since those rely on
		/// _PreferencesManager and the subscriptions made here. The preferences object is handed to
		/// the engine before Init, and the blocking and progress handlers are attached after Init.
		/// </summary>
		public void InitEngine()
		{
			ImageTools.Converter = new ImageConverter();
			_PreferencesManager = new PreferencesManager();
			// Every modal window opened by this class publishes ModalWindowOpen before ShowDialog
			// and ModalWindowClose after it, so these two handlers keep the main window disabled
			// for exactly the dialog's lifetime.
			Messager<EActionType>.Subscribe(EActionType.ModalWindowOpen, arg =>
			{
				_MainWindow.IsEnabled = false;	
			});
			Messager<EActionType>.Subscribe(EActionType.ModalWindowClose, arg =>
			{
				_MainWindow.IsEnabled = true;	
			});
			
			// Engine alerts go to Alert with the string ID used as the title, and the user's
			// answer becomes the handler's return value for the engine.
			WCEngine.Instance.UIPlatformUserAlert += (string StringID, WCEngine.WEAlertType AlertType, string Message) =>				
			{
				return Alert(AlertType, StringID, Message);
			};
			WCEngine.Instance.UIGetVersionNumberOut += Instance_UIGetVersionNumberOut;

			WCEngine.Instance.WManagedConfig = _PreferencesManager;
			
			WCEngine.Instance.Init();

			// Work is marshalled onto the UI dispatcher with Invoke, so the handler can be raised
			// from any thread and returns only after the progress window has been shown or closed.
			WCEngine.Instance.UISetBlockingMode += (bool Enable) =>
			{
				if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
				{
					System.Windows.Application.Current.Dispatcher.Invoke((System.Action)(() => 
					{
						// Each enable creates a fresh progress window, centred on the main window
						// when one exists, and disables the main window until blocking mode ends.
						if (Enable)
						{
							_WProgress = new ProgressWindow();
							_WProgress.Title = WCEngine.Instance.GetPlatformString("str_Label_Progress_Waiting");
							if (_MainWindow != null)
							{
								_WProgress.Owner = _MainWindow;
								_WProgress.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
							}
							_MainWindow.IsEnabled = false;
							_WProgress.Show();
						}
						else
						{
							// Disabling acts only when a progress window exists; it then
							// re-enables the main window and publishes Refresh to subscribers.
							if (_WProgress != null)
							{
								_WProgress.Close();
								_WProgress = null;
								_MainWindow.IsEnabled = true;
								Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.Refresh));
							}
						}
					}));				
				}

			};
			// Progress updates are dropped unless a blocking-mode progress window is open.
			// Otherwise a Convert message sets the converting title, any other type sets the
			// importing title, and the bar shows Percentage with the media path as its
			// description.
			WCEngine.Instance.UIProgressMessage += (WCEngine.WEMediaProgressType MessageType, double Percentage, string MediaV4Path) =>
			{
				if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
				{
					System.Windows.Application.Current.Dispatcher.Invoke((System.Action)(() =>
					{
						if (_WProgress != null)
						{
							if (MessageType == WCEngine.WEMediaProgressType.Convert)
							{
								_WProgress.Title = WCEngine.Instance.GetPlatformString("str_Label_Progress_Converting");
							}
							else
							{
								_WProgress.Title = WCEngine.Instance.GetPlatformString("str_Label_Progress_Importing");
							}
							_WProgress.Value = Percentage;
							_WProgress.Description = MediaV4Path;
						}
					}));
				}
			};
		}
		
			
		


		/// <summary>
		/// Fills the shared alert view model, shows the alert modally on the UI thread and returns
		/// whatever Result the view model holds once the dialog returns. With no application or
		/// dispatcher, or while an alert is already open, no window is shown and the existing
		/// Result is returned.
		/// </summary>
		public WCEngine.WEAlertAnswer Alert(WCEngine.WEAlertType AlertType, string Title, string Message)
		{
			VMWindowAlert instance = VMBase<VMWindowAlert>.GetInstance();
			instance.StringID = Title;
			instance.AlertType = AlertType;
			instance.Message = Message;
			if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
			{
				System.Windows.Application.Current.Dispatcher.Invoke((System.Action)(() =>
				{
					OpenWindowAlert();
				}));
			}
			
			return instance.Result;
		}

		private void Instance_UIGetVersionNumberOut(out int Major, out int Minor, out int Rev1, out int Rev2)
		{
			System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
			Major = version.Major;
			Minor = version.Minor;
			Rev1 = version.Build;
			Rev2 = version.MinorRevision;
		}

		/// <summary>
		/// Creates the main window only once; later calls do nothing until QuitWindows clears the
		/// field.
		/// </summary>
		public void OpenWindowMain()
		{
			if (_MainWindow == null)
			{
				_MainWindow = new WindowMain();				
				System.Windows.Application.Current.MainWindow = _MainWindow;								
				
				//Init position & size
				System.Windows.Point initialPos = _PreferencesManager.GetWindowMainPosition();
				// A saved coordinate of -1 means no stored position, so the window is centred
				// instead. For example, (-1, 200) centres it.
				if (initialPos.X != -1 && initialPos.Y != -1)
				{
					_MainWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
					_MainWindow.Left = initialPos.X;
					_MainWindow.Top = initialPos.Y;
				}
				else
				{
					_MainWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
				}
				System.Windows.Size initialSize = _PreferencesManager.GetWindowMainSize();
				// A zero height or width keeps the size defined by the window itself.
				if (initialSize.Height != 0 && initialSize.Width != 0)
				{
					_MainWindow.Width = initialSize.Width;
					_MainWindow.Height = initialSize.Height;
				}

				//Show window
				_MainWindow.Show();
				_MainWindow.Activate();

				//Restore maximized state
				if (_PreferencesManager.GetWindowMainMaximized())
				{
					// Maximizing after the size is set and the window is shown leaves the stored
					// width and height as the size it restores to.
					_MainWindow.WindowState = System.Windows.WindowState.Maximized;					
				}
			}
		}

		/// <summary>
		/// Closes any open child windows before saving the main window's placement. Clearing
		/// _MainWindow afterwards lets OpenWindowMain build a new one.
		/// </summary>
		public void QuitWindows()
		{	
			CloseWindowAlert();
			CloseWindowAbout();
			CloseWindowRelocalisable();
			if (_MainWindow != null)
			{
				//save position & size
				_PreferencesManager.SetWindowMainPosition(new System.Windows.Point(_MainWindow.Left, _MainWindow.Top));
				// Size is stored only in the normal state, so a maximized session keeps the
				// previous normal size; position is stored in any state.
				if (_MainWindow.WindowState != System.Windows.WindowState.Maximized)
				{
					_PreferencesManager.SetWindowMainSize(new System.Windows.Size(_MainWindow.Width, _MainWindow.Height));
				}
				//Save maximized state
				_PreferencesManager.SetWindowMainMaximized(_MainWindow.WindowState == System.Windows.WindowState.Maximized);

				_MainWindow = null;
			}
		}
		
		public void OpenWindowAlert()
		{
			// Shows nothing while _WindowAlert is set, and only CloseWindowAlert clears it.
			// ShowDialog blocks until the dialog returns.
			if (_WindowAlert == null)
			{							 
				_WindowAlert = new WindowAlert();
				_WindowAlert.Owner = System.Windows.Application.Current.MainWindow;
				_WindowAlert.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
				// Alt+F4 is bound to CloseWindowAlert so that closing by keyboard also clears the
				// guard field.
				_WindowAlert.InputBindings.Add(new KeyBinding(new RelayCommand(x => CloseWindowAlert()), new KeyGesture(Key.F4, ModifierKeys.Alt)));

				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
				_WindowAlert.ShowDialog();
				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
			}
		}

		/// <summary>
		/// Clears the field even when no window exists, so QuitWindows can call it unconditionally.
		/// </summary>
		public void CloseWindowAlert()
		{			
			if (_WindowAlert != null)
			{
				_WindowAlert.LaunchClose();
			}
			_WindowAlert = null;
		}

		public string GetMediaPath()
		{
			return WCEngine.Instance.GetMediaPath();
		}
		public string GetPostcardPath()
		{
			return "";
		}

		public void OpenWindowAbout()
		{
			if (_WindowAbout == null)
			{							 
				_WindowAbout = new WindowAbout();
				_WindowAbout.Owner = System.Windows.Application.Current.MainWindow;
				_WindowAbout.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
				_WindowAbout.InputBindings.Add(new KeyBinding(new RelayCommand(x => CloseWindowAbout()), new KeyGesture(Key.F4, ModifierKeys.Alt)));

				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
				_WindowAbout.ShowDialog();
				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
			}
		}

		public void CloseWindowAbout()
		{			
			if (_WindowAbout != null)
			{
				_WindowAbout.LaunchClose();
			}
			_WindowAbout = null;
		}

		public void OpenWindowHelp()
		{
			// The help address joins the base, language and page format strings in that order,
			// filled with the version constant, the language preference and the fixed page id 501.
			string BaseUrl = string.Format(_BaseUrl, _VersionNumber);
			string LangUrl = string.Format(_LangUrl, Instance.PreferencesManager.GetLang());
			string PageUrl = string.Format(_PageUrl, 501);

			Uri uri;
			// Opens the address with the shell's default handler only when it parses as a URI;
			// otherwise nothing happens.
			if (Uri.TryCreate(string.Format("{0}{1}{2}", BaseUrl, LangUrl, PageUrl), UriKind.RelativeOrAbsolute, out uri))
			{
				System.Diagnostics.Process.Start(uri.ToString());
			}
		}

		public void OpenWindowRelocalisable(System.Collections.IList ListObj)
		{
			if (_WindowRelocalisable == null)
			{
				// Stops before any window is created when the view model rejects the given list.
				if (!VMWindowRelocalisable.GetInstance().SetListObj(ListObj))
				{
					return;
				}
				
				_WindowRelocalisable = new WindowRelocalisable();
				_WindowRelocalisable.Owner = System.Windows.Application.Current.MainWindow;
				_WindowRelocalisable.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
				_WindowRelocalisable.InputBindings.Add(new KeyBinding(new RelayCommand(x => CloseWindowRelocalisable()), new KeyGesture(Key.F4, ModifierKeys.Alt)));

				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
				_WindowRelocalisable.ShowDialog();
				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
			}
		}

		public void CloseWindowRelocalisable()
		{			
			if (_WindowRelocalisable != null)
			{
				_WindowRelocalisable.LaunchClose();
			}
			_WindowRelocalisable = null;
		}

        public string GetConverterName()
        {
            return String.Format("{0} Media Converter", WCTools.Version.ProductName());
        }
        
        /// <summary>
        /// Full dotted version string, unlike the separate parts reported to the engine.
        /// </summary>
        public string GetVersionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

		#region members var
		/// <summary>
		/// Lower-case and upper-case spellings are listed separately; mixed-case forms such as
		/// ".Jpg" are not in the list.
		/// </summary>
		public static string[] ImageExtension = 
		{
			".hdr",".HDR",
			".jpg", ".jpeg", ".jpe", ".jfif", ".JPG", ".JPEG", ".JPE", ".JFIF",
			".bmp", ".BMP",
			".png", ".PNG",
			".tga", ".TGA",
			".tif", ".tiff", ".TIF", ".TIFF",
			".psd", ".PSD",
			".epx", ".EPX"
		};
		private PreferencesManager _PreferencesManager;
		private WindowRelocalisable _WindowRelocalisable;
		private WindowAbout _WindowAbout;
		private WindowAlert _WindowAlert;
		private WindowMain _MainWindow;
		/// <summary>
		/// Non-null only during blocking mode; progress messages check it to decide whether to
		/// update.
		/// </summary>
		private ProgressWindow				_WProgress		= null;
		private const string _VersionNumber = "2021";
		private const string _BaseUrl = "http://help.product.example/{0}/Help/";
		private const string _LangUrl = "Solrator_HelpBook_w_{0}/SolratorHelp_S_{0}.htm";
		private const string _PageUrl = "#cshid={0}";
		/// <summary>
		/// Backing field for the lazily created instance returned by Instance.
		/// </summary>
		private static AppManager _Instance = null;	
		#endregion //members var
	}
}
