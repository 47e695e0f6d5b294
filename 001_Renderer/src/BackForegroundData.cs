/*
 * Holds the settings of a background or foreground dialog in one managed object and ties that
 * object to native data and dialog pointers through an abstract controller. BackForegroundData is
 * a plain set of properties, each passing straight through to a private field with no checks, so
 * every range, flag and path is only as valid as whatever last wrote it. A controller subclass
 * implements ToManaged to fill the managed object from a native XCBackForegroundData pointer, and
 * ValidateChange to accept or refuse a WEViewAction. InitInspector stores the dialog pointer and
 * the data object together, while DataBase is assigned separately.
 */
using System;

namespace Renderer
{
	/// <summary>
	/// Fields that are never assigned keep their defaults: ints and doubles 0, bools false, strings
	/// null, and each enum field its member with value 0.
	/// </summary>
	public class BackForegroundData
	{
		/// <summary>
		/// Every member has an explicit value, so inserting or reordering members does not renumber
		/// the rest. The values run without gaps from 0 to 83, so kLastViewAction equals the number
		/// of members before it. Some names differ only by the control in them, such as
		/// kChangeFocalSlider, kChangeFocal and kChangeEasyFocalPopup.
		/// </summary>
		public enum WEViewAction
		{
			kChangeAll = 0,
			kChangeNothing = 1,
			kChangeViewPositionX = 2,
			kChangeViewPositionY = 3,
			kChangeViewPositionZ = 4,
			kChangeViewPositionUIZ = 5,
			kChangeViewTargetX = 6,
			kChangeViewTargetY = 7,
			kChangeViewTargetZ = 8,
			kChangeViewTargetAngleH = 9,
			kChangeViewTargetAngleV = 10,
			kChangeViewTargetDistance = 11,
			kChangeLockCoordinates = 12,
			kChangeFocalSlider = 13,
			kChangeFocal = 14,
			kChangeEasyFocalPopup = 15,
			kChangeActiveSun = 16,
			kContextualMenuChangeActiveSun = 17,
			kChangeActiveLights = 18,
			kContextualMenuChangeActiveLights = 19,
			kChangeActiveNeonShaders = 20,
			kChangeShowClippingOnOff = 21,
			kChangeActivateClippingOnOff = 22,
			kChangeClippingBoxRotation = 23,
			kChangeRoll = 24,
			kChangeProjectionType = 25,
			kChangeModelWidth = 26,
			kChangeTargetKind = 27,
			kChangeZAxisEdit = 28,
			kChangeVRObjectRadius = 29,
			kChangeVRObjectVpanStep = 30,
			kChangeVRObjectHpanStep = 31,
			kChangeVRObjectNavigation = 32,
			kChangeVRObjectHorizontalShift = 33,
			kChangeVRObjectHorizontalAngle = 34,
			kChangeVisibleLayers = 35,
			kChangeViewBackgroundImageType = 36,
			kChangeViewBackgroundCombo = 37,
			kChangeViewBackgroundImage = 38,
			kChangeViewGradientA = 39,
			kChangeViewGradientB = 40,
			kChangeViewGradientC = 41,
			kChangeViewGradientD = 42,
			kChangeViewGradientHorizonRoll = 43,
			kChangeViewBackgroundImagePosition = 44,
			kChangeViewRenderingSizeToBackgroundSize = 45,
			kChangeViewBackgroundSizeToOriginalSize = 46,
			kChangeViewBackgroundMultiplySize = 47,
			kChangeViewBackgroundDivideSize = 48,
			kChangeViewBackgroundWidth = 49,
			kChangeViewBackgroundHeight = 50,
			kChangeViewBackgroundHOffset = 51,
			kChangeViewBackgroundVOffset = 52,
			kChangeViewBackgroundKeepProportions = 53,
			kChangeViewBackgroundBrightness = 54,
			kChangeViewBackgroundBrightnessSlider = 55,
			kChangeViewBackgroundUseHDRILighting = 56,
			kChangeViewBackgroundHDRILightingValue = 57,
			kChangeViewForegroundImage = 58,
			kChangeViewForegroundImagePosition = 59,
			kChangeViewRenderingSizeToForegroundSize = 60,
			kChangeViewForegroundSizeToOriginalSize = 61,
			kChangeViewForegroundMultiplySize = 62,
			kChangeViewForegroundDivideSize = 63,
			kChangeViewForegroundWidth = 64,
			kChangeViewForegroundHeight = 65,
			kChangeViewForegroundHOffset = 66,
			kChangeViewForegroundVOffset = 67,
			kChangeViewForegroundKeepProportions = 68,
			kChangeViewForegroundBrightness = 69,
			kChangeShowInfiniteGround = 70,
			kChangeViewWith3DConnexion = 71,
			kChangeViewName = 72,
			kChangeDOFDistance = 73,
			kChangeMakeFirstNode = 74,
			kChangeParallelViewsPopup = 75,
			kChangeArchitectCamera = 76,
			kSetDirectionFromTarget = 77,
			kSetTargetFromDirection = 78,
			kChangeAltitudeEdit = 79,
			kChangeLaserActiveFlag = 80,
			kChangeLaserPlane = 81,
			kChangeDistanceToPlane = 82,
			kLastViewAction = 83
		}
		
