/*
 * Carries the fog settings as plain properties: an on flag and a picking flag, an 8-bit RGB color,
 * start and end distances, and Min/Max/Value sets for the end-distance slider and the altitude
 * slider. Two nested enums sit alongside: WEFogAction, the type FogContainerBase.ValidateChange
 * takes, and WECloudType. Each setter stores its value as given, so nothing keeps a value inside
 * its Min/Max pair.
 */
namespace Renderer
{
	//FogData
	public class FogData //Renderer::FogData
	{
		//WEFogAction
		public enum WEFogAction //Renderer::FogData::WEFogAction
		{
			/// <summary>
			/// Members take implicit values from 0 upward, so kChangeAll is 0, kChangeColor is 3
			/// and kChangePickDistanceBtn is 9. Inserting or reordering a member renumbers every
			/// later one, which matters wherever these numbers are stored or compared.
			/// </summary>
			kChangeAll, //Renderer::FogData::WEFogAction::kChangeAll
			kChangeNothing, //Renderer::FogData::WEFogAction::kChangeNothing
			kChangeFlag, //Renderer::FogData::WEFogAction::kChangeFlag
			kChangeColor, //Renderer::FogData::WEFogAction::kChangeColor
			kChangeStartDistance, //Renderer::FogData::WEFogAction::kChangeStartDistance
			kChangeEndDistanceEdit, //Renderer::FogData::WEFogAction::kChangeEndDistanceEdit
			kChangeEndDistanceSlider, //Renderer::FogData::WEFogAction::kChangeEndDistanceSlider
			kChangeAltitudeEdit, //Renderer::FogData::WEFogAction::kChangeAltitudeEdit
			kChangeAltitudeSlider, //Renderer::FogData::WEFogAction::kChangeAltitudeSlider
			kChangePickDistanceBtn, //Renderer::FogData::WEFogAction::kChangePickDistanceBtn
		} //Renderer::FogData::WEFogAction
		
		//WECloudType
		public enum WECloudType //Renderer::FogData::WECloudType
		{
			/// <summary>
			/// Numbered implicitly 0 to 3; no property of FogData has this type.
			/// </summary>
			kCirrus, //Renderer::FogData::WECloudType::kCirrus
			kStratus, //Renderer::FogData::WECloudType::kStratus
			kCumulus, //Renderer::FogData::WECloudType::kCumulus
			kCirroCumulus, //Renderer::FogData::WECloudType::kCirroCumulus
		} //Renderer::FogData::WECloudType
		
		private bool _mFlag; //bool
		public bool mFlag { get { return _mFlag; } set { _mFlag = value; } }//Renderer::FogData::_mFlag
		
		private bool _mFogPickingFlag; //bool
		public bool mFogPickingFlag { get { return _mFogPickingFlag; } set { _mFogPickingFlag = value; } }//Renderer::FogData::_mFogPickingFlag
		
		/// <summary>
		/// Each color channel is a byte, so values run 0 to 255. Assigning a larger int needs an
		/// explicit cast, which wraps in an unchecked context: for example, (byte)300 gives 44.
		/// </summary>
		private byte _mColorRed; //unsigned char
		public byte mColorRed { get { return _mColorRed; } set { _mColorRed = value; } }//Renderer::FogData::_mColorRed
		
		private byte _mColorGreen; //unsigned char
		public byte mColorGreen { get { return _mColorGreen; } set { _mColorGreen = value; } }//Renderer::FogData::_mColorGreen
		
		private byte _mColorBlue; //unsigned char
		public byte mColorBlue { get { return _mColorBlue; } set { _mColorBlue = value; } }//Renderer::FogData::_mColorBlue
		
		private double _mStartDistanceValue; //double
		public double mStartDistanceValue { get { return _mStartDistanceValue; } set { _mStartDistanceValue = value; } }//Renderer::FogData::_mStartDistanceValue
		
		private double _mEndDistanceValue; //double
		public double mEndDistanceValue { get { return _mEndDistanceValue; } set { _mEndDistanceValue = value; } }//Renderer::FogData::_mEndDistanceValue
		
		/// <summary>
		/// Kept apart from mEndDistanceValue. Setting one leaves the other as it was, so both must
		/// be written to keep them in step.
		/// </summary>
		private double _mEndDistanceSliderValue; //double
		public double mEndDistanceSliderValue { get { return _mEndDistanceSliderValue; } set { _mEndDistanceSliderValue = value; } }//Renderer::FogData::_mEndDistanceSliderValue
		
		private double _mEndDistanceSliderMin; //double
		public double mEndDistanceSliderMin { get { return _mEndDistanceSliderMin; } set { _mEndDistanceSliderMin = value; } }//Renderer::FogData::_mEndDistanceSliderMin
		
		private double _mEndDistanceSliderMax; //double
		public double mEndDistanceSliderMax { get { return _mEndDistanceSliderMax; } set { _mEndDistanceSliderMax = value; } }//Renderer::FogData::_mEndDistanceSliderMax
		
		private double _mAltitudeValue; //double
		public double mAltitudeValue { get { return _mAltitudeValue; } set { _mAltitudeValue = value; } }//Renderer::FogData::_mAltitudeValue
		
		private double _mAltitudeSliderMin; //double
		public double mAltitudeSliderMin { get { return _mAltitudeSliderMin; } set { _mAltitudeSliderMin = value; } }//Renderer::FogData::_mAltitudeSliderMin
		
		private double _mAltitudeSliderMax; //double
		public double mAltitudeSliderMax { get { return _mAltitudeSliderMax; } set { _mAltitudeSliderMax = value; } }//Renderer::FogData::_mAltitudeSliderMax
		
		/// <summary>
		/// As with the end-distance slider, nothing ties this value to mAltitudeValue or bounds it
		/// by mAltitudeSliderMin and mAltitudeSliderMax.
		/// </summary>
		private double _mAltitudeSliderValue; //double
		public double mAltitudeSliderValue { get { return _mAltitudeSliderValue; } set { _mAltitudeSliderValue = value; } }//Renderer::FogData::_mAltitudeSliderValue
	} //Renderer::FogData
} //Renderer
