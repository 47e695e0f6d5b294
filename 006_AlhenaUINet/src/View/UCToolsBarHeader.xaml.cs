/*
 * Header toolbar code-behind with no logic of its own: the constructor only builds the
 * XAML-defined content, and behaviour comes from NotifierControl.
 */
using WindowsStyle.Tools;
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;
using AlhenaUINet.ViewModel;
using WindowsStyle.Tools;

namespace AlhenaUINet.View
{
	/// <summary>
	/// Logique d'interaction pour UCToolsBarHeader.xaml
	/// </summary>
	public partial class ToolsBarHeader : NotifierControl
	{
        public ToolsBarHeader()
		{
            this.InitializeComponent();
		}
	}
}
