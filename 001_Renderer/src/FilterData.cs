/*
 * Holds the image filter settings of a filter dialog in one managed object and ties it to native
 * data and dialog pointers through an abstract controller. FilterData is a plain set of unchecked
 * properties over private fields, covering Dof, saturation, contrast, brightness, a mix color,
 * exposure, vignetting, hatching and a LUT. FilterControllerBase stores the managed object and the
 * two pointers and leaves ToManaged and ValidateChange to subclasses. WCFilterContainer's three
 * actions pass the dialog pointer, cast to another native type, to Module1 functions, so
 * InitInspector must run before they are called.
 */
using System;
using System.Collections;

namespace Renderer
{
	/// <summary>
	/// On a new object every bool is false, every Min, Max and Value is 0, and every string and the
	/// list are null.
	/// </summary>
	public class FilterData
	{
		/// <summary>
		/// The values run without gaps from 0 to 45. Most settings appear several times under names
		/// that differ only by an Edit, Slider or Easy suffix, such as 29 to 31 for contrast. The
		/// LUT also has separate members for its URL, configuration and reset.
		/// </summary>
		public enum WEChangedWhat
		{
			kChangeAll = 0,
			kChangeNothing = 1,
			kChangeFilterGlowExposureEdit = 2,
			kChangeFilterGlowExposureSlider = 3,
			kChangeFilterGlowFlag = 4,
			kChangeFilterGlowSizeEdit = 5,
			kChangeFilterGlowSizeSlider = 6,
			kChangeFilterEasyGlowSize = 7,
			kChangeFilterGrainBrightnessEdit = 8,
			kChangeFilterGrainBrightnessSlider = 9,
			kChangeFilterGrainFlag = 10,
			kChangeFilterGrainSizeEdit = 11,
			kChangeFilterGrainSizeSlider = 12,
			kChangeFilterVignettingEdit = 13,
			kChangeFilterEasyVignetting = 14,
			kChangeFilterVignettingFlag = 15,
			kChangeFilterHatchingFlag = 16,
			kChangeFilterHatchingLineEdit = 17,
			kChangeFilterHatchingLineSlider = 18,
			kChangeFilterEasyHatchingLine = 19,
			kChangeFilterHatchingTransparencyEdit = 20,
			kChangeFilterHatchingTransparencySlider = 21,
			kChangeFilterEasyHatchingTransparency = 22,
			kChangeFilterHatchingTresholdEdit = 23,
			kChangeFilterHatchingTresholdSlider = 24,
			kChangeFilterEasyHatchingTreshold = 25,
			kChangeFilterImageBrightnessEdit = 26,
			kChangeFilterImageBrightnessSlider = 27,
			kChangeFilterEasyImageBrightness = 28,
			kChangeFilterImageContrastEdit = 29,
			kChangeFilterImageContrastSlider = 30,
			kChangeFilterEasyImageContrast = 31,
			kChangeFilterImageMixColorFlag = 32,
			kChangeFilterImageMixColor = 33,
			kChangeFilterImageSaturationEdit = 34,
			kChangeFilterImageSaturationSlider = 35,
			kChangeFilterEasyImageSaturation = 36,
			kChangeFilterImageFlag = 37,
			kChangeFilterDofFlag = 38,
			kChangeFilterDofValue = 39,
			kChangeFilterEasyDof = 40,
			kChangeFilterLUTEdit = 41,
			kChangeFilterLUTSlider = 42,
			kChangeFilterLUTURL = 43,
			kChangeFilterLUTConfiguration = 44,
			kChangeFilterLUTReset = 45
		}

