/*
 * Holds settable state for mapping an image onto a billboard, extending ShaderData. The state
 * covers an image URL, a reference point, a size with a link flag, a colour-merging colour, flips,
 * brightness, and a transparency slider with an edit value. No setter links width to height or the
 * slider to the edit value, even when mWidthHeightLinked is true. The type also defines
 * WEBillboardTextureAction, the set of changes a mapping inspector can validate.
 */
namespace Renderer
{
	public partial class BillboardTextureMappingData : ShaderData
	{
		/// <summary>
		/// Null until assigned and kept as a plain string with no parsing.
		/// </summary>
		private string mappingImageUrl;

		/// <summary>
		/// The reference point is a pair of doubles that defaults to 0, 0.
		/// </summary>
		private double referencePointX;

		private double referencePointY;

		private bool sizeState;

		private double width;

		private double height;

		private bool widthHeightLinked;

		private bool useColorMerging;

		private bool colorState;

		/// <summary>
		/// Each channel is a byte, so it holds 0 to 255; all three start at 0.
		/// </summary>
		private byte colorRed;

		private byte colorGreen;

		private byte colorBlue;

		private bool hFlip;

		private bool vFlip;

		private bool flipState;

		private double brightnessValue;

		/// <summary>
		/// The slider range and value are doubles, but mTransparencyEditValue is an int. A slider
		/// value of 37.6 is not rounded into the edit value here, because each setter only stores
		/// its own field.
		/// </summary>
		private double transparencySliderMin;

		private double transparencySliderMax;

		private double transparencySliderValue;

		private int transparencyEditValue;

		private bool transparencyState;

		public string mMappingImageURL
		{
			get
			{
				return this.mappingImageUrl;
			}
			set
			{
				this.mappingImageUrl = value;
			}
		}

		public double mReferencePointX
		{
			get
			{
				return this.referencePointX;
			}
			set
			{
				this.referencePointX = value;
			}
		}

		public double mReferencePointY
		{
			get
			{
				return this.referencePointY;
			}
			set
			{
				this.referencePointY = value;
			}
		}

		public bool mSizeState
		{
			get
			{
				return this.sizeState;
			}
			set
			{
				this.sizeState = value;
			}
		}

		public double mWidth
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		public double mHeight
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		public bool mWidthHeightLinked
		{
			get
			{
				return this.widthHeightLinked;
			}
			set
			{
				this.widthHeightLinked = value;
			}
		}

		public bool mUseColorMerging
		{
			get
			{
				return this.useColorMerging;
			}
			set
			{
				this.useColorMerging = value;
			}
		}

		public bool mColorState
		{
			get
			{
				return this.colorState;
			}
			set
			{
				this.colorState = value;
			}
		}

		public byte mColorRed
		{
			get
			{
				return this.colorRed;
			}
			set
			{
				this.colorRed = value;
			}
		}

		public byte mColorGreen
		{
			get
			{
				return this.colorGreen;
			}
			set
			{
				this.colorGreen = value;
			}
		}

		public byte mColorBlue
		{
			get
			{
				return this.colorBlue;
			}
			set
			{
				this.colorBlue = value;
			}
		}

		public bool mHFlip
		{
			get
			{
				return this.hFlip;
			}
			set
			{
				this.hFlip = value;
			}
		}

		public bool mVFlip
		{
			get
			{
				return this.vFlip;
			}
			set
			{
				this.vFlip = value;
			}
		}

		public bool mFlipState
		{
			get
			{
				return this.flipState;
			}
			set
			{
				this.flipState = value;
			}
		}

		public double mBrightnessValue
		{
			get
			{
				return this.brightnessValue;
			}
			set
			{
				this.brightnessValue = value;
			}
		}

		public double mTransparencySliderMin
		{
			get
			{
				return this.transparencySliderMin;
			}
			set
			{
				this.transparencySliderMin = value;
			}
		}

		public double mTransparencySliderMax
		{
			get
			{
				return this.transparencySliderMax;
			}
			set
			{
				this.transparencySliderMax = value;
			}
		}

		public double mTransparencySliderValue
		{
			get
			{
				return this.transparencySliderValue;
			}
			set
			{
				this.transparencySliderValue = value;
			}
		}

		public int mTransparencyEditValue
		{
			get
			{
				return this.transparencyEditValue;
			}
			set
			{
				this.transparencyEditValue = value;
			}
		}

		public bool mTransparencyState
		{
			get
			{
				return this.transparencyState;
			}
			set
			{
				this.transparencyState = value;
			}
		}

		/// <summary>
		/// Values follow declaration order from 0: kChangeBTMAll is 0, kChangeBTMNothing is 1, and
		/// kChangeBTMContrast is 19. Inserting an entry renumbers every later one.
		/// </summary>
		public enum WEBillboardTextureAction
		{
			kChangeBTMAll,
			kChangeBTMNothing,
			kChangeBTMMaterialName,
			kChangeBTMAutoAdjustBtn,
			kChangeBTMColorMergingBox,
			kChangeBTMHeightEdit,
			kChangeBTMHFlipBox,
			kChangeBTMScaleValue,
			kChangeBTMTransparencyValue,
			kChangeBTMTransparencySlider,
			kChangeBTMVFlipBox,
			kChangeBTMWidthEdit,
			kChangeBTMColorMergingColor,
			kChangeBTMImageURL,
			kChangeBTMPreviewCoordinates,
			kChangeBTMSelectNextUserTexture,
			kChangeBTMSelectPreviousUserTexture,
			kChangeBTMScaleSlider,
			kChangeBTMBrightness,
			// The contrast edit of the main program's billboard texture mapping box.
			kChangeBTMContrast
		}
	}
}
