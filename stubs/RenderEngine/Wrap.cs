// Stands in for the render engine's window functions (RenderWindow.Wrap): the application shared with
// the windows, whether it may start, and the window it draws in.
using System;
using Renderer;

namespace RenderWindow
{
	internal static unsafe class Wrap
	{
		/// <summary>
		/// The running application, set by whatever starts the engine; null before.
		/// </summary>
		internal static WCApplication4* Application;

		public static IntPtr SP()
		{
			return (IntPtr)Application;
		}

		/// <summary>
		/// Whether the application may start up, which the engine decides from its protection. The
		/// stand-in has no protection and holds no licence, so it always refuses: no licence check
		/// may pass here.
		/// </summary>
		public static bool SlCanStart(XCBaseApplication4* Application)
		{
			return false;
		}

		public static void SlInitializeHandle(WCApplication4* Application, HWND__* Window)
		{
			Application->Base.Window = Window;
		}
	}
}