		public enum WEDialogType
		{
			eForeground = 0,
			eBackground = 1		
		}

		/// <summary>
		/// The values run from 0 to 5 in order, so an unset mBackgroundType reads as
		/// kBackgroundTypeNone.
		/// </summary>
		public enum WEBackgroundType
		{
			kBackgroundTypeNone = 0,
			kBackgroundTypeGradient = 1,
			kBackgroundType2DImage = 2,
			kBackgroundType3DImage = 3,
			kBackgroundTypeHDRImage = 4,
			// The heliodon's sky as background, which the main program's background dialog leaves out.
			kBackgroundTypeHeliodon = 5
		}
		
		/// <summary>
		/// The first nine values form a 3x3 grid read row by row, so value = row * 3 + column, with
		/// rows top, middle, bottom and columns left, middle, right. For example, the bottom row
		/// (2) and the middle column (1) give 2 * 3 + 1 = 7, which is kPositionBottomMiddle.
		/// kPositionNone (9) lies outside the grid, and an unset snap position field is 0, which is
		/// kPositionTopLeft, not kPositionNone.
		/// </summary>
		public enum WESnapPosition
		{
			kPositionTopLeft = 0,
			kPositionTopMiddle = 1,
			kPositionTopRight = 2,
			kPositionMiddleLeft = 3,
			kPositionMiddleMiddle = 4,
			kPositionMiddleRight = 5,
			kPositionBottomLeft = 6,
			kPositionBottomMiddle = 7,
			kPositionBottomRight = 8,
			kPositionNone = 9
		}
		
		/// <summary>
		/// The three horizontal slots are numbered left to right from 0. With the two vertical
		/// values below they give six places, not the nine of WESnapPosition.
		/// </summary>
		public enum WEForegroundDateHorizontalPosition
		{
			kPositionLeft = 0,
			kPositionMiddle = 1,
			kPositionRight = 2
		}
		
		public enum WEForegroundDateVerticalPosition
		{
			kPositionTop = 0,
			kPositionBottom = 1
		}

