using WindowsStyle.Controls;
using ConverterUINet.ViewModel;

namespace ConverterUINet.View
{
	/// <summary>
	/// Logique d'interaction pour WindowAlert.xaml
	/// </summary>
	public partial class WindowAlert : WindowTool
	{
		public WindowAlert()
		{
			InitializeComponent();
			DataContext = VMWindowAlert.GetInstance();
		}
	}
}
