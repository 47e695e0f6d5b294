/*
 * Adds linear interpolation between a start value and an end value on top of the render-loop base.
 * StartAnimation stores an optional begin delay, a duration and the two values, then starts the
 * base clock. GetValueForTime holds the start value during the delay. After the delay it turns the
 * remaining time into a whole percentage of the duration and asks the subclass for the value at
 * that percentage. The percentage is capped at 100, and completion is reported once the duration
 * is reached. Subclasses interpolate double, GridLength, Thickness and Color values.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace WindowsStyle.Animations
{
    public abstract class RenderAnimation<T> : BaseRenderAnimation<T>
    {
        private TimeSpan _Duration;
        private TimeSpan _Begin;
        private T _ValueStart;
        private T _ValueEnd;
        /// <summary>
        /// Last value computed; it is returned while the begin delay runs and is reset to the start
        /// value on stop.
        /// </summary>
        private T _ValueTmp;

        protected RenderAnimation() { }

        protected abstract T CalculAnimationValue(double Percent);

        protected T ValueStart { get { return _ValueStart; } }

        protected T ValueEnd { get { return _ValueEnd; } }

        public void StartAnimation(TimeSpan begin, TimeSpan duration, T valueStart, T valueEnd)
        {
            _Begin = begin;
            _Duration = duration;
            _ValueStart = valueStart;
            _ValueTmp = _ValueStart;
            _ValueEnd = valueEnd;
            // Start is called last so that its immediate zero-time evaluation already sees the new
            // values.
            base.Start();
        }

        public void StartAnimation(TimeSpan duration, T valueStart, T valueEnd)
        {
            this.StartAnimation(TimeSpan.Zero, duration, valueStart, valueEnd);
        }

        protected override void PauseAnimation()
        {
            base.PauseAnimation();
        }

        protected override void ResumeAnimation()
        {
            base.ResumeAnimation();
        }

        protected override void StopAnimation()
        {
            base.StopAnimation();
            _ValueTmp = _ValueStart;
        }

        protected override bool GetValueForTime(TimeSpan CurrentTime, out T NewValue)
        {
            // Until the begin delay has elapsed, the start value is kept.
            if (CurrentTime < _Begin)
            {
                NewValue = _ValueTmp;
                return false;
            }
            CurrentTime -= _Begin;
            // A zero duration takes this branch as soon as the delay is over, so the division
            // below never divides by zero ticks.
            if (CurrentTime >= _Duration)
                _ValueTmp = CalculAnimationValue(100);
            else
                _ValueTmp = CalculAnimationValue((CurrentTime.Ticks * 100) / _Duration.Ticks);
            NewValue = _ValueTmp;
            return CurrentTime >= _Duration;
        }
    }

    public class DoubleRenderAnimation : RenderAnimation<double>
    {
        public DoubleRenderAnimation() { }

        protected override double CalculAnimationValue(double Percent)
        {
            // Example: start 1, end -300 at 75 percent gives 1 + (-301 × 75) / 100 = -224.75.
            return ValueStart + ((ValueEnd - ValueStart) * Percent) / 100;
        }
    }

    public class GridLengthRenderAnimation : RenderAnimation<GridLength>
    {
        public GridLengthRenderAnimation() { }

        protected override GridLength CalculAnimationValue(double Percent)
        {
            // Only the numeric Value is interpolated; the result is built with the single-argument
            // constructor, so the unit types of the start and end values are not carried over.
            return new GridLength(ValueStart.Value + ((ValueEnd.Value - ValueStart.Value) * Percent) / 100);
        }
    }

    public class ThicknessRenderAnimation : RenderAnimation<Thickness>
    {
        public ThicknessRenderAnimation() { }

        protected override Thickness CalculAnimationValue(double Percent)
        {
            // Each side is interpolated independently with the same percentage.
            return new Thickness() { Left = ValueStart.Left + ((ValueEnd.Left - ValueStart.Left) * Percent) / 100,
                                     Right = ValueStart.Right + ((ValueEnd.Right - ValueStart.Right) * Percent) / 100,
                                     Top = ValueStart.Top + ((ValueEnd.Top - ValueStart.Top) * Percent) / 100,
                                     Bottom = ValueStart.Bottom + ((ValueEnd.Bottom - ValueStart.Bottom) * Percent) / 100};
        }
    }

    public class ColorRenderAnimation : RenderAnimation<Color>
    {
        public ColorRenderAnimation() { }

        protected override Color CalculAnimationValue(double Percent)
        {
            // Channels are widened to int so the difference can be negative. Convert.ToByte rounds
            // the double result; for alpha going from 0 to 255 at 50 percent, 127.5 becomes 128.
            // With a percentage between 0 and 100 the result stays within 0 to 255.
            return new Color()
            {
                A = System.Convert.ToByte(System.Convert.ToInt32(ValueStart.A) + ((System.Convert.ToInt32(ValueEnd.A) - System.Convert.ToInt32(ValueStart.A)) * Percent) / 100),
                R = System.Convert.ToByte(System.Convert.ToInt32(ValueStart.R) + ((System.Convert.ToInt32(ValueEnd.R) - System.Convert.ToInt32(ValueStart.R)) * Percent) / 100),
                G = System.Convert.ToByte(System.Convert.ToInt32(ValueStart.G) + ((System.Convert.ToInt32(ValueEnd.G) - System.Convert.ToInt32(ValueStart.G)) * Percent) / 100),
                B = System.Convert.ToByte(System.Convert.ToInt32(ValueStart.B) + ((System.Convert.ToInt32(ValueEnd.B) - System.Convert.ToInt32(ValueStart.B)) * Percent) / 100)
            };
        }
    }
}