        /// <summary>
        /// Every property below has the same shape. The getter casts its field to the type the
        /// field already has, which changes nothing, and the setter stores the value as given. None
        /// of them clamps, validates or notifies anyone, so a caller that needs a range, such as 0
        /// to 255 for a color channel, must enforce it before setting.
        /// </summary>
        public int mRenderingWidth
        {
            get { return (int)(m_RenderingWidth);}
            set { m_RenderingWidth = value;}
        }
        public int mRenderingHeight
        {
             get { return (int)(m_RenderingHeight);}
             set { m_RenderingHeight = value;}
        }
        /// <summary>
        /// Each of the four gradient colors A to D is stored as three separate int channels, so
        /// changing one color takes three assignments.
        /// </summary>
        public int mGradientColorARed
        {
             get { return (int)(m_GradientColorARed);}
             set { m_GradientColorARed = value;}
        }
        public int mGradientColorAGreen
        {
             get { return (int)(m_GradientColorAGreen);}
             set { m_GradientColorAGreen = value;}
        }
        public int mGradientColorABlue
        {
             get { return (int)(m_GradientColorABlue);}
             set { m_GradientColorABlue = value;}
        }
        public int mGradientColorBRed
        {
             get { return (int)(m_GradientColorBRed);}
             set { m_GradientColorBRed = value;}
        }
        public int mGradientColorBGreen
        {
             get { return (int)(m_GradientColorBGreen);}
             set { m_GradientColorBGreen = value;}
        }
        public int mGradientColorBBlue
        {
             get { return (int)(m_GradientColorBBlue);}
             set { m_GradientColorBBlue = value;}
        }
        public int mGradientColorCRed
        {
             get { return (int)(m_GradientColorCRed);}
             set { m_GradientColorCRed = value;}
        }
        public int mGradientColorCGreen
        {
             get { return (int)(m_GradientColorCGreen);}
             set { m_GradientColorCGreen = value;}
        }
        public int mGradientColorCBlue
        {
             get { return (int)(m_GradientColorCBlue);}
             set { m_GradientColorCBlue = value;}
        }
        public int mGradientColorDRed
        {
             get { return (int)(m_GradientColorDRed);}
             set { m_GradientColorDRed = value;}
        }
        public int mGradientColorDGreen
        {
             get { return (int)(m_GradientColorDGreen);}
             set { m_GradientColorDGreen = value;}
        }
        public int mGradientColorDBlue
        {
             get { return (int)(m_GradientColorDBlue);}
             set { m_GradientColorDBlue = value;}
        }
        public double mGradientHorizonRoll
        {
             get { return (double)(m_GradientHorizonRoll);}
             set { m_GradientHorizonRoll = value;}
        }
        public bool mBackgroundAdvancedMode
        {
             get { return (bool)(m_BackgroundAdvancedMode);}
             set { m_BackgroundAdvancedMode = value;}
        }
        /// <summary>
        /// This is null on a new object, and the setter accepts null or an empty string without
        /// complaint.
        /// </summary>
        public string mBackgroundUrl
        {
             get { return (string)(m_BackgroundUrl);}
             set { m_BackgroundUrl = value;}
        }
        public bool mBackgroundPositionState
        {
             get { return (bool)(m_BackgroundPositionState);}
             set { m_BackgroundPositionState = value;}
        }
        public WESnapPosition mBackgroundPosition
        {
             get { return (WESnapPosition)(m_BackgroundPosition);}
             set { m_BackgroundPosition = value;}
        }
        /// <summary>
        /// The current size is kept apart from the original size, and
        /// mBackgroundSizeKeepProportions is only a stored flag. With the flag true and an original
        /// size of 800 x 600, setting the width to 400 leaves the height unchanged; a caller that
        /// wants 300 must compute 400 * 600 / 800 itself.
        /// </summary>
        public int mBackgroundWidth
        {
             get { return (int)(m_BackgroundWidth);}
             set { m_BackgroundWidth = value;}
        }
        public int mBackgroundHeight
        {
             get { return (int)(m_BackgroundHeight);}
             set { m_BackgroundHeight = value;}
        }
        public bool mBackgroundSizeKeepProportions
        {
             get { return (bool)(m_BackgroundSizeKeepProportions);}
             set { m_BackgroundSizeKeepProportions = value;}
        }
        public int mBackgroundOriginalWidth
        {
             get { return (int)(m_BackgroundOriginalWidth);}
             set { m_BackgroundOriginalWidth = value;}
        }
        public int mBackgroundOriginalHeight
        {
             get { return (int)(m_BackgroundOriginalHeight);}
             set { m_BackgroundOriginalHeight = value;}
        }
        public bool mBackgroundOriginalSizeButtonState
        {
             get { return (bool)(m_BackgroundOriginalSizeButtonState);}
             set { m_BackgroundOriginalSizeButtonState = value;}
        }
        public bool mBackgroundAdjustRenderingSizeButtonState
        {
             get { return (bool)(m_BackgroundAdjustRenderingSizeButtonState);}
             set { m_BackgroundAdjustRenderingSizeButtonState = value;}
        }
        /// <summary>
        /// Background brightness has two separate min/max/value triples, one for the value and one
        /// for the slider. The class neither keeps Value between Min and Max nor maps slider values
        /// to brightness values, so whoever writes the triples must keep them consistent.
        /// </summary>
        public double mBackgroundBrightnessMin
        {
             get { return (double)(m_BackgroundBrightnessMin);}
             set { m_BackgroundBrightnessMin = value;}
        }
        public double mBackgroundBrightnessMax
        {
             get { return (double)(m_BackgroundBrightnessMax);}
             set { m_BackgroundBrightnessMax = value;}
        }
        public double mBackgroundBrightnessValue
        {
             get { return (double)(m_BackgroundBrightnessValue);}
             set { m_BackgroundBrightnessValue = value;}
        }
        public double mBackgroundBrightnessSliderMin
        {
             get { return (double)(m_BackgroundBrightnessSliderMin);}
             set { m_BackgroundBrightnessSliderMin = value;}
        }
        public double mBackgroundBrightnessSliderMax
        {
             get { return (double)(m_BackgroundBrightnessSliderMax);}
             set { m_BackgroundBrightnessSliderMax = value;}
        }
        public double mBackgroundBrightnessSliderValue
        {
             get { return (double)(m_BackgroundBrightnessSliderValue);}
             set { m_BackgroundBrightnessSliderValue = value;}
        }
        public int mBackgroundHOffset
        {
             get { return (int)(m_BackgroundHOffset);}
             set { m_BackgroundHOffset = value;}
        }
        public int mBackgroundVOffset
        {
             get { return (int)(m_BackgroundVOffset);}
             set { m_BackgroundVOffset = value;}
        }
        /// <summary>
        /// The foreground block mirrors the background one, but it has this flag in place of an
        /// advanced-mode flag, carries two URLs, and has no brightness slider triple.
        /// </summary>
        public bool mForegroundSizeState
        {
             get { return (bool)(m_ForegroundSizeState);}
             set { m_ForegroundSizeState = value;}
        }
        public string mForegroundUrl
        {
             get { return (string)(m_ForegroundUrl);}
             set { m_ForegroundUrl = value;}
        }
        /// <summary>
        /// This is independent of mForegroundUrl: setting one does not touch the other.
        /// </summary>
        public string mRealForegroundUrl
        {
             get { return (string)(m_RealForegroundUrl);}
             set { m_RealForegroundUrl = value;}
        }
        public bool mForegroundPositionState
        {
             get { return (bool)(m_ForegroundPositionState);}
             set { m_ForegroundPositionState = value;}
        }
        public WESnapPosition mForegroundPosition
        {
             get { return (WESnapPosition)(m_ForegroundPosition);}
             set { m_ForegroundPosition = value;}
        }
        public int mForegroundWidth
        {
             get { return (int)(m_ForegroundWidth);}
             set { m_ForegroundWidth = value;}
        }
        public int mForegroundHeight
        {
             get { return (int)(m_ForegroundHeight);}
             set { m_ForegroundHeight = value;}
        }
        public bool mForegroundSizeKeepProportions
        {
             get { return (bool)(m_ForegroundSizeKeepProportions);}
             set { m_ForegroundSizeKeepProportions = value;}
        }
        public int mForegroundOriginalWidth
        {
             get { return (int)(m_ForegroundOriginalWidth);}
             set { m_ForegroundOriginalWidth = value;}
        }
        public int mForegroundOriginalHeight
        {
             get { return (int)(m_ForegroundOriginalHeight);}
             set { m_ForegroundOriginalHeight = value;}
        }
        public bool mForegroundOriginalSizeButtonState
        {
             get { return (bool)(m_ForegroundOriginalSizeButtonState);}
             set { m_ForegroundOriginalSizeButtonState = value;}
        }
        /// <summary>
        /// These are ints, unlike the background's double brightness, so copying a background value
        /// here needs an explicit cast, which truncates toward zero (1.75 becomes 1).
        /// </summary>
        public int mForegroundBrightnessMin
        {
             get { return (int)(m_ForegroundBrightnessMin);}
             set { m_ForegroundBrightnessMin = value;}
        }
        public int mForegroundBrightnessMax
        {
             get { return (int)(m_ForegroundBrightnessMax);}
             set { m_ForegroundBrightnessMax = value;}
        }
        public int mForegroundBrightnessValue
        {
             get { return (int)(m_ForegroundBrightnessValue);}
             set { m_ForegroundBrightnessValue = value;}
        }
        public bool mForegroundAdjustRenderingSizeButtonState
        {
             get { return (bool)(m_ForegroundAdjustRenderingSizeButtonState);}
             set { m_ForegroundAdjustRenderingSizeButtonState = value;}
        }
        public int mForegroundHOffset
        {
             get { return (int)(m_ForegroundHOffset);}
             set { m_ForegroundHOffset = value;}
        }
        public int mForegroundVOffset
        {
             get { return (int)(m_ForegroundVOffset);}
             set { m_ForegroundVOffset = value;}
        }
        /// <summary>
        /// Nothing here links the two HDRI flags to each other or keeps the value inside its min
        /// and max.
        /// </summary>
        public bool mUseHDRILighting
        {
             get { return (bool)(m_UseHDRILighting);}
             set { m_UseHDRILighting = value;}
        }
        public bool mHDRILightingState
        {
             get { return (bool)(m_HDRILightingState);}
             set { m_HDRILightingState = value;}
        }
        public int mHDRILightingMin
        {
             get { return (int)(m_HDRILightingMin);}
             set { m_HDRILightingMin = value;}
        }
        public int mHDRILightingMax
        {
             get { return (int)(m_HDRILightingMax);}
             set { m_HDRILightingMax = value;}
        }
        public int mHDRILightingValue
        {
             get { return (int)(m_HDRILightingValue);}
             set { m_HDRILightingValue = value;}
        }
		/// <summary>
		/// Setting the type leaves the gradient, image and HDRI fields untouched; they keep their
		/// values whatever type is chosen.
		/// </summary>
		public WEBackgroundType mBackgroundType
		{
			get { return (WEBackgroundType)(m_BackgroundType);}
			set { m_BackgroundType = value;}
		}
		/// <summary>
		/// This defaults to eForeground (0), so the background case has to be set explicitly.
		/// </summary>
		public WEDialogType mDialogType
		{
			get { return (WEDialogType)(m_DialogType);}
			set { m_DialogType = value;}
		}