        /// <summary>
        /// Dof uses an int slider range, while the filters below use doubles, so moving values
        /// between them needs a conversion.
        /// </summary>
        public bool mDofFlag
        {
            get { return (bool)(m_DofFlag);}
            set { m_DofFlag = value;}
        }
        public int mDofSliderMin
        {
            get { return (int)(m_DofSliderMin);}
            set { m_DofSliderMin = value;}
        }
        public int mDofSliderMax
        {
            get { return (int)(m_DofSliderMax);}
            set { m_DofSliderMax = value;}
        }
        public int mDofSliderValue
        {
            get { return (int)(m_DofSliderValue);}
            set { m_DofSliderValue = value;}
        }
        /// <summary>
        /// ToggleDofPickingMode below does not write this flag, so after that call the managed flag
        /// holds whatever it held before.
        /// </summary>
        public bool mDofPickingFlag
        {
            get { return (bool)(m_DofPickingFlag);}
            set { m_DofPickingFlag = value;}
        }
        public bool mDofState
        {
            get { return (bool)(m_DofState);}
            set { m_DofState = value;}
        }
        /// <summary>
        /// Saturation, contrast and brightness each store a double min/max/value triple. Value is
        /// not held between Min and Max, so Min 0, Max 2 and Value 3 are stored as given.
        /// </summary>
        public bool mSaturationFlag
        {
            get { return (bool)(m_SaturationFlag);}
            set { m_SaturationFlag = value;}
        }
        public double mSaturationMin
        {
            get { return (double)(m_SaturationMin);}
            set { m_SaturationMin = value;}
        }
        public double mSaturationMax
        {
            get { return (double)(m_SaturationMax);}
            set { m_SaturationMax = value;}
        }
        public double mSaturationValue
        {
            get { return (double)(m_SaturationValue);}
            set { m_SaturationValue = value;}
        }
        public double mContrastMin
        {
            get { return (double)(m_ContrastMin);}
            set { m_ContrastMin = value;}
        }
        public double mContrastMax
        {
            get { return (double)(m_ContrastMax);}
            set { m_ContrastMax = value;}
        }
        public double mContrastValue
        {
            get { return (double)(m_ContrastValue);}
            set { m_ContrastValue = value;}
        }
        public double mBrightnessMin
        {
            get { return (double)(m_BrightnessMin);}
            set { m_BrightnessMin = value;}
        }
        public double mBrightnessMax
        {
            get { return (double)(m_BrightnessMax);}
            set { m_BrightnessMax = value;}
        }
        public double mBrightnessValue
        {
            get { return (double)(m_BrightnessValue);}
            set { m_BrightnessValue = value;}
        }
        /// <summary>
        /// The mix color is three int channels plus a flag, and no channel range is enforced.
        /// </summary>
        public bool mMixColorFlag
        {
            get { return (bool)(m_MixColorFlag);}
            set { m_MixColorFlag = value;}
        }
        public int mMixColorRed
        {
            get { return (int)(m_MixColorRed);}
            set { m_MixColorRed = value;}
        }
        public int mMixColorGreen
        {
            get { return (int)(m_MixColorGreen);}
            set { m_MixColorGreen = value;}
        }
        public int mMixColorBlue
        {
            get { return (int)(m_MixColorBlue);}
            set { m_MixColorBlue = value;}
        }
        public bool mImageSettingsState
        {
            get { return (bool)(m_ImageSettingsState);}
            set { m_ImageSettingsState = value;}
        }
        /// <summary>
        /// Exposure has two triples, one for the value and one for the size, plus a flag and a
        /// state. The matching enum members are named kChangeFilterGlow rather than Exposure.
        /// </summary>
        public bool mExposureFlag
        {
            get { return (bool)(m_ExposureFlag);}
            set { m_ExposureFlag = value;}
        }
        public double mExposureMin
        {
            get { return (double)(m_ExposureMin);}
            set { m_ExposureMin = value;}
        }
        public double mExposureMax
        {
            get { return (double)(m_ExposureMax);}
            set { m_ExposureMax = value;}
        }
        public double mExposureValue
        {
            get { return (double)(m_ExposureValue);}
            set { m_ExposureValue = value;}
        }
        public double mExposureSizeMin
        {
            get { return (double)(m_ExposureSizeMin);}
            set { m_ExposureSizeMin = value;}
        }
        public double mExposureSizeMax
        {
            get { return (double)(m_ExposureSizeMax);}
            set { m_ExposureSizeMax = value;}
        }
        public double mExposureSizeValue
        {
            get { return (double)(m_ExposureSizeValue);}
            set { m_ExposureSizeValue = value;}
        }
        public bool mExposureState
        {
            get { return (bool)(m_ExposureState);}
            set { m_ExposureState = value;}
        }
        /// <summary>
        /// Vignetting has one unchecked triple, while hatching below has three: line, threshold and
        /// transparency.
        /// </summary>
        public bool mVignettingFlag
        {
            get { return (bool)(m_VignettingFlag);}
            set { m_VignettingFlag = value;}
        }
        public double mVignettingMin
        {
            get { return (double)(m_VignettingMin);}
            set { m_VignettingMin = value;}
        }
        public double mVignettingMax
        {
            get { return (double)(m_VignettingMax);}
            set { m_VignettingMax = value;}
        }
        public double mVignettingValue
        {
            get { return (double)(m_VignettingValue);}
            set { m_VignettingValue = value;}
        }
        public bool mVignettingState
        {
            get { return (bool)(m_VignettingState);}
            set { m_VignettingState = value;}
        }
        public bool mHatchingFlag
        {
            get { return (bool)(m_HatchingFlag);}
            set { m_HatchingFlag = value;}
        }
        public double mHatchingLineMin
        {
            get { return (double)(m_HatchingLineMin);}
            set { m_HatchingLineMin = value;}
        }
        public double mHatchingLineMax
        {
            get { return (double)(m_HatchingLineMax);}
            set { m_HatchingLineMax = value;}
        }
        public double mHatchingLineValue
        {
            get { return (double)(m_HatchingLineValue);}
            set { m_HatchingLineValue = value;}
        }
        public double mHatchingTresholdMin
        {
            get { return (double)(m_HatchingTresholdMin);}
            set { m_HatchingTresholdMin = value;}
        }
        public double mHatchingTresholdMax
        {
            get { return (double)(m_HatchingTresholdMax);}
            set { m_HatchingTresholdMax = value;}
        }
        public double mHatchingTresholdValue
        {
            get { return (double)(m_HatchingTresholdValue);}
            set { m_HatchingTresholdValue = value;}
        }
        public double mHatchingTransparencyMin
        {
            get { return (double)(m_HatchingTransparencyMin);}
            set { m_HatchingTransparencyMin = value;}
        }
        public double mHatchingTransparencyMax
        {
            get { return (double)(m_HatchingTransparencyMax);}
            set { m_HatchingTransparencyMax = value;}
        }
        public double mHatchingTransparencyValue
        {
            get { return (double)(m_HatchingTransparencyValue);}
            set { m_HatchingTransparencyValue = value;}
        }
        public bool mHatchingState
        {
            get { return (bool)(m_HatchingState);}
            set { m_HatchingState = value;}
        }
        /// <summary>
        /// The index is unsigned, so it cannot be negative, but it is not checked against the count
        /// of mLUTPreviewPaths or any other bound.
        /// </summary>
        public uint mLUTIndex
        {
            get { return (uint)(m_LUTIndex);}
            set { m_LUTIndex = value;}
        }
        public double mLUTMin
        {
            get { return (double)(m_LUTMin);}
            set { m_LUTMin = value;}
        }
        public double mLUTMax
        {
            get { return (double)(m_LUTMax);}
            set { m_LUTMax = value;}
        }
        public double mLUTValue
        {
            get { return (double)(m_LUTValue);}
            set { m_LUTValue = value;}
        }
        public string mLUTFilePath
        {
            get { return (string)(m_LUTFilePath);}
            set { m_LUTFilePath = value;}
        }
        public string mLUTPreviewPath
        {
            get { return (string)(m_LUTPreviewPath);}
            set { m_LUTPreviewPath = value;}
        }
        /// <summary>
        /// Starts null like the other two path strings; its explicit initializer gives the value
        /// the default would give anyway.
        /// </summary>
        public string mTooltipLUTPath
        {
            get { return (string)(m_TooltipLUTPath);}
            set { m_TooltipLUTPath = value;}
        }

