using WindowsStyle.Controls;

namespace ConverterUINet.ViewModel
{
	/// <summary>
	/// Logique d'interaction pour WindowAbout.xaml
	/// </summary>
	public partial class WindowAbout : WindowTool
	{
		public WindowAbout()
		{
			InitializeComponent();
			DataContext = VMWindowAbout.GetInstance();
		}
	}
}