		private int m_RenderingWidth;
		private int m_RenderingHeight;
		private int m_GradientColorARed;
		private int m_GradientColorAGreen;
		private int m_GradientColorABlue;
		private int m_GradientColorBRed;
		private int m_GradientColorBGreen;
		private int m_GradientColorBBlue;
		private int m_GradientColorCRed;
		private int m_GradientColorCGreen;
		private int m_GradientColorCBlue;
		private int m_GradientColorDRed;
		private int m_GradientColorDGreen;
		private int m_GradientColorDBlue;
		private double m_GradientHorizonRoll;
		private bool m_BackgroundAdvancedMode;
		private string m_BackgroundUrl;
		private bool m_BackgroundPositionState;
		private WESnapPosition m_BackgroundPosition;
		private int m_BackgroundWidth;
		private int m_BackgroundHeight;
		private bool m_BackgroundSizeKeepProportions;
		private int m_BackgroundOriginalWidth;
		private int m_BackgroundOriginalHeight;
		private bool m_BackgroundOriginalSizeButtonState;
		private bool m_BackgroundAdjustRenderingSizeButtonState;
		private double m_BackgroundBrightnessMin;
		private double m_BackgroundBrightnessMax;
		private double m_BackgroundBrightnessValue;
		private double m_BackgroundBrightnessSliderMin;
		private double m_BackgroundBrightnessSliderMax;
		private double m_BackgroundBrightnessSliderValue;
		private int m_BackgroundHOffset;
		private int m_BackgroundVOffset;

