using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Angle slider drawn as a dial (Themes/Generic.xaml): pressing and dragging on it sets Value
    /// to the angle of the pointer around the centre, 0 at the top, clockwise, in degrees. Like
    /// CustomSlider it tells the Notifier in its DataContext when the drag starts, moves and ends.
    /// </summary>
    public class CircleSlider : Slider
    {
        private readonly BaseNotifierControl _BaseNotifierControl;
        private bool _IsDragging;

        static CircleSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CircleSlider), new FrameworkPropertyMetadata(typeof(CircleSlider)));
            MinimumProperty.OverrideMetadata(typeof(CircleSlider), new FrameworkPropertyMetadata(0.0));
            MaximumProperty.OverrideMetadata(typeof(CircleSlider), new FrameworkPropertyMetadata(360.0));
        }

        public CircleSlider()
        {
            _BaseNotifierControl = new BaseNotifierControl(this);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (!IsEnabled)
                return;
            _IsDragging = true;
            CaptureMouse();
            Notifier Current = _BaseNotifierControl.Notifier;
            if (Current != null)
                Current.OnStartManipulation(this);
            SetAngle(e.GetPosition(this));
            e.Handled = true;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (_IsDragging)
                SetAngle(e.GetPosition(this));
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            if (_IsDragging)
            {
                _IsDragging = false;
                ReleaseMouseCapture();
                Notifier Current = _BaseNotifierControl.Notifier;
                if (Current != null)
                    Current.OnStopManipulation(this);
                e.Handled = true;
            }
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            Notifier Current = _BaseNotifierControl.Notifier;
            if (_IsDragging && Current != null)
                Current.OnManipulate(this);
        }

        /// <summary>
        /// The pointer's angle around the centre, mapped onto Minimum..Maximum.
        /// </summary>
        private void SetAngle(Point Position)
        {
            double X = Position.X - ActualWidth / 2;
            double Y = Position.Y - ActualHeight / 2;
            if (X == 0 && Y == 0)
                return;
            // Atan2(X, -Y) is 0 straight up and grows clockwise, as screen Y points down.
            double Angle = Math.Atan2(X, -Y) * 180 / Math.PI;
            if (Angle < 0)
                Angle += 360;
            Value = Minimum + (Maximum - Minimum) * Angle / 360;
        }
    }
}
