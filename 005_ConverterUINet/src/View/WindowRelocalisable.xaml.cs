/*
 * Code-behind of the relocalisable window, bound on creation to the shared VMWindowRelocalisable
 * singleton.
 */
using WindowsStyle.Controls;
using ConverterUINet.ViewModel;

namespace ConverterUINet.View
{
	/// <summary>
	/// Logique d'interaction pour WindowRelocalisable.xaml
	/// </summary>
	public partial class WindowRelocalisable : WindowTool
	{
		public WindowRelocalisable()
		{
			InitializeComponent();
			DataContext = VMWindowRelocalisable.GetInstance();
		}
	}
}
