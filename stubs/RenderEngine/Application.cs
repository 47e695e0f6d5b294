// Stands in for the render engine's application and engine objects that the managed side holds by
// pointer: the application (WCApplication4 on XCBaseApplication4), a window handle, the final
// renderer, the unit manager, the contextual menu manager, the undo manager, the 3D view's display
// modes, and the event responder and device data of Melravan.Alhena.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// A window handle; only its address is used.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct HWND__ { public int unused; }

	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct XCBaseApplication4
	{
		public HWND__* Window;
	}

	/// <summary>
	/// The application: its window, the views of its document (for the thumbnails), its undo
	/// manager, the last key sent to the overlay of the 2D view, the licence its protection found,
	/// its previews (3D, 2D) and the physical camera.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct WCApplication4
	{
		public XCBaseApplication4 Base;
		public XCViewInfoForList* Views;
		public int ViewCount;
		public XCUndoManager UndoManager;
		public int OverlayKey;
		public int OverlayKeyCount;
		public XCLicence Licence;
		public XCPreview Preview;
		public XCPreview2D Preview2D;
		public XCPhysicalCameraData PhysicalCamera;

		public void KeyDownOverlay(int Key)
		{
			OverlayKey = Key;
			OverlayKeyCount++;
		}
	}

	/// <summary>
	/// The final renderer: the window it draws in, its size and whether it renders. It must fit in
	/// the 1512 bytes that CameraFinal allocates for it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct WCFinalRenderer
	{
		public HWND__* Window;
		public int Width;
		public int Height;
		public bool Running;

		/// <summary>
		/// Renders the current view into FilePath: the stand-in draws nothing, so an image is
		/// written blank at the renderer's size, in the format of its extension; a movie or a page
		/// is not made. The renderer is idle again once done.
		/// </summary>
		public void Render(string FilePath)
		{
			Running = true;
			System.Drawing.Imaging.ImageFormat Format = FormatOf(System.IO.Path.GetExtension(FilePath));
			if (Format != null)
			{
				using (System.Drawing.Bitmap Image = new System.Drawing.Bitmap(System.Math.Max(1, Width), System.Math.Max(1, Height)))
				{
					using (System.Drawing.Graphics Drawing = System.Drawing.Graphics.FromImage(Image))
					{
						Drawing.Clear(System.Drawing.Color.White);
					}
					Image.Save(FilePath, Format);
				}
			}
			Running = false;
		}

		private static System.Drawing.Imaging.ImageFormat FormatOf(string Extension)
		{
			switch ((Extension ?? string.Empty).ToLowerInvariant())
			{
				case ".jpg": case ".jpeg": return System.Drawing.Imaging.ImageFormat.Jpeg;
				case ".bmp": return System.Drawing.Imaging.ImageFormat.Bmp;
				case ".tif": case ".tiff": return System.Drawing.Imaging.ImageFormat.Tiff;
				case ".avi": case ".mov": case ".mp4": case ".html": return null;
				default: return System.Drawing.Imaging.ImageFormat.Png;
			}
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct XC3DView
	{
		/// <summary>
		/// The same values as Camera.WEDisplayMode.
		/// </summary>
		public enum EDisplayMode
		{
			eAutoSwitch = 1,
			eStandard = 2,
			eDraft = 4,
			eOpenGL = 8
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct av_UnitManager
	{
		/// <summary>
		/// The same values as Renderer.WEUnit.
		/// </summary>
		public enum EUnit
		{
			eUnitWithout = 0,
			eUnitMillimeter = 1,
			eUnitCentimeter = 2,
			eUnitMeter = 3,
			eUnitInch = 4,
			eUnitFoot = 5
		}

		public EUnit Unit;
		public int Precision;
	}

	/// <summary>
	/// The manager of the contextual menus: the option the user chose last.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCContextualMenuManager
	{
		public int SelectedOption;
	}

	/// <summary>
	/// The undo manager: how many steps of the scene's history (XCScene) can be undone and redone.
	/// Undo and redo put the step's data back; each move tells the managed UndoRedo through
	/// UpdateUndoRedo, as the engine did.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCUndoManager
	{
		public int UndoCount;
		public int RedoCount;

		/// <summary>
		/// Records a new step; it clears what could be redone.
		/// </summary>
		public void Push()
		{
			UndoCount++;
			RedoCount = 0;
			Changed();
		}

		/// <summary>
		/// A new history: nothing to undo or redo.
		/// </summary>
		public void Clear()
		{
			UndoCount = 0;
			RedoCount = 0;
			Changed();
		}

		public void Undo()
		{
			if (UndoCount == 0) { return; }
			UndoCount--;
			RedoCount++;
			XCScene.Revert(true);
			Changed();
		}

		public void Redo()
		{
			if (RedoCount == 0) { return; }
			RedoCount--;
			UndoCount++;
			XCScene.Revert(false);
			Changed();
		}

		private static void Changed()
		{
			UndoRedo Managed = Engine.Instance.WUndoRedo;
			if (Managed != null) { Managed.UpdateUndoRedo(); }
		}
	}
}

namespace Melravan.Alhena
{
	/// <summary>
	/// A view that receives events; it knows whether something is dragged over it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCEventResponder
	{
		public bool Dragging;
	}

	/// <summary>
	/// An event of an external device (space mouse); only the engine reads its content.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCExternalDeviceData
	{
	}
}

namespace WidgetCore_NET
{
}
