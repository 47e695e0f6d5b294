/*
 * The home screen control, which keeps its history list in step with documents through messenger
 * subscriptions. Publishing OpenStartAnimation hides the history scroll and CloseDocument shows it
 * again. Dropping one existing file that PluginManager accepts publishes OpenStartAnimation with
 * that recent file, so the drop also hides the history. On load, the top part and news panel slide
 * down into place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AlhenaUINet.Controls;
using WindowsStyle.EventCommunication;
using AlhenaUINet.View.Windows;
using AlhenaUINet.Wrapper;
using WindowsStyle.Controls;
using System.Windows.Controls.Primitives;
using WindowsStyle.Animations;
using System.IO;

namespace AlhenaUINet.View
{
	/// <summary>
	/// Interaction logic for UCHome.xaml
	/// </summary>
	public partial class UCHome : NotifierControl
	{
		public UCHome()
		{
			InitializeComponent();

			Messager<EActionType>.Subscribe(EActionType.OpenStartAnimation, this, (arg) =>
				{
					HistoryScroll.Visibility = System.Windows.Visibility.Collapsed; 
				});
			Messager<EActionType>.Subscribe(EActionType.CloseDocument, this, (arg) =>
				{
					HistoryScroll.Visibility = System.Windows.Visibility.Visible;
				});


		}
		~UCHome()
		{
			Messager<EActionType>.Unsubscribe(EActionType.OpenStartAnimation, this);
			Messager<EActionType>.Unsubscribe(EActionType.CloseDocument, this);
		}

		private void UserControl_Drop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			if (data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] filenames = (string[])data.GetData(DataFormats.FileDrop);
				// Dropping several files or a path that doesn't exist does nothing.
				if (filenames.Length == 1 && File.Exists(filenames[0]))
				{
					Common.ViewModel.Items.RecentFile rf = PluginManager.GetValidRecentFile(filenames[0]);
					if (rf != null)
						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenStartAnimation, rf));
				}
			}
		}

		private void UCHome_Loaded(object sender, RoutedEventArgs e)
		{
			Top_Part.Visibility = Visibility.Visible;
			DoubleRenderAnimation anim = new DoubleRenderAnimation();
			anim.Initialize(Top_Part.RenderTransform, "Y");
			// Slides the top part from 100 units above its place to its place over 0.3 seconds;
			// the news panel starts 200 units up.
			anim.StartAnimation(TimeSpan.FromSeconds(0.3), -100, 0);

			UCNews.Visibility = Visibility.Visible;
			anim = new DoubleRenderAnimation();
			anim.Initialize(UCNews.RenderTransform, "Y");
			anim.StartAnimation(TimeSpan.FromSeconds(0.3), -200, 0);
		}
	}
}