		private bool m_ForegroundSizeState;
		private string m_ForegroundUrl;
		private string m_RealForegroundUrl;
		private bool m_ForegroundPositionState;
		private WESnapPosition m_ForegroundPosition;
		private int m_ForegroundWidth;
		private int m_ForegroundHeight;
		private bool m_ForegroundSizeKeepProportions;
		private int m_ForegroundOriginalWidth;
		private int m_ForegroundOriginalHeight;
		private bool m_ForegroundOriginalSizeButtonState;
		private int m_ForegroundBrightnessMin;
		private int m_ForegroundBrightnessMax;
		private int m_ForegroundBrightnessValue;
		private bool m_ForegroundAdjustRenderingSizeButtonState;
		private int m_ForegroundHOffset;
		private int m_ForegroundVOffset;

		private bool m_UseHDRILighting;
		private bool m_HDRILightingState;
		private int m_HDRILightingMin;
		private int m_HDRILightingMax;
		private int m_HDRILightingValue;

		private WEBackgroundType m_BackgroundType;
		private WEDialogType m_DialogType;
	}
	

	/// <summary>
	/// Links one managed BackForegroundData to two native pointers, the data struct behind DataBase
	/// and the dialog behind Inspector. It only holds the addresses and never allocates or frees
	/// what they point to.
	/// </summary>
	public abstract class BackForegroundControllerBase
	{
		/// <summary>
		/// Both Data and the protected data property read and write this one field.
		/// </summary>
		private BackForegroundData m_Data;
		/// <summary>
		/// Raw pointers need the unsafe modifier and a build with unsafe code enabled. Both
		/// pointers are null until assigned.
		/// </summary>
		private unsafe Renderer.XCBackForegroundData* m_DataBase;
		private unsafe Renderer.WCBackForegroundDialog* m_Inspector;

