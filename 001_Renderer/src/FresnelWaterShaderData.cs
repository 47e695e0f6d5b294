/*
 * Holds the editable settings of one Fresnel water shader. These are a reflection color with a
 * limit, shininess bounds with a value and a slider value, a transparency color, a refraction list
 * with index and value, wave size and flatness ranges, animation flags and range, and easy-mode
 * lists with indexes. Each property directly reads and writes one private field, with no
 * validation and no effect on any other member. Boolean accessors are marshaled as single bytes at
 * the native boundary. The class shares no fields of its own with ExpertShaderData, even where
 * names repeat.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Renderer
{
	public class FresnelWaterShaderData : ShaderData 
	{
        /* reflection parameters */

		private byte reflectionColorRed;
		/// <summary>
		/// Channels are bytes (0..255); their flag here is mReflectionState, whereas
		/// ExpertShaderData names its reflection flag mReflectionColorState.
		/// </summary>
		public byte mReflectionColorRed
		{
			get
			{
				return reflectionColorRed;
			}
			set
			{
				reflectionColorRed = value;
			}
		}
        
        private byte reflectionColorGreen;
		public byte mReflectionColorGreen
		{
			get
			{
				return reflectionColorGreen;
			}
			set
			{
				reflectionColorGreen = value;
			}
		}
        
        private byte reflectionColorBlue;
		public byte mReflectionColorBlue
        {
			get
			{
				return reflectionColorBlue;
			}
			set
			{
				reflectionColorBlue = value;
			}
		}

		private double reflectionLimit;
        /// <summary>
        /// mReflectionLimit has no bounds stored beside it.
        /// </summary>
        public double mReflectionLimit
		{
            get
            {
                return reflectionLimit;
            }
            set
			{
				reflectionLimit = value;
			}
		}
		
		private bool reflectionState;
        public bool mReflectionState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                reflectionState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return reflectionState;
            }
        }

        /* shininess */

		private double shininessMin;
        /// <summary>
        /// No setter checks mShininessValue or mShininessSliderValue against mShininessMin and
        /// mShininessMax; min 1, max 100 and value 0 are all stored as given.
        /// </summary>
        public double mShininessMin
		{
            get
            {
                return shininessMin;
            }
            set
			{
				shininessMin = value;
			}
		}
        
		private double shininessMax;
        public double mShininessMax
		{
            get
            {
                return shininessMax;
            }
            set
			{
				shininessMax = value;
			}
		}
		
		private double shininessValue;
		public double mShininessValue
		{
            get
            {
                return shininessValue;
            }
            set
			{
				shininessValue = value;
			}
		}

        private double shininessSliderValue;

        /// <summary>
        /// The slider value is kept apart from mShininessValue; writing either leaves the other
        /// unchanged.
        /// </summary>
        public double mShininessSliderValue
        {
            get
            {
                return shininessSliderValue;
            }
            set
            {
                shininessSliderValue = value;
            }
        }

        private bool shininessState;

        public bool mShininessState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                shininessState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return shininessState;
            }
        }

        /* transparency */

		private byte transparencyColorRed;
		/// <summary>
		/// The transparency flag is mTransparencyState here, not a ColorState name as in the expert
		/// data.
		/// </summary>
		public byte mTransparencyColorRed
		{
			get
			{
				return transparencyColorRed;
			}
			set
			{
				transparencyColorRed = value;
			}
		}
        
        private byte transparencyColorGreen;
		public byte mTransparencyColorGreen
		{
			get
			{
				return transparencyColorGreen;
			}
			set
			{
				transparencyColorGreen = value;
			}
		}
        
        private byte transparencyColorBlue;
		public byte mTransparencyColorBlue
        {
			get
			{
				return transparencyColorBlue;
			}
			set
			{
				transparencyColorBlue = value;
			}
		}
		
		private bool transparencyState;
        public bool mTransparencyState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                transparencyState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return transparencyState;
            }
        }

        /* refraction */

        private ArrayList refractionPopup;
		/// <summary>
		/// refractionPopup is null until assigned and holds the caller's own list object;
		/// mRefractionIndex below is not checked against its Count.
		/// </summary>
		public ArrayList mRefractionPopup
		{
			get
			{
				return refractionPopup;
			}
			set
			{
				refractionPopup = value;
			}
		}
        
		private int refractionIndex;
		public int mRefractionIndex
		{
			get
			{
				return refractionIndex;
			}
			set
			{
				refractionIndex = value;
			}
		}

	
		private double refractionValue;
		/// <summary>
		/// mRefractionValue does not follow the selected index; each is set on its own.
		/// </summary>
		public double mRefractionValue
		{
            get
            {
                return refractionValue;
            }
            set
			{
				refractionValue = value;
			}
		}
        
		private bool refractionState;
        public bool mRefractionState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                refractionState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return refractionState;
            }
        }

        /* wave size */

        private double waveSizeMin;
		/// <summary>
		/// Wave size keeps min, max and value in three fields; setting mWaveSize to 3 with bounds 0
		/// and 2 stores 3, because nothing clamps it.
		/// </summary>
		public double mWaveSizeMin
		{
            get
            {
                return waveSizeMin;
            }
            set
			{
				waveSizeMin = value;
			}
		}
        
		private double waveSizeMax;
		public double mWaveSizeMax
		{
            get
            {
                return waveSizeMax;
            }
            set
			{
				waveSizeMax = value;
			}
		}
		
		private double waveSize;
		public double mWaveSize
		{
            get
            {
                return waveSize;
            }
            set
			{
				waveSize = value;
			}
		}

        private bool waveSizeState;

        public bool mWaveSizeState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                waveSizeState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return waveSizeState;
            }
        }

        /* flatness */

        private double flatnessMin;
		/// <summary>
		/// Flatness uses the same unchecked min/max/value layout as wave size.
		/// </summary>
		public double mFlatnessMin
		{
            get
            {
                return flatnessMin;
            }
            set
			{
				flatnessMin = value;
			}
		}
        
		private double flatnessMax;
		public double mFlatnessMax
		{
            get
            {
                return flatnessMax;
            }
            set
			{
				flatnessMax = value;
			}
		}
		
		private double flatnessValue;
		public double mFlatnessValue
		{
            get
            {
                return flatnessValue;
            }
            set
			{
				flatnessValue = value;
			}
		}

        private bool flatnessState;

        public bool mFlatnessState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                flatnessState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return flatnessState;
            }
        }

        /* anim */

        private bool animBox;

        /// <summary>
        /// animBox and animState are separate flags; setting one never changes the other.
        /// </summary>
        public bool mAnimBox
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                animBox = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return animBox;
            }
        }

        private bool animState;

        public bool mAnimState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                animState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return animState;
            }
        }	

        private double animMin;
		/// <summary>
		/// animMin, animMax and animValue form another unchecked range, with no slider value beside
		/// it.
		/// </summary>
		public double mAnimMin
		{
			get
			{
				return animMin;
			}
			set
			{
				animMin = value;
			}
		}

		private double animMax;
		public double mAnimMax
		{
			get
			{
				return animMax;
			}
			set
			{
				animMax = value;
			}
		}

		private double animValue;
		public double mAnimValue
		{
			get
			{
				return animValue;
			}
			set
			{
				animValue = value;
			}
		}
		
    
        /* easy reflection color */

		private ArrayList easyReflectionColorPopup;
		/// <summary>
		/// The easy reflection color keeps a list, an index into it and a separate int. No setter
		/// updates the others, so mEasyReflectionColor is not derived from the index.
		/// </summary>
		public ArrayList mEasyReflectionColorPopup
		{
			get
			{
				return easyReflectionColorPopup;
			}
			set
			{
				easyReflectionColorPopup = value;
			}
		}
        
		private int easyReflectionColorPopupIndex;
		public int mEasyReflectionColorPopupIndex
		{
			get
			{
				return easyReflectionColorPopupIndex;
			}
			set
			{
				easyReflectionColorPopupIndex = value;
			}
		}

	
		private int easyReflectionColor;
		public int mEasyReflectionColor
		{
			get
			{
				return easyReflectionColor;
			}
			set
			{
				easyReflectionColor = value;
			}
		}

		private ArrayList easyShininessPopup;
		/// <summary>
		/// The easy shininess list starts null and its index starts at 0; no check keeps the index
		/// inside the list.
		/// </summary>
		public ArrayList mEasyShininessPopup
		{
			get
			{
				return easyShininessPopup;
			}
			set
			{
				easyShininessPopup = value;
			}
		}

		private int easyShininessPopupIndex;
		public int mEasyShininessPopupIndex
		{
			get
			{
				return easyShininessPopupIndex;
			}
			set
			{
				easyShininessPopupIndex = value;
			}
		}
    }
}
