/*
 * Forwards drag enter and exit notices to a native view, and gives the camera its view and render
 * enums, near/far values, UI notification events and shortcut commands. The dragging methods act
 * only when GetCurrentView returns a view, and the base version returns null. ToggleOff, ToggleOn,
 * Enable, the two progress methods and ViewType each pass their argument to a matching event. Each
 * of them discards any exception a handler throws, so a failing listener never stops the caller.
 * UpdateNearFarSliders notifies first and stores the six values afterwards.
 */
namespace Renderer
{
	public class EventWatcher
	{
		#region ENUMS
		public enum MouseButton
		{
			None = 0,
			Left = 1,
			Right = 2,
			Middle = 3
		}

		#endregion

		public unsafe void SendDraggingEnter()
		{
			Melravan.Alhena.XCEventResponder* ev = GetCurrentView();
			if(ev != null)
			{
				Module1.bchm(ev);
			}
		}

		public unsafe void SendDraggingExit()
		{
			Melravan.Alhena.XCEventResponder* ev = GetCurrentView();
			if(ev != null)
			{
				Module1.bchl(ev);
			}
		}

		/// <summary>
		/// Returns null here, so on a plain EventWatcher both dragging methods do nothing; a
		/// subclass has to override this to hand back a native view pointer.
		/// </summary>
		protected virtual unsafe Melravan.Alhena.XCEventResponder* GetCurrentView()
		{
			return null;
		}
	}

	public partial class Camera2D : EventWatcher
	{
		#region ENUMS
		/// <summary>
		/// Only eTop is numbered explicitly; the rest count up from it, so eAxono is 6, and
		/// inserting a member renumbers every later one.
		/// </summary>
		public enum WEViewType
		{
			eTop = 0,
			eFront,
			eRight,
			eBottom,
			eBack,
			eLeft,
			eAxono
		}

		public enum WERenderType
		{
			eWireframe = 0,
			eShaded 
		}

		public enum WeOverlayBehavior
		{
			kDrawAll = 0,
			kDrawOnlySameType,
			kDrawOnlySelectedElement
		}
		#endregion ENUMS

		#region GROUP_ATTRIBUTES
			
		private int m_Width;
		private int m_Height;
		/// <summary>
		/// All near and far values start at 0.0 until a setter or UpdateNearFarSliders changes
		/// them.
		/// </summary>
		private double m_NearMin = 0.0;
		private double m_NearMax = 0.0;
		private double m_NearValue = 0.0;
		private double m_FarMin = 0.0;
		private double m_FarMax = 0.0;
		private double m_FarValue = 0.0;
		#endregion GROUP_ATTRIBUTES

