// Stands in for the render engine's window functions (RenderWindow.Wrap): the application shared with
// the windows, whether it may start (the licence check), and the window it draws in.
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
		/// stand-in has no protection and finds no licence, so the answer is no: the user is told
		/// through the licence choice (Engine.UIShowLicenseChoiceDialog), without the demo, since
		/// nothing here knows of a trial. The key server refuses and an activation finds no licence,
		/// so after either the question comes again; any other answer ends the check. No licence
		/// check may pass here.
		/// </summary>
		public static bool SlCanStart(XCBaseApplication4* Application)
		{
			string Message = "No licence was found for this computer.";
			while (true)
			{
				switch (Engine.Instance.ShowLicenseChoiceDialog(false, Message))
				{
					case Engine.WELicenseAnswer.eKeyServer:
						Message = "The key server gave no licence.";
						break;
					case Engine.WELicenseAnswer.eActivated:
						Message = "No licence was found for this computer after the activation.";
						break;
					default:
						return false;
				}
			}
		}

		public static void SlInitializeHandle(WCApplication4* Application, HWND__* Window)
		{
			Application->Base.Window = Window;
		}
	}
}
