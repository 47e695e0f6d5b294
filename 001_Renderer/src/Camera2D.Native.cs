using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Renderer
{
	/// <summary>
	/// What the 2D view (the plan) asks of the engine: its window, whether it shows, its size, the
	/// mouse, the wheel and the keys that zoom and scroll it, its overlay, and what is dropped on it.
	/// </summary>
	public partial class Camera2D
	{
		/// <summary>
		/// Sends a key to the overlay of the 2D view (the points of a spread): whether it took it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool KeyDownOverlay(int Key)
		{
			return Application != null && XCNavigation.KeyOverlay(Key);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool KeyUpOverlay(int Key)
		{
			return XCNavigation.KeyOverlay(Key);
		}

		public unsafe void InitializeHandle(IntPtr Handle)
		{
			Application->Preview2D.Window = (HWND__*)Handle.ToPointer();
		}

		/// <summary>
		/// The side the plan is seen from: the engine tells it back (UIUpdateViewType).
		/// </summary>
		public unsafe void SetViewType(WEViewType Type)
		{
			Application->Preview2D.ViewType = Type;
			ViewType(Type);
		}

		public unsafe void Show()
		{
			Application->Preview2D.Visible = true;
		}

		public unsafe void Hide()
		{
			Application->Preview2D.Visible = false;
		}

		public unsafe void Resize(int Width, int Height)
		{
			m_Width = Application->Preview2D.Width = Width;
			m_Height = Application->Preview2D.Height = Height;
		}

		public unsafe void MouseDown(MouseButton Button, Point Position, int ClickCount)
		{
			XCNavigation.MouseDown2D(&Application->Preview2D, (int)Button, Position.X, Position.Y);
		}

		public unsafe void MouseMove(MouseButton Button, Point Position)
		{
			XCNavigation.MouseMove2D(&Application->Preview2D, (int)Button, Position.X, Position.Y);
		}

		public unsafe void MouseUp(MouseButton Button, Point Position, [MarshalAs(UnmanagedType.U1)] bool Inside)
		{
			XCNavigation.MouseUp2D(&Application->Preview2D, (int)Button, Position.X, Position.Y);
		}

		public unsafe void MouseWheel(int Delta, Point Position)
		{
			XCNavigation.Zoom2D(&Application->Preview2D, Delta / 120.0);
		}

		public unsafe void MouseEnter(Point Position)
		{
			Application->Preview2D.Inside = true;
		}

		public unsafe void MouseLeave(Point Position)
		{
			Application->Preview2D.Inside = false;
		}

		/// <summary>
		/// A key of the 2D view (the interface's second argument is not read).
		/// </summary>
		public unsafe void KeyDown(int Key, [MarshalAs(UnmanagedType.U1)] bool Flag)
		{
			XCNavigation.KeyDown2D(&Application->Preview2D, Key);
		}

		/// <summary>
		/// The 2D view holds no mode while a key is down: a released key changes nothing.
		/// </summary>
		public void KeyUp(int Key)
		{
		}

		public void FileDrop(string FilePath, Point Position)
		{
			XCScene.DropMedia(FilePath, 0);
		}

		public void DropFromPostcard(string PostcardPath, Point PostcardPoint, Point Position)
		{
			XCScene.DropFromPostcard(PostcardPath, PostcardPoint.X, PostcardPoint.Y, 0);
		}

		public unsafe void SendDraggingUpdated(Point Position, [MarshalAs(UnmanagedType.U1)] bool Flag)
		{
			Application->Preview2D.LastX = Position.X;
			Application->Preview2D.LastY = Position.Y;
		}

		protected override unsafe Melravan.Alhena.XCEventResponder* GetCurrentView()
		{
			return &Application->Preview2D.Responder;
		}
	}
}
