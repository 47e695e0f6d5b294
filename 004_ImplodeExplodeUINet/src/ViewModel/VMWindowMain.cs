/*
 * View model for the main window's menu: label strings, an IsMenuOpen flag, a version and app name
 * read on each get, and the Help, About and Quit commands. Every command closes the menu. Help and
 * About hand off to AppManager, and Quit closes the application's main window.
 */
using ImplodeExplodeUINet.Wrapper;
using System;
using System.Windows;
using System.Windows.Input;
using WindowsStyle.Commands;

namespace ImplodeExplodeUINet.ViewModel
{
	public class VMWindowMain : VMBase<VMWindowMain>
	{
		private Boolean _IsMenuOpen;

		#region Properties

		private String _QuitString;
		private String _HelpString;
		private String _PropertiesString;

		public String HelpString
		{
			get { return _HelpString; }
			set { _HelpString = value; OnPropertyChanged("HelpString"); }
		}

		public String PropertiesString
		{
			get { return _PropertiesString; }
			set { _PropertiesString = value; OnPropertyChanged("PropertiesString"); }
		}

		public String QuitString
		{
			get { return _QuitString; }
			set { _QuitString = value; OnPropertyChanged("QuitString"); }
		}

		public Boolean IsMenuOpen
		{
			get { return _IsMenuOpen; }
			set { _IsMenuOpen = value; OnPropertyChanged("IsMenuOpen"); }
		}

		public String Version
		{
			get
			{
				System.Version Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				return Version.ToString();
			}
		}

		public String AppName
		{
			get { return String.Format("{0} Implode Explode", WCTools.Version.ProductName()); }
		}

		/// <summary>
		/// Each getter returns a new RelayCommand. The menu flag is cleared after the window opens,
		/// and for Quit it is cleared before the main window closes.
		/// </summary>
		public ICommand Help { get { return new RelayCommand(x => { AppManager.Instance.OpenWindowHelp(); IsMenuOpen = false; }); } }
		public ICommand About { get { return new RelayCommand(x => { AppManager.Instance.OpenWindowAbout(); IsMenuOpen = false; }); } }
		public ICommand Quit { get { return new RelayCommand(x => { IsMenuOpen = false; Application.Current.MainWindow.Close(); }); } }

		#endregion

		protected override void Init()
		{
			base.Init();
		}
	}
}
