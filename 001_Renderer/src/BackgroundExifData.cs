/*
 * Holds a flat record of date, time, offset and coordinate values plus two status flags, with no
 * logic of its own. Each public property reads and writes one private field directly. An instance
 * is reached through InsertionData.mBackgroundExif. Until something assigns them, every int and
 * double reads 0 and both flags read false.
 */
namespace Renderer
{
	//BackgroundExifData
	public class BackgroundExifData //Renderer::BackgroundExifData
	{
		/// <summary>
		/// Starts false, and no member here sets it. mValid is a separate flag, so reading the
		/// other fields before either flag is set gives zeros rather than an error.
		/// </summary>
		private bool _mInitialized; //bool
		public bool mInitialized { get { return _mInitialized; } set { _mInitialized = value; } }//Renderer::BackgroundExifData::_mInitialized
		
		private bool _mValid; //bool
		public bool mValid { get { return _mValid; } set { _mValid = value; } }//Renderer::BackgroundExifData::_mValid
		
		private int _mYear; //int
		public int mYear { get { return _mYear; } set { _mYear = value; } }//Renderer::BackgroundExifData::_mYear
		
		private int _mMonth; //int
		public int mMonth { get { return _mMonth; } set { _mMonth = value; } }//Renderer::BackgroundExifData::_mMonth
		
		private int _mDay; //int
		public int mDay { get { return _mDay; } set { _mDay = value; } }//Renderer::BackgroundExifData::_mDay
		
		private int _mHours; //int
		public int mHours { get { return _mHours; } set { _mHours = value; } }//Renderer::BackgroundExifData::_mHours
		
		private int _mMinutes; //int
		public int mMinutes { get { return _mMinutes; } set { _mMinutes = value; } }//Renderer::BackgroundExifData::_mMinutes
		
		private int _mSeconds; //int
		public int mSeconds { get { return _mSeconds; } set { _mSeconds = value; } }//Renderer::BackgroundExifData::_mSeconds
		
		/// <summary>
		/// A plain int with no range check, so the setter accepts any value, negative ones
		/// included.
		/// </summary>
		private int _mGMTOffset; //int
		public int mGMTOffset { get { return _mGMTOffset; } set { _mGMTOffset = value; } }//Renderer::BackgroundExifData::_mGMTOffset
		
		private double _mLongitude; //double
		public double mLongitude { get { return _mLongitude; } set { _mLongitude = value; } }//Renderer::BackgroundExifData::_mLongitude
		
		private double _mLatitude; //double
		public double mLatitude { get { return _mLatitude; } set { _mLatitude = value; } }//Renderer::BackgroundExifData::_mLatitude
	} //Renderer::BackgroundExifData
} //Renderer
