using System.Windows;
using System.Windows.Controls;

namespace ProtectionUINet.View
{
	/// <summary>
	/// Interaction logic for UCProtection.xaml
	/// </summary>
	public partial class UCProtection : UserControl
	{
		/// <summary>
		/// Only loads the XAML markup; no state or handlers are attached here.
		/// </summary>
		public UCProtection()
		{
			this.InitializeComponent();
		}
	}
}
