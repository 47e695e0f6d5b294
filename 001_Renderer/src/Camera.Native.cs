using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Renderer
{
	/// <summary>
	/// What the 3D preview asks of the engine: its window and size, the mouse, the wheel and the
	/// keys that navigate the current view, its modes, what is dropped on it, and the physical
	/// camera. The engine's answers come back through the events (UIUpdatePreviewSize,
	/// UIUpdateToggleOn/Off, UIUpdatePhysicalCameraData, and Engine.UIUpdate...Data for the view).
	/// </summary>
	public partial class Camera
	{
		public unsafe void InitializeHandle(IntPtr Handle)
		{
			Application->Preview.Window = (HWND__*)Handle.ToPointer();
		}

		/// <summary>
		/// The area the preview may take: the preview takes the best size in it.
		/// </summary>
		public unsafe void Resize(int Width, int Height)
		{
			XCNavigation.Resize(&Application->Preview, Width, Height);
		}

		public unsafe void Resize(WEChangePreviewSize Change)
		{
			XCNavigation.Resize(&Application->Preview, Change);
		}

		public unsafe void MouseDown(MouseButton Button, Point Position, int ClickCount)
		{
			XCNavigation.MouseDown(&Application->Preview, (int)Button, Position.X, Position.Y);
		}

		public unsafe void MouseMove(MouseButton Button, Point Position)
		{
			XCNavigation.MouseMove(&Application->Preview, (int)Button, Position.X, Position.Y);
		}

		/// <summary>
		/// The end of a drag; Inside tells whether the mouse is still over the preview.
		/// </summary>
		public unsafe void MouseUp(MouseButton Button, Point Position, [MarshalAs(UnmanagedType.U1)] bool Inside)
		{
			XCNavigation.MouseUp(&Application->Preview, (int)Button, Position.X, Position.Y);
		}

		public unsafe void MouseWheel(int Delta, Point Position)
		{
			XCNavigation.Wheel(&Application->Preview, Delta);
		}

		/// <summary>
		/// The wheel stopped turning: its moves make one step of the history.
		/// </summary>
		public unsafe void MouseWheelStop()
		{
			XCNavigation.WheelStop(&Application->Preview);
		}

		public unsafe void MouseEnter(Point Position)
		{
			Application->Preview.Inside = true;
		}

		public unsafe void MouseLeave(Point Position)
		{
			Application->Preview.Inside = false;
		}

		/// <summary>
		/// A key of the preview (the interface's second argument is not read).
		/// </summary>
		public unsafe void KeyDown(int Key, [MarshalAs(UnmanagedType.U1)] bool Flag)
		{
			XCNavigation.KeyDown(&Application->Preview, Key);
		}

		public unsafe void KeyUp(int Key)
		{
			XCNavigation.KeyUp(&Application->Preview, Key);
		}

		/// <summary>
		/// A key for the overlay of the preview (the points of a spread): whether it took it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool KeyDownOverlay(int Key)
		{
			if (XCNavigation.KeyOverlay(Key)) { return true; }
			XCNavigation.KeyDown(&Application->Preview, Key);
			return false;
		}

		public unsafe void ModePan([MarshalAs(UnmanagedType.U1)] bool On)
		{
			XCNavigation.SetMode(&Application->Preview, XCNavigationMode.ePan, On);
		}

		public unsafe void ModeZoom([MarshalAs(UnmanagedType.U1)] bool On)
		{
			XCNavigation.SetMode(&Application->Preview, XCNavigationMode.eZoom, On);
		}

		/// <summary>
		/// While on, a click in the preview sends the view to the point clicked on the plan.
		/// </summary>
		public unsafe void ModeGoToPlan([MarshalAs(UnmanagedType.U1)] bool On)
		{
			Application->Preview.GoToPlan = On;
		}

		/// <summary>
		/// While on, a drag in the preview draws the zone to render; off, the zone is reset.
		/// </summary>
		public unsafe void ModeCrop([MarshalAs(UnmanagedType.U1)] bool On)
		{
			XCNavigation.SetCrop(&Application->Preview, On);
		}

		/// <summary>
		/// The current view goes back to the position it was stored at: its changes since its last
		/// storing are undone.
		/// </summary>
		public void RestoreView()
		{
			XCScene.RestoreView();
		}

		/// <summary>
		/// The current view is stored as it is now.
		/// </summary>
		public void UpdateView()
		{
			XCScene.StoreView();
		}

		/// <summary>
		/// Files dropped on the preview join the scene (objects, shaders, images: see
		/// XCScene.DropMedia).
		/// </summary>
		public void FileDrop(string FilePath, Point Position)
		{
			XCScene.DropMedia(FilePath, 0);
		}

		/// <summary>
		/// The material at PostcardPoint of a postcard, dropped on the preview: the selected objects
		/// take it.
		/// </summary>
		public void DropFromPostcard(string PostcardPath, Point PostcardPoint, Point Position)
		{
			XCScene.DropFromPostcard(PostcardPath, PostcardPoint.X, PostcardPoint.Y, 0);
		}

		/// <summary>
		/// A material of the list dropped on the preview: the selected objects take it.
		/// </summary>
		public void MouseDropFromList(Point Position, ulong ID)
		{
			XCScene.GiveMaterial(ID);
		}

		public unsafe void SendDraggingUpdated(Point Position, [MarshalAs(UnmanagedType.U1)] bool Flag)
		{
			Application->Preview.LastX = Position.X;
			Application->Preview.LastY = Position.Y;
		}

		protected override unsafe Melravan.Alhena.XCEventResponder* GetCurrentView()
		{
			return &Application->Preview.Responder;
		}

		/// <summary>
		/// The space mouse (3Dconnexion) of the window: the engine opens it and the window passes
		/// its messages on; without a device nothing is opened.
		/// </summary>
		public unsafe void SpaceBallInit(IntPtr Handle)
		{
			WinModel = new NativeWinModel();
			void** Device = (void**)Module1.@new((ulong)sizeof(void*));
			*Device = Module1.SiOpen((HWND__*)Handle.ToPointer());
			WinModel.SpaceBallDeviceHandle = Device;
			WinModel.SpaceBallInitialised = *Device != null;
			if (WinModel.SpaceBallInitialised)
			{
				WinModel.AssignHandle(Handle);
			}
		}

		/// <summary>
		/// The interface changed the physical camera (PhysicalCameraData, What): the engine applies
		/// it and sends it back.
		/// </summary>
		public unsafe void ViewChangedPhysicalCameraData(WCPhysicalCameraData.WEChangedWhat What)
		{
			XCPhysicalCameraData* Data = &Application->PhysicalCamera;
			if (PhysicalCameraData == null) { return; }
			Data->mViewChangedWhat = What;
			Data->mUsePhysicalCamera = PhysicalCameraData.mUsePhysicalCamera;
			Data->mISOValue = PhysicalCameraData.mISOValue;
			Data->mISOSliderValue = PhysicalCameraData.mISOSliderValue;
			Data->mShutterSpeedValue = PhysicalCameraData.mShutterSpeedValue;
			Data->mShutterSpeedSliderValue = PhysicalCameraData.mShutterSpeedSliderValue;
			Data->mExposureValue = PhysicalCameraData.mExposureValue;
			XCNavigation.ApplyPhysicalCamera(Data);
		}

		/// <summary>
		/// The engine sends the physical camera of the current view.
		/// </summary>
		internal unsafe void UpdatePhysicalCameraData(XCPhysicalCameraData* Data)
		{
			if (PhysicalCameraData == null) { PhysicalCameraData = new WCPhysicalCameraData(); }
			PhysicalCameraData.Base = Data;
			PhysicalCameraData.mViewChangedWhat = Data->mViewChangedWhat;
			PhysicalCameraData.mUsePhysicalCamera = Data->mUsePhysicalCamera;
			PhysicalCameraData.mISOValue = Data->mISOValue;
			PhysicalCameraData.mISOSliderValue = Data->mISOSliderValue;
			PhysicalCameraData.mISOMin = Data->mISOMin;
			PhysicalCameraData.mISOMax = Data->mISOMax;
			PhysicalCameraData.mShutterSpeedValue = Data->mShutterSpeedValue;
			PhysicalCameraData.mShutterSpeedSliderValue = Data->mShutterSpeedSliderValue;
			PhysicalCameraData.mShutterSpeedMin = Data->mShutterSpeedMin;
			PhysicalCameraData.mShutterSpeedMax = Data->mShutterSpeedMax;
			PhysicalCameraData.mExposureValue = Data->mExposureValue;
			PhysicalCameraData.mExposureMin = Data->mExposureMin;
			PhysicalCameraData.mExposureMax = Data->mExposureMax;
			if (UIUpdatePhysicalCameraData != null)
				UIUpdatePhysicalCameraData(PhysicalCameraData);
		}
	}
}