		/// <summary>
		/// The base class never calls this, so the caller decides when the native struct is copied
		/// into managed form.
		/// </summary>
		public abstract unsafe void ToManaged(Renderer.XCBackForegroundData* Source);
			
		/// <summary>
		/// The base class gives true and false no meaning and never calls this itself.
		/// </summary>
		public abstract bool ValidateChange(BackForegroundData.WEViewAction Action);
			
		/// <summary>
		/// This is not virtual, so a subclass that reads data gets the stored object even if it
		/// overrides Data.
		/// </summary>
		protected BackForegroundData data
		{
			get { return (BackForegroundData)m_Data;}
			set { m_Data = value;}
		}

		/// <summary>
		/// A subclass override that supplies only a getter still inherits this setter.
		/// </summary>
		public virtual BackForegroundData Data 
		{
			get { return (BackForegroundData)(m_Data);}
			set { m_Data = value;}
		}

		/// <summary>
		/// InitInspector does not set this, so it stays null until it is assigned here.
		/// </summary>
		public unsafe Renderer.XCBackForegroundData* DataBase 
		{
			get { return (Renderer.XCBackForegroundData*)(m_DataBase);}
			set {m_DataBase = value;}
		}

		/// <summary>
		/// This writes the same field as InitInspector, so whichever runs later wins.
		/// </summary>
		public unsafe Renderer.WCBackForegroundDialog* Inspector 
		{
			get { return (Renderer.WCBackForegroundDialog*)(m_Inspector);}
			set {m_Inspector = value;}
		}

		/// <summary>
		/// Stores the dialog pointer directly, then assigns the data through the virtual Data
		/// property so that an override of its setter runs. The parameter named Data hides the
		/// property, so this. is required; without it the line would assign the parameter to
		/// itself. Neither argument is checked for null.
		/// </summary>
		public virtual unsafe void  InitInspector(Renderer.WCBackForegroundDialog* Inspector, BackForegroundData Data)
		{
			m_Inspector = Inspector;
			this.Data = Data;
		}
	}
}
