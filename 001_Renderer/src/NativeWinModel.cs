/*
 * Hooks the window's message loop for a spaceball device and rescales its axis readings. Messages
 * matching WM_SPACEBALL go to SpaceBallWork first, and base.WndProc still runs for them
 * afterwards. The device handle and initialised flag are plain properties.
 */
namespace Renderer
{
	public unsafe partial class NativeWinModel : System.Windows.Forms.NativeWindow
	{
		#region SPACEBALL
		public void** SpaceBallDeviceHandle
		{
			get
			{
				return m_SpaceBallDeviceHandle;
			}
			set
			{
				m_SpaceBallDeviceHandle = value;
			}
		}
		public bool SpaceBallInitialised
		{
			get
			{
				return m_SpaceBallInitialised;
			}
			set
			{
				m_SpaceBallInitialised = value;
			}
		}
		#endregion

		#region SPACEBALL
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if(m.Msg == WM_SPACEBALL)
			{
				SpaceBallWork(ref m);
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Keeps the sign and rescales the magnitude piecewise. Zero stays 0. At 384 and above, 484
		/// gives (484−384)·0.1+618 = 628. Below 384 the code adds 125, then adds 30% of the excess
		/// over 143, so −100 gives 225 and then −(82·0.3+225) = −249.6. Small nonzero inputs
		/// already map to about 120, for example 1 gives 120.9.
		/// </summary>
		protected double MapValuesToMacOSValues(double inValue)
		{
			int signMultiplier;

			if(inValue > 0)
			{
				signMultiplier = 1;
			}
			else
			{
				signMultiplier = -1;
			}

			double val = System.Math.Abs(inValue);
			if(val == 0)
			{
				return 0;
			}
			double mBaseValueOut;

			if(val >= 384)
			{
				mBaseValueOut = (val - 384) * 0.1 + 618;
				return signMultiplier * mBaseValueOut;
			}
			double val2 = val + 125;
			mBaseValueOut = (val2 - 143) * 0.3 + val2;
			return signMultiplier * mBaseValueOut;
		}
		#endregion

		#region ATTRIBUTE
		private void** m_SpaceBallDeviceHandle = null;
		private bool m_SpaceBallInitialised = false;
		private int WM_SPACEBALL;
		private void* mSpaceBallDeviceHandle;
		private double mSpaceBallDynamicRotationSpeed;
		private double mSpaceBallDynamicTranslationSpeed;
		private Melravan.Alhena.XCExternalDeviceData* mOldSpaceNavigatorEventData;
		private int mOldSpaceNavigatorEventTime;
		private System.UInt32 mOldSpaceBallRead;
		#endregion
	}
}
