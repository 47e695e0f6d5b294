/*
 * Holds a native movie time object behind a disposable managed class. The constructor creates the
 * native object, the frame, time and rate methods pass straight to native functions on the held
 * pointer, and Dispose releases it.
 */
using System;
using RendererWrapper;

namespace Renderer
{
    public partial class WCMovieTime : IDisposable
    {
        private unsafe XCMovieTime* time;

        public unsafe WCMovieTime()
        {
            // Creation has two steps: XCMovieTime_alloc reserves the object and
            // XCMovieTime_Allocate initializes it. If the second step throws, constructed stays
            // false and the finally block frees the reserved memory. A null from the first step
            // leaves time null.
            var temphandle = (XCMovieTime*)XCMovieTime_alloc();
            bool constructed = false;
            XCMovieTime* handle;
            try
            {
                handle = temphandle != null ? XCMovieTime_Allocate(temphandle) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    XCMovieTime_free(temphandle);
            }
            time = handle;
        }

        public unsafe int GetTimeAsFrames()
        {
            return XCMovieTime_GetTimeAsFrames(time);
        }

        public unsafe void SetTime(int minutes, int seconds, int frames)
        {
            XCMovieTime_SetTime(time, minutes, seconds, frames);
        }

        public unsafe void SetTimeAsFrame(int inFrame)
        {
            XCMovieTime_SetTimeAsFrame(time, inFrame);
        }

        public unsafe void SetFramePerSecond(int fps)
        {
            XCMovieTime_SetFramePerSecond(time, fps);
        }

        public unsafe int GetFramePerSecond()
        {
            return XCMovieTime_GetFramePerSecond(time);
        }

        #region Properties
        public unsafe XCMovieTime* Time
        {
            get { return time; }
            set { time = value; }
        }
        #endregion

        #region IDisposable implementation
        protected virtual unsafe void Dispose(bool disposing)
        {
            // Only the disposing path releases the native object. Nulling time afterwards makes a
            // repeated Dispose do nothing.
            if (disposing && time != null)
            {
                RendererWrapper.CInterface.XCMovieTime_dealloc(time);
                time = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 
        #endregion
    }
}
