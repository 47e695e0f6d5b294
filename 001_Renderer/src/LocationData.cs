/*
 * Holds location settings as plain properties: a town list with a selected index, delete and edit
 * flags, the town, coordinates and time zone as text, a daylight-saving flag, a north angle and a
 * world-map position. The nested WELocationAction enum is the type
 * LocationContainerBase.ValidateChange takes. Nothing here parses the text fields or keeps the
 * index inside the list.
 */
using System.Collections;
namespace Renderer
{
	//LocationData
	public class LocationData //Renderer::LocationData
	{
		//WELocationAction
		public enum WELocationAction //Renderer::LocationData::WELocationAction
		{
			/// <summary>
			/// Values run 0 to 9 in declaration order; for example, kChangeTimeZone is 6 and
			/// kChangeTownPopup is 9.
			/// </summary>
			kChangeAll, //Renderer::LocationData::WELocationAction::kChangeAll
			kChangeNothing, //Renderer::LocationData::WELocationAction::kChangeNothing
			kChangeSunNorthAngle, //Renderer::LocationData::WELocationAction::kChangeSunNorthAngle
			kChangeTown, //Renderer::LocationData::WELocationAction::kChangeTown
			kChangeLatitude, //Renderer::LocationData::WELocationAction::kChangeLatitude
			kChangeLongitude, //Renderer::LocationData::WELocationAction::kChangeLongitude
			kChangeTimeZone, //Renderer::LocationData::WELocationAction::kChangeTimeZone
			kChangeDaylightSaving, //Renderer::LocationData::WELocationAction::kChangeDaylightSaving
			kChangeWorldMapPosition, //Renderer::LocationData::WELocationAction::kChangeWorldMapPosition
			kChangeTownPopup, //Renderer::LocationData::WELocationAction::kChangeTownPopup
		} //Renderer::LocationData::WELocationAction
		
		/// <summary>
		/// Null on a new instance, and untyped, so every element reads back as object and must be
		/// cast. The property hands out the list itself, so changes made through it affect this
		/// instance.
		/// </summary>
		private ArrayList _mTownPopup; //System::Collections::ArrayList
		public ArrayList mTownPopup { get { return _mTownPopup; } set { _mTownPopup = value; } }//Renderer::LocationData::_mTownPopup
		
		/// <summary>
		/// Starts at 0 even when mTownPopup is null or empty, so check it against the list's Count
		/// before indexing. For a 3-item list, the valid values are 0 to 2.
		/// </summary>
		private int _mTownPopupIndex; //int
		public int mTownPopupIndex { get { return _mTownPopupIndex; } set { _mTownPopupIndex = value; } }//Renderer::LocationData::_mTownPopupIndex
		
		private bool _mDeleteAvailable; //bool
		public bool mDeleteAvailable { get { return _mDeleteAvailable; } set { _mDeleteAvailable = value; } }//Renderer::LocationData::_mDeleteAvailable
		
		private bool _mEditFlag; //bool
		public bool mEditFlag { get { return _mEditFlag; } set { _mEditFlag = value; } }//Renderer::LocationData::_mEditFlag
		
		private string _mTown; //string
		public string mTown { get { return _mTown; } set { _mTown = value; } }//Renderer::LocationData::_mTown
		
		/// <summary>
		/// Coordinates are held as text, so they must be parsed before any numeric use; no format
		/// is enforced when they are stored.
		/// </summary>
		private string _mLongitude; //string
		public string mLongitude { get { return _mLongitude; } set { _mLongitude = value; } }//Renderer::LocationData::_mLongitude
		
		private string _mLatitude; //string
		public string mLatitude { get { return _mLatitude; } set { _mLatitude = value; } }//Renderer::LocationData::_mLatitude
		
		private string _mTimeZone; //string
		public string mTimeZone { get { return _mTimeZone; } set { _mTimeZone = value; } }//Renderer::LocationData::_mTimeZone
		
		private bool _mDaylightSaving; //bool
		public bool mDaylightSaving { get { return _mDaylightSaving; } set { _mDaylightSaving = value; } }//Renderer::LocationData::_mDaylightSaving
		
		private double _mNorthAngleUI; //double
		public double mNorthAngleUI { get { return _mNorthAngleUI; } set { _mNorthAngleUI = value; } }//Renderer::LocationData::_mNorthAngleUI
		
		private double _mWorldMapX; //double
		public double mWorldMapX { get { return _mWorldMapX; } set { _mWorldMapX = value; } }//Renderer::LocationData::_mWorldMapX
		
		private double _mWorldMapY; //double
		public double mWorldMapY { get { return _mWorldMapY; } set { _mWorldMapY = value; } }//Renderer::LocationData::_mWorldMapY
	} //Renderer::LocationData
} //Renderer
