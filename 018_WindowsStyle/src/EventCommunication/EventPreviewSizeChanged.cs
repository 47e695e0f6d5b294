/*
 * Holds two doubles, a centre and a size, behind plain get/set properties. They are set together
 * by the two-argument constructor or one by one afterwards.
 */
using System.Windows;

namespace WindowsStyle.EventCommunication
{
    /// <summary>
    /// Event
    /// </summary>
    public class EventPreviewSizeChanged
    {
        public double Center
        {
            get
            {
                return _Center;
            }
            set
            {
                _Center = value;
            }
        }
        public double Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }
        private double _Size;
        private double _Center;

        /// <summary>
        /// Event
        /// </summary>
        /// <param name="Center"></param>
        /// <param name="Size"></param>
        public EventPreviewSizeChanged(double Center, double Size) { this.Center = Center; this.Size = Size; }
        /// <summary>
        /// Leaves both values at 0 until the setters fill them.
        /// </summary>
        public EventPreviewSizeChanged() { }
    }
}