        /// <summary>
        /// A non-generic ArrayList returns its elements as object, so they need a cast. It is null
        /// until set, so reading Count on a new object throws NullReferenceException.
        /// </summary>
        public System.Collections.ArrayList mLUTPreviewPaths
        {
            get { return (System.Collections.ArrayList)(m_LUTPreviewPaths);}
            set { m_LUTPreviewPaths = value;}
        }
        /// <summary>
        /// This is only a stored flag: setting it false leaves the index, range and paths as they
        /// were.
        /// </summary>
        public bool mLUTEnabled
        {
            get { return (bool)(m_LUTEnabled);}
            set { m_LUTEnabled = value;}
        }
		
		private bool m_DofFlag;
		private int m_DofSliderMin;
		private int m_DofSliderMax;
		private int m_DofSliderValue;
		private bool m_DofPickingFlag;
		private bool m_DofState;
		private bool m_SaturationFlag;
		private double m_SaturationMin;
		private double m_SaturationMax;
		private double m_SaturationValue;
		private double m_ContrastMin;
		private double m_ContrastMax;
		private double m_ContrastValue;
		private double m_BrightnessMin;
		private double m_BrightnessMax;
		private double m_BrightnessValue;
		private bool m_MixColorFlag;
		private int m_MixColorRed;
		private int m_MixColorGreen;
		private int m_MixColorBlue;
		private bool m_ImageSettingsState;
		private bool m_ExposureFlag;
		private double m_ExposureMin;
		private double m_ExposureMax;
		private double m_ExposureValue;
		private double m_ExposureSizeMin;
		private double m_ExposureSizeMax;
		private double m_ExposureSizeValue;
		private bool m_ExposureState;
		private bool m_VignettingFlag;
		private double m_VignettingMin;
		private double m_VignettingMax;
		private double m_VignettingValue;
		private bool m_VignettingState;
		private bool m_HatchingFlag;
		private double m_HatchingLineMin;
		private double m_HatchingLineMax;
		private double m_HatchingLineValue;
		private double m_HatchingTresholdMin;
		private double m_HatchingTresholdMax;
		private double m_HatchingTresholdValue;
		private double m_HatchingTransparencyMin;
		private double m_HatchingTransparencyMax;
		private double m_HatchingTransparencyValue;
		private bool m_HatchingState;
		private uint m_LUTIndex;
		private double m_LUTMin;
		private double m_LUTMax;
		private double m_LUTValue;
		private string m_LUTFilePath;
		private string m_LUTPreviewPath;
		private string m_TooltipLUTPath = null;
		private ArrayList m_LUTPreviewPaths;
		private bool m_LUTEnabled;
	}
	

