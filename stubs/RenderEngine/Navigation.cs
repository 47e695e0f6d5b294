// Stands in for the render engine's previews: the 3D preview (its window, its size in the area the
// interface gives it, the navigation of the current view with the mouse, the wheel and the keys,
// its modes, the crop), the 2D view (its window, its zoom and scroll, its overlay) and the physical
// camera of the views. A navigation changes the current view's data as a change of its inspector
// would (Engine.Update*Data brings it back); the last move of a drag is the step of the history. No
// pixels are drawn: a frame of the preview is a blank image of its size.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The 3D preview. The responder comes first: the preview is the view that drags are sent to.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct XCPreview
	{
		public Melravan.Alhena.XCEventResponder Responder;
		public HWND__* Window;
		public int AreaWidth;
		public int AreaHeight;
		public int Width;
		public int Height;
		public XCNavigationMode Mode;
		public XCNavigationMode KeyMode;
		public bool GoToPlan;
		public bool Crop;
		public bool ObjectRotation;
		public int Button;
		public double LastX;
		public double LastY;
		public bool Inside;
		public bool Wheeling;
		public double CropLeft;
		public double CropTop;
		public double CropRight;
		public double CropBottom;
	}

	/// <summary>
	/// What a drag with the left button does in the 3D preview.
	/// </summary>
	public enum XCNavigationMode
	{
		eNone,
		eRotate,
		ePan,
		eZoom
	}

	/// <summary>
	/// The 2D view (the plan): its window, whether it shows, its size, zoom and scroll.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct XCPreview2D
	{
		public Melravan.Alhena.XCEventResponder Responder;
		public HWND__* Window;
		public bool Visible;
		public int Width;
		public int Height;
		public Camera2D.WEViewType ViewType;
		public double Zoom;
		public double ScrollX;
		public double ScrollY;
		public int Button;
		public double LastX;
		public double LastY;
		public bool Inside;
	}

	internal static unsafe class XCNavigation
	{

		// Keys of the 3D preview (as the interface sends them)
		public const int KeyEnlarge = '+';
		public const int KeyReduce = '-';
		public const int KeyBestSize = '=';
		public const int KeyGoToPlan = 'x';
		public const int KeyPan = '/';
		public const int KeyZoom = '*';
		public const int KeyRotate = ' ';
		public const int KeyEscape = 27;
		public const int KeyReturn = 13;

		/// <summary>
		/// Degrees of turn per pixel of a drag, and the part of the distance to the target that a
		/// pixel of pan and a notch of the wheel move.
		/// </summary>
		private const double TurnPerPixel = 0.25;
		private const double PanPerPixel = 0.002;
		private const double ZoomPerNotch = 0.1;

		private static WCApplication4* Application
		{
			get { return RenderWindow.Wrap.Application; }
		}

		// Size of the preview

		/// <summary>
		/// The preview takes the size of the rendering (RenderParamData) scaled to fit the area.
		/// </summary>
		private static void BestSize(XCPreview* Preview, out int Width, out int Height)
		{
			XCRenderParameter* Render = (XCRenderParameter*)Engine.Instance.WSubInspector.RenderParamContainer.Inspector->Base.Data;
			double Ratio = Render->mHeight > 0 ? (double)Render->mWidth / Render->mHeight : 4.0 / 3.0;
			Width = Preview->AreaWidth;
			Height = (int)Math.Round(Width / Ratio);
			if (Height > Preview->AreaHeight)
			{
				Height = Preview->AreaHeight;
				Width = (int)Math.Round(Height * Ratio);
			}
		}

		private static void SetSize(XCPreview* Preview, int Width, int Height)
		{
			Preview->Width = Math.Max(Width, 1);
			Preview->Height = Math.Max(Height, 1);
			Engine.Instance.WCamera.UpdatePreviewSize(Preview->Width, Preview->Height);
			SendFrame();
		}

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr Object);

		/// <summary>
		/// Sends the preview's frame of the current view through Engine.UpdateImage: a blank image of
		/// the preview's size, whose handle is freed once the interface has taken it.
		/// </summary>
		public static void SendFrame()
		{
			using (Bitmap Frame = new Bitmap(Math.Max(1, Application->Preview.Width), Math.Max(1, Application->Preview.Height)))
			{
				using (Graphics Drawing = Graphics.FromImage(Frame))
				{
					Drawing.Clear(Color.White);
				}
				IntPtr Handle = Frame.GetHbitmap();
				Engine.Instance.UpdateImage(Handle);
				try
				{
					DeleteObject(Handle);
				}
				catch (DllNotFoundException)
				{
				}
				catch (EntryPointNotFoundException)
				{
				}
			}
		}

		public static void Resize(XCPreview* Preview, int AreaWidth, int AreaHeight)
		{
			Preview->AreaWidth = AreaWidth;
			Preview->AreaHeight = AreaHeight;
			int Width, Height;
			BestSize(Preview, out Width, out Height);
			SetSize(Preview, Width, Height);
		}

		/// <summary>
		/// A quarter larger (not beyond the area) or smaller, or the best size.
		/// </summary>
		public static void Resize(XCPreview* Preview, Camera.WEChangePreviewSize Change)
		{
			switch (Change)
			{
				case Camera.WEChangePreviewSize.eEnlarge:
					double Scale = Math.Min(1.25, Math.Min((double)Preview->AreaWidth / Preview->Width, (double)Preview->AreaHeight / Preview->Height));
					SetSize(Preview, (int)(Preview->Width * Math.Max(Scale, 1)), (int)(Preview->Height * Math.Max(Scale, 1)));
					break;
				case Camera.WEChangePreviewSize.eReduce:
					SetSize(Preview, (int)(Preview->Width * 0.8), (int)(Preview->Height * 0.8));
					break;
				case Camera.WEChangePreviewSize.eBestSize:
					int Width, Height;
					BestSize(Preview, out Width, out Height);
					SetSize(Preview, Width, Height);
					break;
			}
		}

		// Modes

		private static WEUISubMessage Message(XCNavigationMode Mode)
		{
			switch (Mode)
			{
				case XCNavigationMode.ePan: return WEUISubMessage.ePanCameraMode;
				case XCNavigationMode.eZoom: return WEUISubMessage.eZoomCameraMode;
				default: return WEUISubMessage.eRotateCameraMode;
			}
		}

		/// <summary>
		/// The mode of a drag with the left button (rotate when none is set); the interface is told
		/// which one went off and which one came on.
		/// </summary>
		public static void SetMode(XCPreview* Preview, XCNavigationMode Mode, bool On)
		{
			XCNavigationMode Before = Preview->Mode == XCNavigationMode.eNone ? XCNavigationMode.eRotate : Preview->Mode;
			XCNavigationMode After = On ? Mode : XCNavigationMode.eRotate;
			Preview->Mode = After;
			if (Before == After) { return; }
			Engine.Instance.WCamera.ToggleOff(Message(Before));
			Engine.Instance.WCamera.ToggleOn(Message(After));
		}

		public static void SetCrop(XCPreview* Preview, bool On)
		{
			Preview->Crop = On;
			if (!On)
			{
				Preview->CropLeft = Preview->CropTop = Preview->CropRight = Preview->CropBottom = 0;
				Engine.Instance.WCamera.ToggleOff(WEUISubMessage.nMSG_UIUpdateRenderCropReset);
			}
		}

		/// <summary>
		/// A key of the preview: the size keys change it; a mode key holds its mode while it is down.
		/// </summary>
		public static void KeyDown(XCPreview* Preview, int Key)
		{
			switch (Key)
			{
				case KeyEnlarge: Resize(Preview, Camera.WEChangePreviewSize.eEnlarge); break;
				case KeyReduce: Resize(Preview, Camera.WEChangePreviewSize.eReduce); break;
				case KeyBestSize: Resize(Preview, Camera.WEChangePreviewSize.eBestSize); break;
				case KeyGoToPlan: Preview->GoToPlan = true; break;
				case KeyPan: HoldMode(Preview, XCNavigationMode.ePan); break;
				case KeyZoom: HoldMode(Preview, XCNavigationMode.eZoom); break;
				case KeyRotate: HoldMode(Preview, XCNavigationMode.eRotate); break;
				case KeyEscape: if (Preview->Crop) { SetCrop(Preview, false); } break;
			}
		}

		public static void KeyUp(XCPreview* Preview, int Key)
		{
			switch (Key)
			{
				case KeyGoToPlan: Preview->GoToPlan = false; break;
				case KeyPan:
				case KeyZoom:
				case KeyRotate:
					if (Preview->KeyMode != XCNavigationMode.eNone)
					{
						SetMode(Preview, Preview->KeyMode, false);
						Preview->KeyMode = XCNavigationMode.eNone;
					}
					break;
			}
		}

		private static void HoldMode(XCPreview* Preview, XCNavigationMode Mode)
		{
			if (Preview->KeyMode != XCNavigationMode.eNone) { return; }
			Preview->KeyMode = Mode;
			SetMode(Preview, Mode, true);
		}

		// The mouse

		public static void MouseDown(XCPreview* Preview, int Button, double X, double Y)
		{
			Preview->Button = Button;
			Preview->LastX = X;
			Preview->LastY = Y;
			if (Preview->Crop && Button == (int)EventWatcher.MouseButton.Left)
			{
				Preview->CropLeft = Preview->CropRight = X;
				Preview->CropTop = Preview->CropBottom = Y;
			}
		}

		/// <summary>
		/// A move with the button that went down drags: the crop grows, or the current view turns
		/// (left button), pans (right button, or the left one in the pan mode) or moves towards its
		/// target (middle button, or the left one in the zoom mode). A move without a button only
		/// follows the mouse.
		/// </summary>
		public static void MouseMove(XCPreview* Preview, int Button, double X, double Y)
		{
			double DX = X - Preview->LastX;
			double DY = Y - Preview->LastY;
			Preview->LastX = X;
			Preview->LastY = Y;
			if (Button == (int)EventWatcher.MouseButton.None || Button != Preview->Button) { return; }
			if (Preview->Crop && Button == (int)EventWatcher.MouseButton.Left)
			{
				Preview->CropRight = X;
				Preview->CropBottom = Y;
				return;
			}
			XCNavigationMode Mode = Preview->Mode == XCNavigationMode.eNone ? XCNavigationMode.eRotate : Preview->Mode;
			if (Button == (int)EventWatcher.MouseButton.Right) { Mode = XCNavigationMode.ePan; }
			if (Button == (int)EventWatcher.MouseButton.Middle) { Mode = XCNavigationMode.eZoom; }
			Move(Mode, DX, DY, false);
		}

		/// <summary>
		/// The end of a drag: its last move becomes a step of the history.
		/// </summary>
		public static void MouseUp(XCPreview* Preview, int Button, double X, double Y)
		{
			bool Dragged = Preview->Button == Button && Button != (int)EventWatcher.MouseButton.None && !Preview->Crop;
			if (Dragged)
			{
				MouseMove(Preview, Button, X, Y);
				Move(XCNavigationMode.eNone, 0, 0, true);
			}
			Preview->Button = (int)EventWatcher.MouseButton.None;
		}

		/// <summary>
		/// A notch of the wheel (120) moves the current view a tenth of its distance towards its
		/// target (away for a negative delta); the wheel's stop makes the step of the history.
		/// </summary>
		public static void Wheel(XCPreview* Preview, int Delta)
		{
			Preview->Wheeling = true;
			Move(XCNavigationMode.eZoom, 0, 0, false, Delta / 120.0 * ZoomPerNotch);
		}

		public static void WheelStop(XCPreview* Preview)
		{
			if (!Preview->Wheeling) { return; }
			Preview->Wheeling = false;
			Move(XCNavigationMode.eNone, 0, 0, true);
		}

		/// <summary>
		/// Changes the position and target of the current view and applies it as its inspector
		/// would.
		/// </summary>
		private static void Move(XCNavigationMode Mode, double DX, double DY, bool Undoable, double Forward = 0)
		{
			SceneItem View = XCScene.CurrentView;
			if (View == null || View.Dialog == null || View.Dialog.Shown != View) { return; }
			XCDialog* Dialog = View.Dialog.Dialog;
			XCViewDataBase* Data = (XCViewDataBase*)Dialog->Data;
			if (Data->mLockCoordinates && Mode != XCNavigationMode.eNone) { return; }
			double VX = Data->mTargetX - Data->mPositionX;
			double VY = Data->mTargetY - Data->mPositionY;
			double VZ = Data->mTargetZ - Data->mPositionZ;
			double Distance = Math.Sqrt(VX * VX + VY * VY + VZ * VZ);
			if (Distance == 0) { Distance = 1; VY = 1; }
			double AngleH = Math.Atan2(VY, VX);
			double AngleV = Math.Asin(Math.Max(-1, Math.Min(1, VZ / Distance)));
			switch (Mode)
			{
				case XCNavigationMode.eRotate:
					AngleH -= DX * TurnPerPixel * Math.PI / 180;
					AngleV = Math.Max(-Math.PI / 2 + 0.01, Math.Min(Math.PI / 2 - 0.01, AngleV - DY * TurnPerPixel * Math.PI / 180));
					Data->mTargetX = Data->mPositionX + Distance * Math.Cos(AngleV) * Math.Cos(AngleH);
					Data->mTargetY = Data->mPositionY + Distance * Math.Cos(AngleV) * Math.Sin(AngleH);
					Data->mTargetZ = Data->mPositionZ + Distance * Math.Sin(AngleV);
					break;
				case XCNavigationMode.ePan:
					// Sideways along the horizontal perpendicular of the sight, and up.
					double SideX = Math.Sin(AngleH) * DX * PanPerPixel * Distance;
					double SideY = -Math.Cos(AngleH) * DX * PanPerPixel * Distance;
					double Up = DY * PanPerPixel * Distance;
					Data->mPositionX += SideX; Data->mTargetX += SideX;
					Data->mPositionY += SideY; Data->mTargetY += SideY;
					Data->mPositionZ += Up; Data->mTargetZ += Up;
					break;
				case XCNavigationMode.eZoom:
					// Forward is the part of the distance to go; a drag down goes back.
					double Part = Forward != 0 ? Forward : -DY * PanPerPixel;
					Part = Math.Min(Part, 0.9);
					Data->mPositionX += VX * Part;
					Data->mPositionY += VY * Part;
					Data->mPositionZ += VZ * Part;
					break;
			}
			double TX = Data->mTargetX - Data->mPositionX;
			double TY = Data->mTargetY - Data->mPositionY;
			double TZ = Data->mTargetZ - Data->mPositionZ;
			Data->mTargetDistance = Math.Sqrt(TX * TX + TY * TY + TZ * TZ);
			Data->mTargetAngleH = Math.Atan2(TY, TX) * 180 / Math.PI;
			Data->mTargetAngleV = Data->mTargetDistance == 0 ? 0 : Math.Asin(TZ / Data->mTargetDistance) * 180 / Math.PI;
			Data->mUndoable = Undoable;
			// The moves are not undoable: they join the last one, which is.
			Dialog->ValidateChange((int)ViewDataBase.WEViewAction.kChangeAll);
		}

		// The 2D view

		public static void MouseDown2D(XCPreview2D* View, int Button, double X, double Y)
		{
			View->Button = Button;
			View->LastX = X;
			View->LastY = Y;
		}

		/// <summary>
		/// A drag scrolls the plan.
		/// </summary>
		public static void MouseMove2D(XCPreview2D* View, int Button, double X, double Y)
		{
			if (Button != (int)EventWatcher.MouseButton.None && Button == View->Button)
			{
				double Zoom = View->Zoom == 0 ? 1 : View->Zoom;
				View->ScrollX -= (X - View->LastX) / Zoom;
				View->ScrollY -= (Y - View->LastY) / Zoom;
			}
			View->LastX = X;
			View->LastY = Y;
		}

		public static void MouseUp2D(XCPreview2D* View, int Button, double X, double Y)
		{
			MouseMove2D(View, Button, X, Y);
			View->Button = (int)EventWatcher.MouseButton.None;
		}

		/// <summary>
		/// A notch of the wheel zooms the plan by a quarter, or the size keys do.
		/// </summary>
		public static void Zoom2D(XCPreview2D* View, double Notches)
		{
			double Zoom = View->Zoom == 0 ? 1 : View->Zoom;
			View->Zoom = Zoom * Math.Pow(1.25, Notches);
		}

		public static void KeyDown2D(XCPreview2D* View, int Key)
		{
			switch (Key)
			{
				case KeyEnlarge: Zoom2D(View, 1); break;
				case KeyReduce: Zoom2D(View, -1); break;
				case KeyBestSize: View->Zoom = 1; View->ScrollX = View->ScrollY = 0; break;
			}
		}

		/// <summary>
		/// The overlay of the 2D view (the points where a media is spread) takes its keys while the
		/// catalogue spreads: whether it took the key.
		/// </summary>
		public static bool KeyOverlay(int Key)
		{
			WCTools.WCCatalogManager Catalog = Engine.Instance.WDocument.WCatalogManager;
			if (Catalog == null || !Catalog.GetSpreadPickingMode()) { return false; }
			switch (Key)
			{
				case KeyEnlarge:
				case KeyReduce:
				case '0':
				case KeyReturn:
				case KeyEscape:
					Application->KeyDownOverlay(Key);
					return true;
				default:
					return false;
			}
		}

		// The physical camera

		/// <summary>
		/// Applies what the interface changed in the physical camera: a value and its slider follow
		/// each other within their range; the data goes back to the interface.
		/// </summary>
		public static void ApplyPhysicalCamera(XCPhysicalCameraData* Data)
		{
			switch (Data->mViewChangedWhat)
			{
				case WCPhysicalCameraData.WEChangedWhat.eChangedISOValue:
					Data->mISOValue = Math.Max(Data->mISOMin, Math.Min(Data->mISOMax, Data->mISOValue));
					Data->mISOSliderValue = Data->mISOValue;
					break;
				case WCPhysicalCameraData.WEChangedWhat.eChangedISOSliderValue:
					Data->mISOSliderValue = Math.Max(Data->mISOMin, Math.Min(Data->mISOMax, Data->mISOSliderValue));
					Data->mISOValue = Data->mISOSliderValue;
					break;
				case WCPhysicalCameraData.WEChangedWhat.eChangedShutterSpeedValue:
					Data->mShutterSpeedValue = Math.Max(Data->mShutterSpeedMin, Math.Min(Data->mShutterSpeedMax, Data->mShutterSpeedValue));
					Data->mShutterSpeedSliderValue = Data->mShutterSpeedValue;
					break;
				case WCPhysicalCameraData.WEChangedWhat.eChangedShutterSpeedSliderValue:
					Data->mShutterSpeedSliderValue = Math.Max(Data->mShutterSpeedMin, Math.Min(Data->mShutterSpeedMax, Data->mShutterSpeedSliderValue));
					Data->mShutterSpeedValue = Data->mShutterSpeedSliderValue;
					break;
				case WCPhysicalCameraData.WEChangedWhat.eChangedToneMappingExposureValue:
				case WCPhysicalCameraData.WEChangedWhat.eChangedToneMappingExposureSlider:
					Data->mExposureValue = Math.Max(Data->mExposureMin, Math.Min(Data->mExposureMax, Data->mExposureValue));
					break;
			}
			Data->mViewChangedWhat = WCPhysicalCameraData.WEChangedWhat.eChangedNothing;
			Engine.Instance.WCamera.UpdatePhysicalCameraData(Data);
		}
	}
}
