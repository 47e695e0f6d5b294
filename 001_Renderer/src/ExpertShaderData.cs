/*
 * Holds the editable settings of one expert shader as plain properties. These are byte RGB triples
 * for diffuse, reflection, transparency and neon colors, min/max/value doubles for ambient,
 * shininess and neon power, a reflection limit, a refraction list with index and value, and a
 * boolean state beside most groups. Every property reads and writes only its own private field, so
 * no setter clamps, validates or updates another member. A new instance starts with zero channels
 * and numbers, false flags and null lists.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Renderer
{
	public class ExpertShaderData : ShaderData 
	{
        /* diffuse color */

		private byte diffuseColorRed;
		/// <summary>
		/// Each channel is a byte, so it holds 0 to 255; an unchecked cast such as (byte)300 wraps
		/// to 44 before it ever reaches this setter, with no error.
		/// </summary>
		public byte mDiffuseColorRed
		{
			get
			{
				return diffuseColorRed;
			}
			set
			{
				diffuseColorRed = value;
			}
		}

		/// <summary>
		/// Green and blue follow the red pattern as independent fields; this class never combines
		/// the three into one color value.
		/// </summary>
		private byte diffuseColorGreen;
		public byte mDiffuseColorGreen
		{
			get
			{
				return diffuseColorGreen;
			}
			set
			{
				diffuseColorGreen = value;
			}
		}

		private byte diffuseColorBlue;
		public byte mDiffuseColorBlue
		{
			get
			{
				return diffuseColorBlue;
			}
			set
			{
				diffuseColorBlue = value;
			}
		}
		
		private bool diffuseColorState;
        /// <summary>
        /// MarshalAs U1 on the setter parameter and the getter return makes the bool cross to
        /// native code as a single byte instead of the default four-byte BOOL; every bool property
        /// below uses the same pair.
        /// </summary>
        public bool mDiffuseColorState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                diffuseColorState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return diffuseColorState;
            }
        }

        /* ambient */

		private double ambientMin;
		/// <summary>
		/// mAmbientMin and mAmbientMax are plain stored bounds: nothing checks min &lt;= max or
		/// that mAmbientValue lies between them, so min 0, max 1 and value 5 are all kept as given.
		/// </summary>
		public double mAmbientMin
		{
            get
            {
                return ambientMin;
            }
            set
			{
				ambientMin = value;
			}
		}
		
		private double ambientMax;
		public double mAmbientMax
		{
            get
            {
                return ambientMax;
            }
            set
			{
				ambientMax = value;
			}
		}
        
		/// <summary>
		/// Ambient keeps a single value beside its bounds, whereas shininess and neon power each
		/// keep a slider value and a separate value.
		/// </summary>
		private double ambientValue;
		public double mAmbientValue
		{
            get
            {
                return ambientValue;
            }
            set
			{
				ambientValue = value;
			}
		}

		private bool ambientState;

        /// <summary>
        /// The flag is stored apart from the ambient numbers; setting it false leaves mAmbientValue
        /// as it was.
        /// </summary>
        public bool mAmbientState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ambientState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ambientState;
            }
        }

        /* reflection color */

        private byte reflectionColorRed;
		/// <summary>
		/// Reflection color has its own three channels, separate from the diffuse ones, so copying
		/// one color to the other takes all three setters.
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
        /// mReflectionLimit has no min/max pair in this class, so its range is not recorded here.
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
		
		private bool reflectionColorState;
        /// <summary>
        /// One flag follows both the reflection channels and mReflectionLimit; none of their
        /// setters reads or changes it.
        /// </summary>
        public bool mReflectionColorState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                reflectionColorState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return reflectionColorState;
            }
        }


        /* shininess */

		private double shininessMin;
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
		
		private double shininessSliderValue;
		/// <summary>
		/// mShininessSliderValue and mShininessValue are independent fields: a caller that writes
		/// one and then reads the other gets the old value.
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

        /* transparency color */

        private byte transparencyColorRed;
		/// <summary>
		/// Transparency has a color and a state flag but no numeric amount in this class.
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

		private bool transparencyColorState;
        public bool mTransparencyColorState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                transparencyColorState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return transparencyColorState;
            }
        }

        /* refraction index */

        private ArrayList refractionPopup;
		/// <summary>
		/// refractionPopup is null on a new instance; the setter keeps the caller's ArrayList
		/// object itself, so later changes to that list show through this property.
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
		/// <summary>
		/// mRefractionIndex starts at 0 even while the list is null, and nothing keeps it within
		/// 0..Count-1.
		/// </summary>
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
		/// mRefractionValue is stored apart from the index; assigning a new index leaves it
		/// unchanged.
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

        /* neon color */

        private byte neonColorRed;
		public byte mNeonColorRed
		{
			get
			{
				return neonColorRed;
			}
			set
			{
				neonColorRed = value;
			}
		}
        
        private byte neonColorGreen;
		public byte mNeonColorGreen
		{
			get
			{
				return neonColorGreen;
			}
			set
			{
				neonColorGreen = value;
			}
		}
        
        private byte neonColorBlue;
		public byte mNeonColorBlue
        {
			get
			{
				return neonColorBlue;
			}
			set
			{
				neonColorBlue = value;
			}
		}

        
		private bool neonColorState;
        public bool mNeonColorState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                neonColorState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return neonColorState;
            }
        }

        /* neon power */

        private double neonPowerMin;
		/// <summary>
		/// Neon power mirrors shininess: bounds, a slider value and a value, none checked against
		/// the others; min 0, max 10, slider 3 and value 7 are kept exactly as set.
		/// </summary>
		public double mNeonPowerMin
		{
            get
            {
                return neonPowerMin;
            }
            set
			{
				neonPowerMin = value;
			}
		}
        
		private double neonPowerMax;
		public double mNeonPowerMax
		{
            get
            {
                return neonPowerMax;
            }
            set
			{
				neonPowerMax = value;
			}
		}
		
		private double neonPowerSliderValue;
		public double mNeonPowerSliderValue
		{
            get
            {
                return neonPowerSliderValue;
            }
            set
			{
				neonPowerSliderValue = value;
			}
		}

		private double neonPowerValue;
		public double mNeonPowerValue
		{
            get
            {
                return neonPowerValue;
            }
            set
			{
				neonPowerValue = value;
			}
		}

		private bool neonPowerState;

        public bool mNeonPowerState
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                neonPowerState = value;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return neonPowerState;
            }
        }

		/// <summary>
		/// The easy shininess index and list have no state flag; as with refraction, the index is
		/// not checked against the list, which starts null.
		/// </summary>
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
        
		private ArrayList easyShininessPopup;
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
    }
}
