/*
 * Drives a property animation frame by frame from the WPF render loop. Initialize resolves a
 * public property of type T with a setter on the target object by reflection. Start subscribes to
 * CompositionTarget.Rendering and records the start time. On each frame the subclass's
 * GetValueForTime returns the value for the elapsed time, and that value is written through the
 * setter. When the subclass reports completion, the handler unsubscribes and AnimationCompleted is
 * raised. Pause and resume keep the clock by storing the elapsed time and shifting the start time
 * back by it.
 */
using System;
using System.Windows.Media;
using System.Reflection;

namespace WindowsStyle.Animations
{
    public abstract class BaseRenderAnimation<T>
    {
        private Object _ElementToAnimate;
        private bool _Started = false;
        /// <summary>
        /// Setter of the animated property, resolved by Initialize; while it is null, computed
        /// values are not written anywhere.
        /// </summary>
        private MethodInfo _MInfo;
        private DateTime _Time;
        private TimeSpan _Elapsed;
        
        public event EventHandler AnimationCompleted;

        /// <summary>
        /// Returns true once the animation has reached its end; the value returned on that call is
        /// still applied before the animation stops.
        /// </summary>
        protected abstract Boolean GetValueForTime(TimeSpan CurrentTime, out T NewValue);

        protected BaseRenderAnimation() { }

        public void Initialize(Object ElementToAnimate, string PropertyToAnimate)
        {
            _MInfo = null;
            _Started = false;
            _ElementToAnimate = ElementToAnimate;
            GetValidProperty(PropertyToAnimate);
        }

        protected virtual void Start()
        {
            // Removing the handler before adding it keeps a single subscription when Start is
            // called again on a running animation.
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
            CompositionTarget.Rendering += CompositionTarget_Rendering;
            _Time = DateTime.Now;
            _Started = true;
            // Applies the value for zero elapsed time at once, so the start state is shown before
            // the first render tick; a subclass that is already complete at zero stops here.
            ChangeValue(TimeSpan.Zero);
        }

        protected virtual void ResumeAnimation()
        {
            // Resuming moves the clock start forward, so elapsed time continues from where it paused.
            if (!_Started)
                _Time = DateTime.Now - _Elapsed;
            _Started = true;
        }

        protected virtual void PauseAnimation()
        {
            // Elapsed time is only captured while running, so a second pause keeps the first
            // pause's value.
            if (_Started)
                _Elapsed = DateTime.Now - _Time;
            _Started = false;
        }

        protected virtual void StopAnimation()
        {
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
            _Started = false;
        }

        protected virtual void OnAnimationCompleted()
        {
            if (AnimationCompleted != null)
                AnimationCompleted(this, new EventArgs());
        }

        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // While paused, the handler stays subscribed but does nothing.
            if (_Started)
                ChangeValue(DateTime.Now - _Time);
        }

        private void ChangeValue(TimeSpan Diff)
        {
            T NewValue;
            Boolean Completed = GetValueForTime(Diff, out NewValue);
            if (_MInfo != null)
                _MInfo.Invoke(_ElementToAnimate, new object[] { NewValue });
            if (Completed)
            {
                StopAnimation();
                OnAnimationCompleted();
            }
        }

        private void GetValidProperty(string PropertyToAnimate)
        {
            // The lookup uses the runtime type and requires the property type to equal T exactly;
            // for example, a double property fits only a double animation. Each failed check
            // throws ArgumentException.
            System.Reflection.PropertyInfo Linfo = _ElementToAnimate.GetType().GetProperty(PropertyToAnimate);
            if (Linfo != null)
            {
                if (Linfo.PropertyType.Equals(typeof(T)))
                {
                    _MInfo = Linfo.GetSetMethod();
                    if (_MInfo == null)
                        throw new System.ArgumentException(string.Format("Property {0} does not implement Set accessors.", PropertyToAnimate));
                }
                else
                    throw new System.ArgumentException(string.Format("Property {0} is not a {1}.", PropertyToAnimate, typeof(T)));
            }
            else
                throw new System.ArgumentException(string.Format("Property {0} not Found in {1}.", PropertyToAnimate, _ElementToAnimate));
        }
    }
}