	/// <summary>
	/// Same shape as BackForegroundControllerBase, here with FilterData and the XCFilterData and
	/// WCFilterDialog pointers. It holds both pointers without owning or freeing them.
	/// </summary>
	public abstract class FilterControllerBase
	{
		private FilterData m_Data;
		private unsafe Renderer.XCFilterData* m_DataBase;
		private unsafe Renderer.WCFilterDialog* m_Inspector;

		public abstract unsafe void ToManaged(Renderer.XCFilterData* Source);
			
		public abstract bool ValidateChange(FilterData.WEChangedWhat Action);
			
		/// <summary>
		/// WCFilterContainer's Data override returns this property, so both read the same field.
		/// </summary>
		protected FilterData data
		{
			get { return (FilterData)m_Data;}
			set { m_Data = value;}
		}

		public virtual FilterData Data 
		{
			get { return (FilterData)(m_Data);}
			set { m_Data = value;}
		}

		/// <summary>
		/// InitInspector leaves this null, so it has to be set through its own setter.
		/// </summary>
		public unsafe Renderer.XCFilterData* DataBase 
		{
			get { return (Renderer.XCFilterData*)(m_DataBase);}
			set {m_DataBase = value;}
		}

		public unsafe Renderer.WCFilterDialog* Inspector 
		{
			get { return (Renderer.WCFilterDialog*)(m_Inspector);}
			set {m_Inspector = value;}
		}

		/// <summary>
		/// Assigns the data through the virtual Data property. WCFilterContainer overrides only the
		/// getter, so this base setter still stores the object. The this. prefix keeps the
		/// parameter Data from being assigned to itself.
		/// </summary>
		public virtual unsafe void  InitInspector(Renderer.WCFilterDialog* Inspector, FilterData Data)
		{
			m_Inspector = Inspector;
			this.Data = Data;
		}
	}
	
	public partial class WCFilterContainer : FilterControllerBase
	{
		/// <summary>
		/// Defaults to false, and the three methods below leave it alone.
		/// </summary>
		bool m_IsOpen;
		
		/// <summary>
		/// Only the getter is overridden, and it returns the object the inherited base setter
		/// stored.
		/// </summary>
		public override FilterData Data
		{
			get 
			{ 
				return data;
			}
		}

		public bool mIsOpen
		{
			get { return (bool)(m_IsOpen);}
			set { m_IsOpen = value;}
		}

		/// <summary>
		/// Casts the WCFilterDialog pointer to an XCFilterDialog pointer. A C# pointer cast changes
		/// only the static type, so the same address reaches Module1. If InitInspector has not run,
		/// that address is null.
		/// </summary>
		public unsafe void  UseDefault()
		{
			Module1.WCFilterDialog_UseDefaultValues((Renderer.XCFilterDialog*)Inspector);
		}

		/// <summary>
		/// Uses the same cast and forwarding as UseDefault but calls
		/// WCFilterDialog_SetDefaultValues. Neither method touches Data, so the managed values do
		/// not change here.
		/// </summary>
		public unsafe void  SetDefault()
		{
			Module1.WCFilterDialog_SetDefaultValues((Renderer.XCFilterDialog*)Inspector);
		}

		/// <summary>
		/// Forwards the dialog pointer the same way, through the same pointer cast.
		/// </summary>
		public unsafe void  ToggleDofPickingMode()
		{
			Module1.WCFilterDialog_ToggleDofPickingMode((Renderer.XCFilterDialog*)Inspector);
		}
	}
}
