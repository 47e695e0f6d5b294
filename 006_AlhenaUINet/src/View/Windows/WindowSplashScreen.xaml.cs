/*
 * The splash window picks the studio or render image from an Install.txt file beside the
 * executable. It closes through LaunchClose when SplahScreenExit is published.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using AlhenaUINet.Wrapper;
using Common.ViewModel;


namespace AlhenaUINet.View.Windows
{
	/// <summary>
	/// Interaction logic for WindowSplashScreen.xaml
	/// </summary>
	public partial class WindowSplashScreen : WindowTool
	{
		public WindowSplashScreen()
		{
			InitializeComponent();
			bool studio = true;

			//Put Render if Studio is Plugged
			string dir = System.Windows.Forms.Application.StartupPath;
			string installfilepath = Path.Combine(dir, "Install.txt");
			string cut = string.Empty;
			
			if (File.Exists(installfilepath))
				cut = File.ReadAllText(installfilepath);

			int flag = 0;
			// A missing, empty or non-numeric file leaves studio true; a parsed number shows the
			// studio image only when it equals 13, so "7" shows the render image.
			if (!string.IsNullOrEmpty(cut) && int.TryParse(cut, out flag))
				studio = flag == 13;
			
			if (studio)
			{
				this.ImageStudio.Visibility = Visibility.Visible;
				this.ImageRender.Visibility = Visibility.Collapsed;
			}
			else
			{
				this.ImageRender.Visibility = Visibility.Visible;
				this.ImageStudio.Visibility = Visibility.Collapsed;
			}


			// Dispatcher.Invoke runs LaunchClose on this window's dispatcher thread, whatever
			// thread publishes the message.
			Messager<EActionType>.Subscribe(EActionType.SplahScreenExit,
				(arg) => Dispatcher.Invoke(new Action(() => LaunchClose()))
			);
		}

		protected override void CloseAnimationCompleted(object sender, EventArgs e)
		{
			base.CloseAnimationCompleted(sender, e);
			// Once the close animation ends, every dispatcher frame is asked to exit, including
			// nested ones.
			Dispatcher.ExitAllFrames();
		}
	}
}
