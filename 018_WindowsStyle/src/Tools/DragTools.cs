using System;
using System.Windows;
using System.Windows.Input;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Where a drag started, in the coordinates of the window holding the dragged element.
    /// </summary>
    public class DragPointEventArgs : EventArgs
    {
        public Point DragPoint { get; private set; }

        public DragPointEventArgs(Point DragPoint)
        {
            this.DragPoint = DragPoint;
        }
    }

    /// <summary>
    /// Tells when a press of the left button on an element turns into a drag: hook
    /// ListenPreviewMouseDown to the element's PreviewMouseLeftButtonDown and ListenMouseMove to
    /// its MouseMove; DragCompleted is raised, with the pressed point, once the pointer has moved
    /// past the system's drag distance with the button held.
    /// </summary>
    public class DragTools
    {
        private bool _IsPressed;
        private Point _StartPoint;
        private Point _StartPointInWindow;

        public event EventHandler<DragPointEventArgs> DragCompleted;

        public MouseButtonEventHandler ListenPreviewMouseDown()
        {
            return Element_PreviewMouseDown;
        }

        public MouseEventHandler ListenMouseMove()
        {
            return Element_MouseMove;
        }

        private static IInputElement WindowOf(object Element)
        {
            DependencyObject Current = Element as DependencyObject;
            Window Owner = Current != null ? Window.GetWindow(Current) : null;
            return Owner != null ? (IInputElement)Owner : Element as IInputElement;
        }

        private void Element_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _IsPressed = true;
            _StartPoint = e.GetPosition(sender as IInputElement);
            _StartPointInWindow = e.GetPosition(WindowOf(sender));
        }

        private void Element_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_IsPressed)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _IsPressed = false;
                return;
            }
            Vector Moved = e.GetPosition(sender as IInputElement) - _StartPoint;
            if (Math.Abs(Moved.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(Moved.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                _IsPressed = false;
                EventHandler<DragPointEventArgs> Handler = DragCompleted;
                if (Handler != null)
                    Handler(sender, new DragPointEventArgs(_StartPointInWindow));
            }
        }
    }
}
