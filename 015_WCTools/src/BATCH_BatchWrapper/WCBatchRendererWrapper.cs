/*
 * Wraps one native batch renderer object held as a raw pointer. Init allocates it once, and every
 * other method does nothing or returns false while the pointer is null, so Init must run first.
 * The control calls pass the pointer to Module1 routines cast as XCBatchRendererView*. Only Stop
 * clears IsWorking here, and only when the native stop call reports success.
 */
using System;

namespace BATCH_BatchWrapper
{
	public partial class WCBatchRendererWrapper
	{
		public bool IsWorking{ get; set; }

		public unsafe void Init()
		{
			if (this.Renderer == null)
			{
				// Allocates 1656 bytes of native memory; if the call that builds the renderer in
				// it throws, flag stays false and the finally block frees the block.
				WCBatchRendererView* ptr = (WCBatchRendererView*)Module1.@new(1656ul);
				bool flag = false;
				WCBatchRendererView* renderer;
				try
				{
					if (ptr != null)
					{
						renderer = Module1.dwg(ptr);
						flag = true;
					}
					else
					{
						renderer = null;
						flag = true;
					}
				}
				finally
				{
					if (!flag)
					{
						Module1.delete(ptr, 1656ul);
					}
				}
				// Assigned only after construction succeeds, so a throw leaves Renderer null and a
				// later Init can try again.
				this.Renderer = renderer;
			}
		}

		public unsafe void Reset()
		{
			if (this.Renderer != null)
			{
				Module1.evv((XCBatchRendererView*)this.Renderer);
			}
		}

		public unsafe bool Pause()
		{
			return this.Renderer != null && Module1.evt((XCBatchRendererView*)this.Renderer);
		}
		
		public unsafe void Stop()
		{
			bool isWorking = true;
			WCBatchRendererView* batchRenderer = this.Renderer;
			// Stop proceeds only while IsWorking is true; if the native call returns false,
			// IsWorking stays true.
			if (batchRenderer != null && this.IsWorking == isWorking && Module1.evs((XCBatchRendererView*)batchRenderer, XCBatchRendererView.EBatchErrorType.eNoError))
			{
				this.IsWorking = false;
			}
		}

		public unsafe bool CanStart()
		{
			return this.Renderer != null && Module1.evq((XCBatchRendererView*)this.Renderer);
		}

		public unsafe void InitializeHandler(IntPtr windowHandler, int width, int height)
		{
			if (this.Renderer != null)
			{
				Module1.eks(Renderer, (WindowHandleNative*)windowHandler.ToPointer());
				Module1.ekt(Renderer, width, height);
			}
		}

		/// <summary>
		/// Same null guard and call order as InitializeHandler, but through different native entry
		/// points.
		/// </summary>
		public unsafe void InitializeHandlerTest(IntPtr windowHandler, int width, int height)
		{
			if (this.Renderer != null)
			{
				Module1.eku(Renderer, (WindowHandleNative*)windowHandler.ToPointer());
				Module1.ekv(Renderer, width, height);
			}
		}

		private unsafe WCBatchRendererView* Renderer;
	}
}
