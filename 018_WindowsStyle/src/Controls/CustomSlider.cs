using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Slider that tells the Notifier in its DataContext when a drag of its thumb starts, moves
    /// the value and ends, so that one drag makes one undo step.
    /// </summary>
    public class CustomSlider : Slider
    {
        private readonly BaseNotifierControl _BaseNotifierControl;
        private bool _IsDragging;

        public CustomSlider()
        {
            _BaseNotifierControl = new BaseNotifierControl(this);
        }

        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            _IsDragging = true;
            Notifier Current = _BaseNotifierControl.Notifier;
            if (Current != null)
                Current.OnStartManipulation(this);
            base.OnThumbDragStarted(e);
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            // The bound value is written first, then the view model learns that the drag moved.
            base.OnValueChanged(oldValue, newValue);
            Notifier Current = _BaseNotifierControl.Notifier;
            if (_IsDragging && Current != null)
                Current.OnManipulate(this);
        }

        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            base.OnThumbDragCompleted(e);
            _IsDragging = false;
            Notifier Current = _BaseNotifierControl.Notifier;
            if (Current != null)
                Current.OnStopManipulation(this);
        }
    }
}
