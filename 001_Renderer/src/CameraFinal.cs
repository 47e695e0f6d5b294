/*
 * Creates a native final renderer, attaches it to a stored window handle and sizes it, and
 * GetRendererType reports kFinalRdr. InitializeHandler has to run before Init, because Init reads
 * the handle.
 */
using System;

namespace Renderer
{
	public partial class CameraFinal
	{
		private unsafe WCFinalRenderer* Final;

		private IntPtr mWindowHandler;

		public unsafe CameraFinal()
		{
			this.Final = null;
		}

		public unsafe void Init(int Width, int Height)
		{
			// 1512 raw bytes are allocated. If Module1.asge throws, flag stays false and the
			// finally block releases those same 1512 bytes.
			WCFinalRenderer* ptr = (WCFinalRenderer*)Module1.@new(1512);
			bool flag = false;
			WCFinalRenderer* renderer;
			try
			{
				renderer = ptr != null ? Module1.asge(ptr) : null;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 1512);
				}
			}
			this.Final = renderer;
			// If InitializeHandler was not called first, the field is IntPtr.Zero and a null
			// window pointer is passed.
			Module1.ansq(this.Final, (HWND__*)this.mWindowHandler.ToPointer());
			Module1.ansr(this.Final, Width, Height);
		}

		public void InitializeHandler(IntPtr windowHandler)
		{
			this.mWindowHandler = windowHandler;
		}

		public CameraFinal.WERendererType GetRendererType()
		{
			return CameraFinal.WERendererType.kFinalRdr;
		}
		
		public enum WERendererType
		{
			/// <summary>
			/// kRTRealistPreview takes 1 implicitly, so each member after kUnknow is a distinct
			/// power of two: 1, 2, 4, 8, 16.
			/// </summary>
			kUnknow = 0,
			kRTRealistPreview,
			kNavigPreview = 2,
			kFinalRdr = 4,
			k2DRdr = 8,
			kOpenGL = 16
		}
	}
}