		#region ACCESSORS
		public int Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width = value;
			}
		}

		public int Height
		{
			get
			{
				return m_Height;
			}
			set
			{
				m_Height = value;
			}
		}

		public double NearMin
		{
			get
			{
				return m_NearMin;
			}
			set
			{
				m_NearMin = value;
			}
		}

		public double NearMax
		{
			get
			{
				return m_NearMax;
			}
			set
			{
				m_NearMax = value;
			}
		}

		public double NearValue
		{
			get
			{
				return m_NearValue;
			}
			set
			{
				m_NearValue = value;
			}
		}

		public double FarMin
		{
			get
			{
				return m_FarMin;
			}
			set
			{
				m_FarMin = value;
			}
		}

		public double FarMax
		{
			get
			{
				return m_FarMax;
			}
			set
			{
				m_FarMax = value;
			}
		}

		public double FarValue
		{
			get
			{
				return m_FarValue;
			}
			set
			{
				m_FarValue = value;
			}
		}
		#endregion

		#region HANDLERS

		public delegate void ShowToolTipHandler(string ToolTip);

		public event ShowToolTipHandler OnShowToolTip;

		/// <summary>
		/// Raises UIUpdateNearFarSliders with the new values before storing them, and unlike the
		/// other notify methods it has no try/catch. A throwing handler therefore propagates out
		/// and leaves the six old values in place. Handlers should read their arguments, because
		/// the properties still hold the previous values while they run.
		/// </summary>
		public void UpdateNearFarSliders(double iNearMin, double iNearMax, double iNearValue, double iFarMin, double iFarMax, double iFarValue)
		{
			if(UIUpdateNearFarSliders is not null)
			{
				UIUpdateNearFarSliders(iNearMin,iNearMax,iNearValue,iFarMin,iFarMax,iFarValue);
			}
			m_NearMin = iNearMin;
			m_NearMax = iNearMax;
			m_NearValue = iNearValue;
			m_FarMin = iFarMin;
			m_FarMax = iFarMax;
			m_FarValue = iFarValue;
		}

		public delegate void NearFarSlidersHandler(double NearMin, double NearMax, double NearValue, double FarMin, double FarMax, double FarValue);

		public event NearFarSlidersHandler UIUpdateNearFarSliders;
		public void ToggleOff(WEUISubMessage Message)
		{
			try
			{
				 // The null-conditional call skips an event with no subscribers, and the empty
				 // catch swallows any handler exception, so the caller carries on as though
				 // notification succeeded.
				 UIUpdateToggleOff?.Invoke(Message);
			}
			catch(System.Exception) {}
		}

		public delegate void UpdateToggleOff(WEUISubMessage Message);

		public event UpdateToggleOff UIUpdateToggleOff;
		public void ToggleOn(WEUISubMessage Message)
		{
			try
			{
				 UIUpdateToggleOn?.Invoke(Message);
			}
			catch(System.Exception) {}
		}

		public delegate void UpdateToggleOn(WEUISubMessage Message);

		public event UpdateToggleOn UIUpdateToggleOn;
		public void Enable(WEUISubMessage Message, bool inFlag)
		{
			try
			{
				// Only kEditPathMode updates the flag, and it is set before the event fires, so
				// handlers calling EnabledEditPath already see the new value; it stays set even if
				// a handler throws.
				if(Message == WEUISubMessage.kEditPathMode)
				{
					IsEnabledEditPath = inFlag;
				}
				UIUpdateEnable?.Invoke(Message,inFlag);
			}
			catch(System.Exception) {}
		}

		public delegate void UpdateEnable(WEUISubMessage Message, bool Flag);

		public event UpdateEnable UIUpdateEnable;
		public void ProgressVisible(bool inProgressVisible)
		{
			try
			{
				 UIUpdateProgressVisible?.Invoke(inProgressVisible);
			}
			catch(System.Exception) {}
		}

		public delegate void UpdateProgressVisible(bool inProgressVisible);

		public event UpdateProgressVisible UIUpdateProgressVisible;
		public void ProgressValue(int inProgressValue)
		{
			try
			{
				 UIUpdateProgressValue?.Invoke(inProgressValue);
			}
			catch(System.Exception) {}
		}

		public delegate void UpdateProgressValue(int inProgressValue);

		public event UpdateProgressValue UIUpdateProgressValue;
		public void ViewType(WEViewType inViewType)
		{
			try
			{
				 UIUpdateViewType?.Invoke(inViewType);
			}
			catch(System.Exception) {}
		}

		public delegate void UpdateViewType(WEViewType inViewType);

		public event UpdateViewType UIUpdateViewType;
		#endregion

		#region SHORTCUTS

		private unsafe WCApplication4* Application;
		/// <summary>
		/// Stays false until Enable is called with kEditPathMode and true.
		/// </summary>
		private bool IsEnabledEditPath = false;

		public bool EnabledEditPath()
		{
			return IsEnabledEditPath;
		}

		/// <summary>
		/// These four shortcuts differ only in the fixed integer code they hand to KeyDownOverlay.
		/// </summary>
		public void ModeDuplicatorShuffleSpreadPoints()
		{
			KeyDownOverlay(48);
		}

		public void ModeDuplicatorLessSpreadPoints()
		{
			KeyDownOverlay(45);
		}

		public void ModeDuplicatorMoreSpreadPoints()
		{
			KeyDownOverlay(43);
		}

		public void ModeDuplicatorValidateSpreadPoints()
		{
			KeyDownOverlay(13);
		}
		#endregion
	}
}
