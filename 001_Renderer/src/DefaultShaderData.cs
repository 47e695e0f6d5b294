/*
 * Holds settable material values for the default shader on top of ShaderData. Diffuse, reflection,
 * transparency and neon colours are stored as byte channels. Ambient, shininess and neon power use
 * slider fields, and there is a refraction popup with an index and value, plus two simple popups
 * for reflection colour and shininess. Every setter only stores its field, and no range, list
 * bound or link between related fields is enforced.
 */
using System.Collections;

namespace Renderer
{
	public class DefaultShaderData : ShaderData
	{
		/// <summary>
		/// Each channel is a byte, so it can only hold 0 to 255; all start at 0.
		/// </summary>
		private byte diffuseColorRed;

		private byte diffuseColorGreen;

		private byte diffuseColorBlue;

		/// <summary>
		/// Ambient slider range and value. With min 0, max 1 and value 1.5, the value is stored as
		/// 1.5 because nothing here clamps it.
		/// </summary>
		private double ambientMin;

		private double ambientMax;

		private double ambientValue;

		/// <summary>
		/// A flag kept alongside the ambient numbers and not derived from them.
		/// </summary>
		private bool ambientState;

		private byte reflectionColorRed;

		private byte reflectionColorGreen;

		private byte reflectionColorBlue;

		/// <summary>
		/// A single double, separate from the three reflection colour channels.
		/// </summary>
		private double reflectionLimit;

		private double shininessMin;

		private double shininessMax;

		/// <summary>
		/// Shininess keeps both a slider position and a value. Setting one does not update the
		/// other, so callers that want them to agree must set each one.
		/// </summary>
		private double shininessSliderValue;

		private double shininessValue;

		/// <summary>
		/// Stored independently of the shininess numbers.
		/// </summary>
		private bool shininessState;

		/// <summary>
		/// Transparency is given as a colour, not a single number; each channel holds 0 to 255.
		/// </summary>
		private byte transparencyColorRed;

		private byte transparencyColorGreen;

		private byte transparencyColorBlue;

		/// <summary>
		/// Untyped list, null until assigned. mRefractionIndex accepts any int and mRefractionValue
		/// is a separate double, so choosing an entry does not change the value by itself.
		/// </summary>
		private ArrayList refractionPopup;

		private int refractionIndex;

		private double refractionValue;

		private bool refractionState;

		private byte neonColorRed;

		private byte neonColorGreen;

		private byte neonColorBlue;

		/// <summary>
		/// Neon power uses the same min, max, slider and value layout as shininess, with slider
		/// position and value stored apart.
		/// </summary>
		private double neonPowerMin;

		private double neonPowerMax;

		private double neonPowerSliderValue;

		private double neonPowerValue;

		/// <summary>
		/// The simple reflection popup has a list and an index, plus mEasyReflectionColor, an int
		/// held apart from the reflection byte channels.
		/// </summary>
		private ArrayList easyReflectionColorPopup;

		private int easyReflectionColorPopupIndex;

		private int easyReflectionColor;

		/// <summary>
		/// Shininess popup list and index, with no link to the shininess slider fields.
		/// </summary>
		private ArrayList easyShininessPopup;

		private int easyShininessPopupIndex;

		public byte mDiffuseColorRed
		{
			get
			{
				return this.diffuseColorRed;
			}
			set
			{
				this.diffuseColorRed = value;
			}
		}

		public byte mDiffuseColorGreen
		{
			get
			{
				return this.diffuseColorGreen;
			}
			set
			{
				this.diffuseColorGreen = value;
			}
		}

		public byte mDiffuseColorBlue
		{
			get
			{
				return this.diffuseColorBlue;
			}
			set
			{
				this.diffuseColorBlue = value;
			}
		}

		public double mAmbientMin
		{
			get
			{
				return this.ambientMin;
			}
			set
			{
				this.ambientMin = value;
			}
		}

		public double mAmbientMax
		{
			get
			{
				return this.ambientMax;
			}
			set
			{
				this.ambientMax = value;
			}
		}

		public double mAmbientValue
		{
			get
			{
				return this.ambientValue;
			}
			set
			{
				this.ambientValue = value;
			}
		}

		public bool mAmbientState
		{
			get
			{
				return this.ambientState;
			}
			set
			{
				this.ambientState = value;
			}
		}

		public byte mReflectionColorRed
		{
			get
			{
				return this.reflectionColorRed;
			}
			set
			{
				this.reflectionColorRed = value;
			}
		}

