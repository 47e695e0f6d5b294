/*
 * Managed record of cloud and sky settings for a cloud editor: flags, size bounds, a size value
 * and a string for each cloud kind, pollution bounds and value, and a sky-mix color split into
 * three int channels. WECloudAction names each change an editor can be asked to validate. Every
 * property is a plain field accessor with no range or consistency check.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public class CloudData
	{
		/// <summary>
		/// kChangeAll is member 0 here, so a default-initialized action means change all. In the
		/// animation-parameter and object action enums, member 0 is kChangeNothing instead.
		/// </summary>
		public enum WECloudAction
		{
			kChangeAll,
			kChangeNothing,
			kChangeFlag,
			kChangeMaskSunFlag,
			kChangeCirrusSizeValue,
			kChangeCirroCumulusSizeValue,
			kChangeCumulusSizeValue,
			kChangeStratusSizeValue,
			kChangeRandomEdit,
			kChangeRandomButton,
			kChangePollutionSlider,
			kChangePollutionEdit,
			kChangeSkyMixFlag,
			kChangeSkyMixColor,
			kChangeExposureSlider,
			kChangeExposureEdit
		}
		
		/// <summary>
		/// Lists four cloud kinds; none of this class's fields uses this type.
		/// </summary>
		public enum WECloudType
		{
			kCirrus,
			kStratus,
			kCumulus,
			kCirroCumulus
		}
		
		private bool cloudFlag;
		private bool cloudsMaskSunFlag;
		private double cloudsRandomValue;
		/// <summary>
		/// Nothing here clamps a size value to cloudSizeMin and cloudSizeMax or checks that min
		/// &lt;= max, so whoever fills the record must supply consistent ends.
		/// </summary>
		private double cloudSizeMin;
		private double cloudSizeMax;
		private double cirrusSizeValue;
		private double cirroCumulusSizeValue;
		private double cumulusSizeValue;
		private double stratusSizeValue;
		/// <summary>
		/// The four strings stay null until assigned.
		/// </summary>
		private string cirrusClouds;
		private string stratusClouds;
		private string cumulusClouds;
		private string cirroCumulusClouds;
		/// <summary>
		/// Same pattern: pollutionValue is stored as given, whether or not it lies between
		/// pollutionMin and pollutionMax.
		/// </summary>
		private double pollutionMin;
		private double pollutionMax;
		private double pollutionValue;
		private bool skyMixFlag;
		/// <summary>
		/// The channels are plain ints with no 0..255 clamp; for example, a red of 300 is stored as
		/// 300.
		/// </summary>
		private int skyMixColorRed;
		private int skyMixColorGreen;
		private int skyMixColorBlue;
		
		public bool mCloudFlag
		{
			// MarshalAs U1 makes the bool cross to native code as one byte both ways; the other
			// bool properties here carry the same attribute.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return cloudFlag;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				cloudFlag = value;
			}
		}
		
		public bool mCloudsMaskSunFlag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return cloudsMaskSunFlag;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				cloudsMaskSunFlag = value;
			}
		}
		
		public double mCloudsRandomValue
		{
			get
			{
				return cloudsRandomValue;
			}
			set
			{
				cloudsRandomValue = value;
			}
		}
		
		public double mCloudSizeMin
		{
			get
			{
				return cloudSizeMin;
			}
			set
			{
				cloudSizeMin = value;
			}
		}
		
		public double mCloudSizeMax
		{
			get
			{
				return cloudSizeMax;
			}
			set
			{
				cloudSizeMax = value;
			}
		}
		
		public double mCirrusSizeValue
		{
			get
			{
				return cirrusSizeValue;
			}
			set
			{
				cirrusSizeValue = value;
			}
		}
		
		public double mCirroCumulusSizeValue
		{
			get
			{
				return cirroCumulusSizeValue;
			}
			set
			{
				cirroCumulusSizeValue = value;
			}
		}
		
		public double mCumulusSizeValue
		{
			get
			{
				return cumulusSizeValue;
			}
			set
			{
				cumulusSizeValue = value;
			}
		}
		
		public double mStratusSizeValue
		{
			get
			{
				return stratusSizeValue;
			}
			set
			{
				stratusSizeValue = value;
			}
		}
		
		public string mCirrus_Clouds
		{
			get
			{
				return cirrusClouds;
			}
			set
			{
				cirrusClouds = value;
			}
		}
		
		public string mStratus_Clouds
		{
			get
			{
				return stratusClouds;
			}
			set
			{
				stratusClouds = value;
			}
		}
		
		public string mCumulus_Clouds
		{
			get
			{
				return cumulusClouds;
			}
			set
			{
				cumulusClouds = value;
			}
		}
		
		public string mCirroCumulus_Clouds
		{
			get
			{
				return cirroCumulusClouds;
			}
			set
			{
				cirroCumulusClouds = value;
			}
		}
		
		public double mPollutionMin
		{
			get
			{
				return pollutionMin;
			}
			set
			{
				pollutionMin = value;
			}
		}
		
		public double mPollutionMax
		{
			get
			{
				return pollutionMax;
			}
			set
			{
				pollutionMax = value;
			}
		}
		
		public double mPollutionValue
		{
			get
			{
				return pollutionValue;
			}
			set
			{
				pollutionValue = value;
			}
		}
		
		public bool mSkyMixFlag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return skyMixFlag;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				skyMixFlag = value;
			}
		}
		
		public int mSkyMixColorRed
		{
			get
			{
				return skyMixColorRed;
			}
			set
			{
				skyMixColorRed = value;
			}
		}
		
		public int mSkyMixColorGreen
		{
			get
			{
				return skyMixColorGreen;
			}
			set
			{
				skyMixColorGreen = value;
			}
		}
		
		public int mSkyMixColorBlue
		{
			get
			{
				return skyMixColorBlue;
			}
			set
			{
				skyMixColorBlue = value;
			}
		}
	}
}
