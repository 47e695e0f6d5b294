/*
 * Plays a sequence of frames one after another on top of BaseRenderAnimation. AddFrame builds the
 * list, and Start rewinds to the first frame. GetValueForTime asks the current frame for the value
 * and moves to the next frame once that frame returns true. It reports completion when every frame
 * has done so.
 */
using System;
using System.Collections.Generic;

namespace WindowsStyle.Animations
{
    public class RenderFrameAnimation<T> : BaseRenderAnimation<T>
    {
        #region Property
        private List<RenderFrame<T>> _Frames;
        private int _Index;
        #endregion


        public RenderFrameAnimation()
        {
            _Frames = new List<RenderFrame<T>>();
        }

        public void Start()
        {
            // The list must not be empty, because GetValueForTime reads _Frames[_Index] with no
            // bounds check.
            if (_Frames.Count == 0) throw new ArgumentException("No Frame");
            _Index = 0;
            base.Start();
        }
        public void PauseAnimation()
        {
            base.PauseAnimation();
        }
        public void ResumeAnimation()
        {
            base.ResumeAnimation();
        }
        public void StopAnimation()
        {
            base.StopAnimation();
        }

        public void AddFrame(RenderFrame<T> FrameToAdd)
        {
            _Frames.Add(FrameToAdd);
        }

        protected override bool GetValueForTime(TimeSpan CurrentTime, out T NewValue)
        {
            // For example, with two frames: the first returning true sets _Index to 1 and returns
            // false, and the second returning true sets it to 2 and returns true.
            if (_Frames[_Index].GetValueForTime(CurrentTime, out NewValue))
                _Index++;

            return _Index >= _Frames.Count;
        }
    }
}