		public byte mReflectionColorGreen
		{
			get
			{
				return this.reflectionColorGreen;
			}
			set
			{
				this.reflectionColorGreen = value;
			}
		}

		public byte mReflectionColorBlue
		{
			get
			{
				return this.reflectionColorBlue;
			}
			set
			{
				this.reflectionColorBlue = value;
			}
		}

		public double mReflectionLimit
		{
			get
			{
				return this.reflectionLimit;
			}
			set
			{
				this.reflectionLimit = value;
			}
		}

		public double mShininessMin
		{
			get
			{
				return this.shininessMin;
			}
			set
			{
				this.shininessMin = value;
			}
		}

		public double mShininessMax
		{
			get
			{
				return this.shininessMax;
			}
			set
			{
				this.shininessMax = value;
			}
		}

		public double mShininessSliderValue
		{
			get
			{
				return this.shininessSliderValue;
			}
			set
			{
				this.shininessSliderValue = value;
			}
		}

		public double mShininessValue
		{
			get
			{
				return this.shininessValue;
			}
			set
			{
				this.shininessValue = value;
			}
		}

		public bool mShininessState
		{
			get
			{
				return this.shininessState;
			}
			set
			{
				this.shininessState = value;
			}
		}

		public byte mTransparencyColorRed
		{
			get
			{
				return this.transparencyColorRed;
			}
			set
			{
				this.transparencyColorRed = value;
			}
		}

		public byte mTransparencyColorGreen
		{
			get
			{
				return this.transparencyColorGreen;
			}
			set
			{
				this.transparencyColorGreen = value;
			}
		}

		public byte mTransparencyColorBlue
		{
			get
			{
				return this.transparencyColorBlue;
			}
			set
			{
				this.transparencyColorBlue = value;
			}
		}

		public ArrayList mRefractionPopup
		{
			get
			{
				return this.refractionPopup;
			}
			set
			{
				this.refractionPopup = value;
			}
		}

		public int mRefractionIndex
		{
			get
			{
				return this.refractionIndex;
			}
			set
			{
				this.refractionIndex = value;
			}
		}

		public double mRefractionValue
		{
			get
			{
				return this.refractionValue;
			}
			set
			{
				this.refractionValue = value;
			}
		}

		public bool mRefractionState
		{
			get
			{
				return this.refractionState;
			}
			set
			{
				this.refractionState = value;
			}
		}

		public byte mNeonColorRed
		{
			get
			{
				return this.neonColorRed;
			}
			set
			{
				this.neonColorRed = value;
			}
		}

		public byte mNeonColorGreen
		{
			get
			{
				return this.neonColorGreen;
			}
			set
			{
				this.neonColorGreen = value;
			}
		}

		public byte mNeonColorBlue
		{
			get
			{
				return this.neonColorBlue;
			}
			set
			{
				this.neonColorBlue = value;
			}
		}

		public double mNeonPowerMin
		{
			get
			{
				return this.neonPowerMin;
			}
			set
			{
				this.neonPowerMin = value;
			}
		}

		public double mNeonPowerMax
		{
			get
			{
				return this.neonPowerMax;
			}
			set
			{
				this.neonPowerMax = value;
			}
		}

		public double mNeonPowerSliderValue
		{
			get
			{
				return this.neonPowerSliderValue;
			}
			set
			{
				this.neonPowerSliderValue = value;
			}
		}

		public double mNeonPowerValue
		{
			get
			{
				return this.neonPowerValue;
			}
			set
			{
				this.neonPowerValue = value;
			}
		}

		public ArrayList mEasyReflectionColorPopup
		{
			get
			{
				return this.easyReflectionColorPopup;
			}
			set
			{
				this.easyReflectionColorPopup = value;
			}
		}

		public int mEasyReflectionColorPopupIndex
		{
			get
			{
				return this.easyReflectionColorPopupIndex;
			}
			set
			{
				this.easyReflectionColorPopupIndex = value;
			}
		}

		public int mEasyReflectionColor
		{
			get
			{
				return this.easyReflectionColor;
			}
			set
			{
				this.easyReflectionColor = value;
			}
		}

		public ArrayList mEasyShininessPopup
		{
			get
			{
				return this.easyShininessPopup;
			}
			set
			{
				this.easyShininessPopup = value;
			}
		}

		public int mEasyShininessPopupIndex
		{
			get
			{
				return this.easyShininessPopupIndex;
			}
			set
			{
				this.easyShininessPopupIndex = value;
			}
		}
	}
}
