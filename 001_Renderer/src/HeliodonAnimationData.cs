/*
 * Managed record of the heliodon animation's wind settings: an on/off flag, slider bounds with the
 * current power value, and a direction in degrees. It also lists the change actions an editor can
 * validate.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public class HeliodonAnimationData
	{
		/// <summary>
		/// As in the cloud actions, member 0 is kChangeAll, so a default-initialized action means
		/// change all.
		/// </summary>
		public enum WEHeliodonAction
		{
			kChangeAll,
			kChangeNothing,
			kChangeWindBox,
			kChangeWindDirection,
			kChangeWindPowerEdit,
			kChangeWindPowerSlider
		}
		
		private bool windBox;
		private double windPowerSliderMin;
		private double windPowerSliderMax;
		/// <summary>
		/// The value is stored as given and is not clamped to
		/// windPowerSliderMin..windPowerSliderMax here.
		/// </summary>
		private double windPowerSliderValue;
		private double windDirectionDegree;
		
		public bool mWindBox
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return windBox;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				windBox = value;
			}
		}
		
		public double mWindPowerSliderMin
		{
			get
			{
				return windPowerSliderMin;
			}
			set
			{
				windPowerSliderMin = value;
			}
		}
		
		public double mWindPowerSliderMax
		{
			get
			{
				return windPowerSliderMax;
			}
			set
			{
				windPowerSliderMax = value;
			}
		}
		
		public double mWindPowerSliderValue
		{
			get
			{
				return windPowerSliderValue;
			}
			set
			{
				windPowerSliderValue = value;
			}
		}
		
		public double mWinDirectionDegree
		{
			get
			{
				return windDirectionDegree;
			}
			set
			{
				windDirectionDegree = value;
			}
		}
	}
}
