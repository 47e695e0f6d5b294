/*
 * Code-behind for the gallery view with no logic of its own: the constructor only builds the
 * XAML-defined content, and any remaining behaviour is inherited from NotifierControl.
 */
using WindowsStyle.Tools;
using System.Windows;
using WindowsStyle.Controls;
using AlhenaUINet.Controller.IC_Gallery;
using System.Windows.Controls;
using AlhenaUINet.ViewModel.Medias;
using System.Windows.Threading;
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewController;
using WindowsStyle.Controls.MessageBoxE;
using AlhenaUIGallery.Enumeration;

namespace AlhenaUINet.View.Medias
{
	/// <summary>
	/// Logique d'interaction pour UCGallery.xaml
	/// </summary>
	public partial class UCGallery : NotifierControl
	{
        public UCGallery()
		{
			this.InitializeComponent();
		}
	}
}
