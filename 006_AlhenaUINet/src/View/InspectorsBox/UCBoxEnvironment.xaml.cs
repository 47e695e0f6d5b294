/*
 * Lets a background image be set by dropping a file or text onto this environment inspector box,
 * and lets Delete reset the background choice. Both drop handlers share DropImage, which writes to
 * the shared VMBoxEnvironment instance. Clicking a gradient element gives it keyboard focus, so
 * its KeyDown handler can then receive Delete.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlhenaUINet.Mouldings;
using AlhenaUINet.Mouldings.Controls;
using AlhenaUINet.ViewModel;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel.InspectorsBox;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxEnvironment : WindowsStyle.Controls.NotifierControl
	{
		public UCBoxEnvironment()
		{
			InitializeComponent();
		}

		private void Button_PreviewDrop(object sender, DragEventArgs e)
		{
			DropImage(e);
		}

		private void ImageViewer_Drop(object sender, DragEventArgs e)
		{
			DropImage(e);
		}

		/// <summary>
		/// Takes either a file-drop list or a plain string. A string is treated as a single path.
		/// It acts only when exactly one path results. Multi-file drops and unknown formats are
		/// ignored.
		/// </summary>
		private void DropImage(DragEventArgs e)
		{
			System.Windows.IDataObject Data = e.Data;
			string[] Paths = null;

			if (Data.GetDataPresent(DataFormats.FileDrop))
			{
				Paths = (string[])Data.GetData(DataFormats.FileDrop);
			}
			else if (Data.GetDataPresent(typeof(string)))
			{
				Paths = new string[] { (string)Data.GetData(typeof(string)) };
			}
			if (Paths != null && Paths.Length == 1)
			{
				VMBase.GetInstance<VMBoxEnvironment>().BackgroundPopupIndex = 2;
				VMBase.GetInstance<VMBoxEnvironment>().BackgroundUrl = Paths[0];
			}
		}

        private void GradElem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Without focus the element would not receive the KeyDown that handles Delete.
            IInputElement element = sender as IInputElement;
            element.Focus();
        }

        private void GradElem_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled stops Delete from routing further once the popup index is
            // reset to 0.
            if (e.Key == Key.Delete)
            {
                VMBase.GetInstance<VMBoxEnvironment>().BackgroundPopupIndex = 0;
                e.Handled = true;
            }
        }

	}
}
