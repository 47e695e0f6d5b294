// Stand-in for the native batch renderer's functions that the wrapper calls through Module1: the
// render view's life and run, the licence check at start, the key-server dialog and the native
// buffers. Their obfuscated names are kept as the wrapper calls them.
using System;
using System.Runtime.InteropServices;
using BATCH_BatchWrapper;
using BatchRenderer;

internal static unsafe class Module1
{
	#region Memory

	internal static void* @new(ulong Size)
	{
		byte* Block = (byte*)Marshal.AllocHGlobal((IntPtr)(long)Size);
		for (ulong i = 0; i < Size; i++)
		{
			Block[i] = 0;
		}
		return Block;
	}

	internal static void delete(void* Block, ulong Size)
	{
		Marshal.FreeHGlobal((IntPtr)Block);
	}

	internal static void ero(NativeLayouts.NativeBuffer* Target, NativeLayouts.NativeBuffer* Source)
	{
		Buffer.MemoryCopy(Source, Target, sizeof(NativeLayouts.NativeBuffer), sizeof(NativeLayouts.NativeBuffer));
	}

	internal static void edf(NativeLayouts.NativeBuffer* Buffer)
	{
		*Buffer = new NativeLayouts.NativeBuffer();
	}

	#endregion

	#region Render view

	/// <summary>
	/// Constructs the render view in the block given.
	/// </summary>
	internal static WCBatchRendererView* dwg(WCBatchRendererView* View)
	{
		BatchRendererView Managed = new BatchRendererView();
		BatchApplication.Current.AddView(Managed);
		View->mBase.mViewID = Managed.ID;
		return View;
	}

	/// <summary>
	/// Clears the view's progress while no run is going.
	/// </summary>
	internal static void evv(XCBatchRendererView* View)
	{
		if (BatchApplication.Current.Run == null)
		{
			WCBatchTaskMgr.Instance.SendProgression(new RenderProgress());
		}
	}

	/// <summary>
	/// Pauses or resumes the run; true while paused.
	/// </summary>
	internal static bool evt(XCBatchRendererView* View)
	{
		BatchRun Run = BatchApplication.Current.Run;
		return Run != null && Run.Pause();
	}

	internal static bool evs(XCBatchRendererView* View, XCBatchRendererView.EBatchErrorType Error)
	{
		BatchRun Run = BatchApplication.Current.Run;
		if (Run == null)
		{
			return false;
		}
		Run.Stop();
		return true;
	}

	/// <summary>
	/// A run can start when none is going and a checked task waits.
	/// </summary>
	internal static bool evq(XCBatchRendererView* View)
	{
		return BatchApplication.Current.Run == null && BatchApplication.Current.NextToRender() != null;
	}

	/// <summary>
	/// Starts a run of the checked tasks in this view; false when none can start.
	/// </summary>
	internal static bool BatchRendererStart(XCBatchRendererView* View)
	{
		BatchApplication Application = BatchApplication.Current;
		BatchRun Run;
		lock (Application.Sync)
		{
			if (!evq(View))
			{
				return false;
			}
			Run = new BatchRun(Application, Application.GetView(View));
			Application.Run = Run;
		}
		Run.Start();
		return true;
	}

	internal static void eks(WCBatchRendererView* View, WindowHandleNative* Window)
	{
		BatchApplication.Current.GetView(&View->mBase).Window = (IntPtr)Window;
	}

	internal static void ekt(WCBatchRendererView* View, int Width, int Height)
	{
		BatchRendererView Managed = BatchApplication.Current.GetView(&View->mBase);
		Managed.Width = Width;
		Managed.Height = Height;
	}

	internal static void eku(WCBatchRendererView* View, WindowHandleNative* Window)
	{
		eks(View, Window);
	}

	internal static void ekv(WCBatchRendererView* View, int Width, int Height)
	{
		ekt(View, Width, Height);
	}

	#endregion

	#region Application and licence

	internal static XCBaseApplication4* ewt()
	{
		return BatchApplication.Current.Native;
	}

	/// <summary>
	/// The licence check at start. No licence is ever found here, so the user is asked what to
	/// do, without the demo, since nothing here knows of a trial: the key server refuses and an
	/// activation finds no licence either, so after either the question comes again; any other
	/// answer ends the check. No licence check may pass here.
	/// </summary>
	internal static bool ewz(XCBaseApplication4* Application)
	{
		string Message = "No licence was found for this computer.";
		while (true)
		{
			switch (WCEngine.Instance.ShowLicenseChoiceDialog(false, Message))
			{
				case WCEngine.WELicenseAnswer.eKeyServer:
					Message = "The key server gave no licence.";
					break;
				case WCEngine.WELicenseAnswer.eActivated:
					Message = "No licence was found for this computer after the activation.";
					break;
				default:
					return false;
			}
		}
	}

	#endregion

	#region Key-server dialog

	/// <summary>
	/// Opens the dialog and sends its data; the port starts at the default key-server port.
	/// </summary>
	internal static void elh(WCKeyServerDialog* Dialog)
	{
		Dialog->mOpen = 1;
		if (Dialog->mData.mPort == 0)
		{
			Dialog->mData.mPort = (uint)WCTools.Version.KeyServerDefaultPort();
		}
		WCEngine.Instance.UpdateKeyServerParam(&Dialog->mData);
	}

	internal static void elk(WCKeyServerDialog* Dialog, int Action)
	{
		Dialog->mOpen = 0;
	}

	#endregion
}
