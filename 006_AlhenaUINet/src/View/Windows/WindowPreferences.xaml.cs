using System;

using WindowsStyle.Controls;
using Renderer;


/* New Object RT PREFERENCES ENGINE Windows Tool Render View */

namespace AlhenaUINet.View.Windows
{
    public partial class WindowPreferences : WindowTool
	{
		/// <summary>
		/// Builds the parts declared in the XAML. The class holds no logic of its own.
		/// </summary>
		public  WindowPreferences()
		{
			this.InitializeComponent();
		}
	}
}
