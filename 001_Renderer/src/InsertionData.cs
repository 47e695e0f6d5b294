/*
 * Gathers the insertion settings: the current step, the axis that defines scale, several show
 * flags, a background URL with a position flag, Min/Max/Value sets for background brightness and
 * for its slider, and a BackgroundExifData object. Three nested enums go with it, and
 * WEInsertionAction is the type InsertionContainerBase.ValidateChange takes. Every member is a
 * plain read/write property with no checks. A fresh instance has a null URL, a null EXIF object
 * and zero numbers.
 */
namespace Renderer
{
	//InsertionData
	public class InsertionData //Renderer::InsertionData
	{
		//WEInsertionStep
		public enum WEInsertionStep //Renderer::InsertionData::WEInsertionStep
		{
			/// <summary>
			/// Steps are numbered 0 to 4 in declared order, kBackground first and kForeground last.
			/// A fresh InsertionData starts at kBackground because that value is 0.
			/// </summary>
			kBackground, //Renderer::InsertionData::WEInsertionStep::kBackground
			kFacades, //Renderer::InsertionData::WEInsertionStep::kFacades
			k2D, //Renderer::InsertionData::WEInsertionStep::k2D
			kAdjustment, //Renderer::InsertionData::WEInsertionStep::kAdjustment
			kForeground, //Renderer::InsertionData::WEInsertionStep::kForeground
		} //Renderer::InsertionData::WEInsertionStep
		
		//WEInsertionAction
		public enum WEInsertionAction //Renderer::InsertionData::WEInsertionAction
		{
			/// <summary>
			/// kChangeAll is 0 and kBackgroundBrightnessSliderChanged is 7. Appending a member
			/// keeps the earlier numbers; inserting one shifts them.
			/// </summary>
			kChangeAll, //Renderer::InsertionData::WEInsertionAction::kChangeAll
			kChangeNothing, //Renderer::InsertionData::WEInsertionAction::kChangeNothing
			kChangeScaleDefinedBy, //Renderer::InsertionData::WEInsertionAction::kChangeScaleDefinedBy
			kChangeShow3DModelBox, //Renderer::InsertionData::WEInsertionAction::kChangeShow3DModelBox
			kStepChanged, //Renderer::InsertionData::WEInsertionAction::kStepChanged
			kBackgroundChanged, //Renderer::InsertionData::WEInsertionAction::kBackgroundChanged
			kBackgroundBrightnessChanged, //Renderer::InsertionData::WEInsertionAction::kBackgroundBrightnessChanged
			kBackgroundBrightnessSliderChanged, //Renderer::InsertionData::WEInsertionAction::kBackgroundBrightnessSliderChanged
		} //Renderer::InsertionData::WEInsertionAction
		
		//WEInsertionSizeAxis
		public enum WEInsertionSizeAxis //Renderer::InsertionData::WEInsertionSizeAxis
		{
			/// <summary>
			/// kXAxis through kZAxis are 0 to 2, and kNoAxis is 3.
			/// </summary>
			kXAxis, //Renderer::InsertionData::WEInsertionSizeAxis::kXAxis
			kYAxis, //Renderer::InsertionData::WEInsertionSizeAxis::kYAxis
			kZAxis, //Renderer::InsertionData::WEInsertionSizeAxis::kZAxis
			// No axis: what the main program shows before the engine sends its data.
			kNoAxis,
		} //Renderer::InsertionData::WEInsertionSizeAxis
		
		/// <summary>
		/// A new instance reads kXAxis here, not kNoAxis, because the field starts at 0. Code that
		/// needs kNoAxis before any data arrives must assign it explicitly.
		/// </summary>
		private InsertionData.WEInsertionSizeAxis _mScaleDefinedBy; //Renderer::InsertionData::WEInsertionSizeAxis
		public InsertionData.WEInsertionSizeAxis mScaleDefinedBy { get { return _mScaleDefinedBy; } set { _mScaleDefinedBy = value; } }//Renderer::InsertionData::_mScaleDefinedBy
		
		private bool _mScaleDefinedByState; //bool
		public bool mScaleDefinedByState { get { return _mScaleDefinedByState; } set { _mScaleDefinedByState = value; } }//Renderer::InsertionData::_mScaleDefinedByState
		
