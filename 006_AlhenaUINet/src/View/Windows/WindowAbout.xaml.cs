/*
 * Code-behind for the About tool window; it only loads its layout from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;
using CommonDomaine.Tools;

namespace AlhenaUINet.View.Windows
{
	public partial class WindowAbout : WindowTool
	{
		#region constructor
		public WindowAbout()
		{
			InitializeComponent();
		}
		#endregion
	}
}
