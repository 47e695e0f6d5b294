/*
 * Animates a WPF Visibility, which has no in-between values, by holding the start value and
 * switching to the end value.
 */
using System;

namespace WindowsStyle.Animations
{
    public class VisibilityRenderFrame : RenderFrame<System.Windows.Visibility>
    {
        #region Constructors

        public VisibilityRenderFrame(TimeSpan Begin, TimeSpan Duration, System.Windows.Visibility ValueStart, System.Windows.Visibility ValueEnd) : base(Begin, Duration, ValueStart, ValueEnd) { }
        /// <summary>
        /// Starts the frame at time zero.
        /// </summary>
        public VisibilityRenderFrame(TimeSpan Duration, System.Windows.Visibility ValueStart, System.Windows.Visibility ValueEnd) : base(TimeSpan.Zero, Duration, ValueStart, ValueEnd) { }

        #endregion


        protected override System.Windows.Visibility CalculAnimationValue(double Percent)
        {
            // Only exactly 100 gives ValueEnd, so 99.9 still gives ValueStart.
            if (Percent != 100) return ValueStart;
            return ValueEnd;
        }
    }
}
