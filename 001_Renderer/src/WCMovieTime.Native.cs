/*
 * Private static wrappers that forward each call unchanged to the engine's CInterface functions
 * for a native movie time. They cover allocating memory, setting a time up in it, freeing it, and
 * reading or setting the time as minutes, seconds and frames, as a single frame count, or as a
 * frame rate.
 */
using RendererWrapper;

namespace Renderer
{
	public partial class WCMovieTime
	{
		// The engine's C interface, as this class calls it.

		private static unsafe void* XCMovieTime_alloc()
		{
			return CInterface.XCMovieTime_alloc();
		}

		private static unsafe XCMovieTime* XCMovieTime_Allocate(XCMovieTime* Memory)
		{
			return CInterface.XCMovieTime_Allocate(Memory);
		}

		private static unsafe void XCMovieTime_free(XCMovieTime* Time)
		{
			CInterface.XCMovieTime_free(Time);
		}

		private static unsafe int XCMovieTime_GetTimeAsFrames(XCMovieTime* Time)
		{
			return CInterface.XCMovieTime_GetTimeAsFrames(Time);
		}

		/// <summary>
		/// No argument is checked here; the native side gets the values as given.
		/// </summary>
		private static unsafe void XCMovieTime_SetTime(XCMovieTime* Time, int Minutes, int Seconds, int Frames)
		{
			CInterface.XCMovieTime_SetTime(Time, Minutes, Seconds, Frames);
		}

		private static unsafe void XCMovieTime_SetTimeAsFrame(XCMovieTime* Time, int Frame)
		{
			CInterface.XCMovieTime_SetTimeAsFrame(Time, Frame);
		}

		private static unsafe void XCMovieTime_SetFramePerSecond(XCMovieTime* Time, int FPS)
		{
			CInterface.XCMovieTime_SetFramePerSecond(Time, FPS);
		}

		private static unsafe int XCMovieTime_GetFramePerSecond(XCMovieTime* Time)
		{
			return CInterface.XCMovieTime_GetFramePerSecond(Time);
		}
	}
}
