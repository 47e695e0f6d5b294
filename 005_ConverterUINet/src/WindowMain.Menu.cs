using System.Windows;
using ConverterUINet.Wrapper;

namespace ConverterUINet
{
	/// <summary>
	/// The main window's title and the entries of its menu.
	/// </summary>
	public partial class WindowMain
	{
		private void WindowMain_Loaded(object sender, RoutedEventArgs e)
		{
			Title = AppManager.Instance.GetConverterName();
		}

		private void MenuAbout_Click(object sender, RoutedEventArgs e)
		{
			TBMenu.IsChecked = false;
			AppManager.Instance.OpenWindowAbout();
		}

		private void MenuHelp_Click(object sender, RoutedEventArgs e)
		{
			TBMenu.IsChecked = false;
			AppManager.Instance.OpenWindowHelp();
		}

		/// <summary>
		/// Closing the main window ends the program; its Closing handler releases the media manager.
		/// </summary>
		private void MenuQuit_Click(object sender, RoutedEventArgs e)
		{
			TBMenu.IsChecked = false;
			Close();
		}
	}
}