		private bool _mShow3DModelBox; //bool
		public bool mShow3DModelBox { get { return _mShow3DModelBox; } set { _mShow3DModelBox = value; } }//Renderer::InsertionData::_mShow3DModelBox
		
		private InsertionData.WEInsertionStep _mStep; //Renderer::InsertionData::WEInsertionStep
		public InsertionData.WEInsertionStep mStep { get { return _mStep; } set { _mStep = value; } }//Renderer::InsertionData::_mStep
		
		private bool _mShowOkCancel; //bool
		public bool mShowOkCancel { get { return _mShowOkCancel; } set { _mShowOkCancel = value; } }//Renderer::InsertionData::_mShowOkCancel
		
		/// <summary>
		/// mShowOkCancel and mShowNextCancel are independent flags; nothing here stops both from
		/// being true at once.
		/// </summary>
		private bool _mShowNextCancel; //bool
		public bool mShowNextCancel { get { return _mShowNextCancel; } set { _mShowNextCancel = value; } }//Renderer::InsertionData::_mShowNextCancel
		
		/// <summary>
		/// Null until assigned. It is a plain string, and no format check is made on it.
		/// </summary>
		private string _mBackgroundUrl; //string
		public string mBackgroundUrl { get { return _mBackgroundUrl; } set { _mBackgroundUrl = value; } }//Renderer::InsertionData::_mBackgroundUrl
		
		private bool _mBackgroundPositionState; //bool
		public bool mBackgroundPositionState { get { return _mBackgroundPositionState; } set { _mBackgroundPositionState = value; } }//Renderer::InsertionData::_mBackgroundPositionState
		
		private double _mBackgroundBrightnessMin; //double
		public double mBackgroundBrightnessMin { get { return _mBackgroundBrightnessMin; } set { _mBackgroundBrightnessMin = value; } }//Renderer::InsertionData::_mBackgroundBrightnessMin
		
		private double _mBackgroundBrightnessMax; //double
		public double mBackgroundBrightnessMax { get { return _mBackgroundBrightnessMax; } set { _mBackgroundBrightnessMax = value; } }//Renderer::InsertionData::_mBackgroundBrightnessMax
		
		/// <summary>
		/// The brightness value and its slider value are separate fields, and neither is clamped to
		/// its Min/Max pair. Changing one leaves the other untouched, so both must be set to keep
		/// them agreeing.
		/// </summary>
		private double _mBackgroundBrightnessValue; //double
		public double mBackgroundBrightnessValue { get { return _mBackgroundBrightnessValue; } set { _mBackgroundBrightnessValue = value; } }//Renderer::InsertionData::_mBackgroundBrightnessValue
		
		private double _mBackgroundBrightnessSliderMin; //double
		public double mBackgroundBrightnessSliderMin { get { return _mBackgroundBrightnessSliderMin; } set { _mBackgroundBrightnessSliderMin = value; } }//Renderer::InsertionData::_mBackgroundBrightnessSliderMin
		
		private double _mBackgroundBrightnessSliderMax; //double
		public double mBackgroundBrightnessSliderMax { get { return _mBackgroundBrightnessSliderMax; } set { _mBackgroundBrightnessSliderMax = value; } }//Renderer::InsertionData::_mBackgroundBrightnessSliderMax
		
		private double _mBackgroundBrightnessSliderValue; //double
		public double mBackgroundBrightnessSliderValue { get { return _mBackgroundBrightnessSliderValue; } set { _mBackgroundBrightnessSliderValue = value; } }//Renderer::InsertionData::_mBackgroundBrightnessSliderValue
		
		/// <summary>
		/// Null on a new instance, so readers must check it before reaching its date or coordinate
		/// fields.
		/// </summary>
		private BackgroundExifData _mBackgroundExif; //Renderer::BackgroundExifData
		public BackgroundExifData mBackgroundExif { get { return _mBackgroundExif; } set { _mBackgroundExif = value; } }//Renderer::InsertionData::_mBackgroundExif
	} //Renderer::InsertionData
} //Renderer
