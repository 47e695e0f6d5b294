/*
 * Interpolates between two values over a timed span without any render-loop subscription: callers
 * pass a time and receive the value, plus whether the span has ended. Unlike RenderAnimation, the
 * percentage is measured from time zero against Begin + Duration, so Begin lengthens the
 * interpolation rather than holding the start value.
 */
using System;
using System.Windows;

namespace WindowsStyle.Animations
{
    public abstract class RenderFrame<T>
    {
        private TimeSpan _Duration;
        private TimeSpan _Begin;
        private T _ValueStart;
        private T _ValueEnd;
        private T _ValueTmp;

        public RenderFrame(TimeSpan Begin, TimeSpan Duration, T ValueStart, T ValueEnd)
        {
            _Begin = Begin;
            _Duration = Duration;
            _ValueEnd = ValueEnd;
            _ValueStart = ValueStart;
        }

        public RenderFrame(TimeSpan Duration, T ValueStart, T ValueEnd)
            : this(TimeSpan.Zero, Duration, ValueStart, ValueEnd) { }

        protected abstract T CalculAnimationValue(double Percent);

        protected T ValueStart { get { return _ValueStart; } }

        protected T ValueEnd { get { return _ValueEnd; } }

        public TimeSpan Begin
        {
            get { return _Begin; }
        }

        public TimeSpan Duration
        {
            get { return _Duration; }
        }

        public Boolean GetValueForTime(TimeSpan CurrentTime, out T NewValue)
        {
            // Example: with Begin 100 ms and Duration 100 ms, a time of 50 ms gives 50 × 100 / 200
            // = 25 percent, truncated by long division. When Begin + Duration is zero, any
            // non-negative time takes this branch.
            if (CurrentTime >= _Begin + _Duration)
                _ValueTmp = CalculAnimationValue(100);
            else
                _ValueTmp = CalculAnimationValue((CurrentTime.Ticks * 100) / (_Begin + _Duration).Ticks);
            NewValue = _ValueTmp;
            return CurrentTime >= _Begin + _Duration;
        }
    }

    public class LinearDoubleRenderFrame : RenderFrame<double>
    {
        public LinearDoubleRenderFrame(TimeSpan Begin, TimeSpan Duration, double ValueStart, double ValueEnd) : base(Begin, Duration, ValueStart, ValueEnd) { }

        public LinearDoubleRenderFrame(TimeSpan Duration, double ValueStart, double ValueEnd) : base(TimeSpan.Zero, Duration, ValueStart, ValueEnd) { }

        protected override double CalculAnimationValue(double Percent)
        {
            // Linear: 0 percent yields ValueStart and 100 yields ValueEnd.
            return ValueStart + ((ValueEnd - ValueStart) * Percent) / 100;
        }
    }
}
