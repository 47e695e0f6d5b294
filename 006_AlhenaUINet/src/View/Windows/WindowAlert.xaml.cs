/*
 * WPF code-behind for the alert window, a WindowTool subclass whose constructor only calls
 * InitializeComponent to load its paired XAML markup.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using WindowsStyle.Commands;
using WindowsStyle.Controls;
using WindowsStyle;
using AlhenaUINet.Wrapper;
using Renderer;
using Renderer.validity;


/* WindowAlert Render View */


namespace AlhenaUINet.View.Windows
{
	public partial class WindowAlert : WindowTool
	{
		public  WindowAlert()
		{
			this.InitializeComponent();
		}
	}
}
