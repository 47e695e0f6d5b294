/*
 * Code-behind for the location dialog, which shows a map inside a scroll viewer that pans with a
 * middle-button drag and zooms with the wheel from 1x to 5x. Opening the dialog resets its view
 * model and lifts it above its siblings. A middle press records the pointer and captures the
 * mouse, mouse moves scroll by the pointer's movement, and the release ends the drag. When a zoom
 * changes the scroll extent, the scroll handler rescales the offsets.
 */
using AlhenaUINet.ViewModel;
using AlhenaUINet.ViewModel.InspectorsDialogs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogLocation : DialogControl
	{
        /// <summary>
        /// True only between a middle press and its release; mouse moves pan only while it is set.
        /// </summary>
        private bool _MiddlePressed = false;
        private Point _LastPoint = new Point();
        private double _ZoomIndex = 1;

        public UCDialogLocation()
		{
			InitializeComponent();
		}

        protected override void Open()
        {
            base.Open();
            ((VMDialogLocation)(VMBase.GetInstance<VMDialogLocation>())).Reset();            
            Panel.SetZIndex(this, 100);
        }

        private void SViewer_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Pressed && e.ChangedButton == MouseButton.Middle)
            {
                _LastPoint = e.GetPosition(SViewer);
                _MiddlePressed = true;
                e.Handled = true;
                // Capturing the mouse keeps moves and the release arriving even when the pointer
                // leaves the viewer during a drag.
                SViewer.CaptureMouse();
            }
        }

        private void SViewer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Released && e.ChangedButton == MouseButton.Middle)
            {
                _MiddlePressed = false;
                e.Handled = true;
                SViewer.ReleaseMouseCapture();
            }
        }

        private void SViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (_MiddlePressed && e.MiddleButton == MouseButtonState.Pressed && e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released)
            {
                Point newPoint = e.GetPosition(SViewer);
                double dX = newPoint.X - _LastPoint.X;
                double dY = newPoint.Y - _LastPoint.Y;
                // Subtracting the delta makes the content follow the pointer: a drag 10 px to the
                // right lowers the horizontal offset by 10.
                SViewer.ScrollToHorizontalOffset(SViewer.HorizontalOffset - dX);
                SViewer.ScrollToVerticalOffset(SViewer.VerticalOffset - dY);
                _LastPoint = newPoint;
            }
        }

        private void SViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0)
            {
                double oldH = e.ExtentHeight - e.ExtentHeightChange;
                double oldW = e.ExtentWidth - e.ExtentWidthChange;
                // Keeps the same relative position and then adds a quarter of the growth. For
                // example, offset 100 with the extent going from 400 to 600 gives 100*600/400 +
                // 200/4 = 200.
                double newOffsetX = (e.HorizontalOffset * e.ExtentWidth / oldW) + (e.ExtentWidthChange / 4);
                double newOffsetY = (e.VerticalOffset * e.ExtentHeight / oldH) + (e.ExtentHeightChange / 4);
                // These checks skip a scroll when the result is NaN, such as 0/0 when both the old
                // extent and the offset are zero.
                if (!double.IsNaN(newOffsetX)) SViewer.ScrollToHorizontalOffset(newOffsetX);
                if (!double.IsNaN(newOffsetY)) SViewer.ScrollToVerticalOffset(newOffsetY);
            }
        }

        /// <summary>
        /// Every wheel event moves the zoom by 0.2 whatever its delta, clamped to 1..5, so starting
        /// from 1, five notches up reach 2.
        /// </summary>
        private void ZoomSlider(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta < 0)
            {
                _ZoomIndex -= 0.2;
            }
            else
            {
                _ZoomIndex += 0.2;
            }

            if (_ZoomIndex < 1) _ZoomIndex = 1; 
            if (_ZoomIndex > 5) _ZoomIndex = 5; 
            (IMap.LayoutTransform as System.Windows.Media.ScaleTransform).ScaleX = _ZoomIndex;
            (IMap.LayoutTransform as System.Windows.Media.ScaleTransform).ScaleY = _ZoomIndex;

            // Marks the wheel event handled so nothing else on its route also acts on it.
            e.Handled = true;
        }
	}
}
