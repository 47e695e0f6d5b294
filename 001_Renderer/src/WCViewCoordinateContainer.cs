/*
 * Holds the managed state of a view coordinate dialog and links it to an unmanaged dialog data
 * block and a dialog through pointers. That state covers position, target coordinates with their
 * labels, spherical angles, distance, altitude, lock and picking flags, and the target popup item
 * lists. The abstract base stores the managed object and both pointers. InitInspector sets the
 * dialog pointer and passes the data through the virtual Data setter, which the derived container
 * leaves to the base while overriding only the getter. ToManaged and ValidateChange are abstract,
 * so a concrete container supplies the copy from the unmanaged block and the per-action check,
 * with WEViewAction naming each kind of change.
 */
using System;
using System.Collections;

namespace Renderer
{
	/// <summary>
	/// Client side data for ViewCoordinateDialog.
	/// Stores all the infos abouts the dialog.
	/// Use a ViewCoordinateDialog to display and modify the data.
	/// </summary>
	public class ViewCoordinateData
	{
		/// <summary>
		/// Leaves every field at its default: numbers zero, flags false, and the ArrayList and
		/// string fields null until assigned.
		/// </summary>
		public ViewCoordinateData()
		{}

		public bool mCoordinatesState
		{get{return _mCoordinatesState;} set{_mCoordinatesState = value;}}

		public bool mLockCoordinates
		{get{return _mLockCoordinates;} set{_mLockCoordinates = value;}}

		public bool mLockerState
		{get{return _mLockerState;} set{_mLockerState = value;}}

		public double mPositionX
		{get{return _mPositionX;} set{_mPositionX = value;}}
		public double mPositionY
		{get{return _mPositionY;} set{_mPositionY = value;}}
		/// <summary>
		/// Position keeps X and Y plus a Z held as the UI value, matching the separate
		/// kChangeViewPositionUIZ action.
		/// </summary>
		public double mPositionUIZ
		{get{return _mPositionUIZ;} set{_mPositionUIZ = value;}}

		public bool mUseOnPathTargetValues
		{get{return _mUseOnPathTargetValues;} set{_mUseOnPathTargetValues = value;}}

		public bool mShowTargetValues
		{get{return _mShowTargetValues;} set{_mShowTargetValues = value;}}

		public bool mShowTargetMenu
		{get{return _mShowTargetMenu;} set{_mShowTargetMenu = value;}}

		public bool mShowTargetLabel
		{get{return _mShowTargetLabel;} set{_mShowTargetLabel = value;}}

		/// <summary>
		/// The setter stores the list reference it is given, so later edits to that list show
		/// through this property.
		/// </summary>
		public ArrayList mTargetPopupFirstItems
		{get{return _mTargetPopupFirstItems;} set{_mTargetPopupFirstItems = value;}}
		public ArrayList mTargetPopup
		{get{return _mTargetPopup;} set{_mTargetPopup = value;}}
		/// <summary>
		/// Being uint it is never negative, and the setter stores any value without comparing it to
		/// the popup's Count.
		/// </summary>
		public uint mTargetTypeIndex
		{get{return _mTargetTypeIndex;} set{_mTargetTypeIndex = value;}}

		public double mTargetX
		{get{return _mTargetX;} set{_mTargetX = value;}}
		public double mTargetY
		{get{return _mTargetY;} set{_mTargetY = value;}}
		public double mTargetZ
		{get{return _mTargetZ;} set{_mTargetZ = value;}}
		public string mTargetXLabel
		{get{return _mTargetXLabel;}set{_mTargetXLabel = value;}}
		public string mTargetYLabel
		{get{return _mTargetYLabel;}set{_mTargetYLabel = value;}}
		public string mTargetZLabel
		{get{return _mTargetZLabel;}set{_mTargetZLabel = value;}}

		public double mTargetAngleH
		{get{return _mTargetAngleH;} set{_mTargetAngleH = value;}}
		public double mTargetAngleV
		{get{return _mTargetAngleV;} set{_mTargetAngleV = value;}}

		public double mTargetDistance
		{get{return _mTargetDistance;} set{_mTargetDistance = value;}}

		public bool mPickingState
		{get{return _mPickingState;} set{_mPickingState = value;}}

		/// <summary>
		/// Altitude is float while the other coordinates are double, so assigning one of those
		/// doubles here needs an explicit cast that may lose precision.
		/// </summary>
		public float mAltitude
		{get{return _mAltitude;}set{_mAltitude=value;}}

		/// <summary>
		/// Values are fixed from 0 to 82, and kLastViewAction, having no initializer, takes the
		/// next value, 83, so it can act as a count or loop bound.
		/// </summary>
		public enum WEViewAction
		{
			kChangeAll= 0,					// View Changed
			kChangeNothing= 1,				// No changes
			kChangeViewPositionX= 2,		// X Position changed
			kChangeViewPositionY= 3,		// Y Position changed
			kChangeViewPositionZ= 4,		// Z Position changed
			kChangeViewPositionUIZ= 5,		// Z Position in the UI as changed
			kChangeViewTargetX= 6,			// X target changed
			kChangeViewTargetY= 7,			// Y target changed
			kChangeViewTargetZ= 8,			// Z target changed
			kChangeViewTargetAngleH=9,
			kChangeViewTargetAngleV=10,
			kChangeViewTargetDistance=11,
			kChangeLockCoordinates=12,		// Lock state changed
			kChangeFocalSlider=13,			// Slider changed
			kChangeFocal=14,				// Focal changed
			kChangeEasyFocalPopup=15,		// Popup changed
			kChangeActiveSun=16,
			kContextualMenuChangeActiveSun=17,
			kChangeActiveLights=18,
			kContextualMenuChangeActiveLights=19,
			kChangeActiveNeonShaders=20,
			kChangeShowClippingOnOff=21,
			kChangeActivateClippingOnOff=22,
			kChangeClippingBoxRotation=23,
			kChangeRoll=24,
			kChangeProjectionType=25,		// Projection Type
			kChangeModelWidth=26,			// ModelWidth
			kChangeTargetKind=27,			// Target type (3D point or 2D target)
			kChangeZAxisEdit=28,			// Edit Z Button modified
			kChangeVRObjectRadius=29,
			kChangeVRObjectVpanStep=30,
			kChangeVRObjectHpanStep=31,
			kChangeVRObjectNavigation=32,
			kChangeVRObjectHorizontalShift=33,
			kChangeVRObjectHorizontalAngle=34,
			kChangeVisibleLayers=35,		// One or several layers has been chosen as visible
			kChangeViewBackgroundImageType=36,
			kChangeViewBackgroundCombo=37,
			kChangeViewBackgroundImage=38,
			kChangeViewGradientA=39,
			kChangeViewGradientB=40,
			kChangeViewGradientC=41,
			kChangeViewGradientD=42,
			kChangeViewGradientHorizonRoll=43,
			kChangeViewBackgroundImagePosition=44,
			kChangeViewRenderingSizeToBackgroundSize=45,
			kChangeViewBackgroundSizeToOriginalSize=46,
			kChangeViewBackgroundMultiplySize=47,
			kChangeViewBackgroundDivideSize=48,
			kChangeViewBackgroundWidth=49,
			kChangeViewBackgroundHeight=50,
			kChangeViewBackgroundHOffset=51,
			kChangeViewBackgroundVOffset=52,
			kChangeViewBackgroundKeepProportions=53,
			kChangeViewBackgroundBrightness=54,
			kChangeViewBackgroundBrightnessSlider=55,
			kChangeViewBackgroundUseHDRILighting=56,
			kChangeViewBackgroundHDRILightingValue=57,
			kChangeViewForegroundImage=58,
			kChangeViewForegroundImagePosition=59,
			kChangeViewRenderingSizeToForegroundSize=60,
			kChangeViewForegroundSizeToOriginalSize=61,
			kChangeViewForegroundMultiplySize=62,
			kChangeViewForegroundDivideSize=63,
			kChangeViewForegroundWidth=64,
			kChangeViewForegroundHeight=65,
			kChangeViewForegroundHOffset=66,
			kChangeViewForegroundVOffset=67,
			kChangeViewForegroundKeepProportions=68,
			kChangeViewForegroundBrightness=69,
			kChangeShowInfiniteGround=70,
			kChangeViewWith3DConnexion=71,
			kChangeViewName=72,
			kChangeDOFDistance=73,
			kChangeMakeFirstNode=74,
			kChangeParallelViewsPopup=75,
			kChangeArchitectCamera=76,
			kSetDirectionFromTarget=77,
			kSetTargetFromDirection=78,
			kChangeAltitudeEdit=79,
			kChangeLaserActiveFlag=80,
			kChangeLaserPlane=81,
	        kChangeDistanceToPlane=82,
			kLastViewAction
		};

		// CoordinatesState
		bool _mCoordinatesState;

		// LockState
		bool _mLockCoordinates;

		// LockCoordinatesGadget
		bool _mLockerState;

		// Position
		double _mPositionX;
		double _mPositionY;
		double _mPositionUIZ;

		// Position menu
		bool _mUseOnPathTargetValues;

		//MenubarData
	    bool _mShowTargetValues;
        
		// Target
		bool _mShowTargetMenu;
		ArrayList _mTargetPopupFirstItems;
		ArrayList _mTargetPopup;
		uint _mTargetTypeIndex;
	    bool _mShowTargetLabel;
        
		double _mTargetX;
		double _mTargetY;
		double _mTargetZ;
		string _mTargetXLabel;
		string _mTargetYLabel;
		string _mTargetZLabel;

		// Spherical coordinates
		double _mTargetAngleH;
		double _mTargetAngleV;

		// Distance
		double _mTargetDistance;

		// Global buttons
		bool _mPickingState;

		// Altitude gadget
		float _mAltitude;
	}

	public abstract class ViewCoordinateContainerBase
	{
		ViewCoordinateData _mData = null;
		/// <summary>
		/// Unmanaged counterpart of the managed data; ToManaged receives a pointer of this same
		/// type to copy from.
		/// </summary>
		unsafe XCViewCoordinatesDialogData* _mDataBase = null;
		unsafe WCViewCoordinateDialog* _mInspector = null;

		/// <summary>
		/// Protected route to the field behind Data, kept readable for subclasses that override
		/// Data.
		/// </summary>
		protected ViewCoordinateData data{get{return _mData;}set{_mData=value;}}

		// Managed data
		public virtual ViewCoordinateData Data{get {return _mData;} set {_mData = value;}}

		// Unmanaged data
		public unsafe XCViewCoordinatesDialogData* DataBase{get {return _mDataBase;}set {_mDataBase = value;}}

		// UI
		public unsafe WCViewCoordinateDialog* Inspector{get {return _mInspector;} set {_mInspector = value;}}

		public virtual unsafe void InitInspector(WCViewCoordinateDialog* Inspector,ViewCoordinateData Data)
		{
			_mInspector= Inspector;
			// Assigned through the virtual property, so any setter override runs; the derived
			// container overrides only the getter, so this still reaches the base setter.
			this.Data= Data;
		}

		public abstract unsafe void ToManaged(XCViewCoordinatesDialogData* Source);

		public abstract bool ValidateChange(ViewCoordinateData.WEViewAction Action);
	}

	/// <summary>
	/// Unmanaged to Managed container for _MAX ViewCoordinateDialog.
	/// Use a ViewCoordinateData to store all the interface parameters.
	/// </summary>
	public partial class WCViewCoordinateContainer : ViewCoordinateContainerBase
	{
		/// <summary>
		/// Flag for whether the dialog is open; nothing in this class reads it.
		/// </summary>
		bool _mIsOpen;

		public bool mIsOpen {get {return _mIsOpen;} set {_mIsOpen = value;}}

		/// <summary>
		/// Returns the same field the base setter writes, so data passed to InitInspector is what
		/// callers read back.
		/// </summary>
		public override ViewCoordinateData Data{get {return data;}}

		public unsafe void ToggleViewReferenceAltitudePickingMode()
		{
			// The cast only reinterprets the stored address as XCViewCoordinatesDialog*; if
			// Inspector was never set, a null pointer is passed on unchanged.
			Module1.bcov((XCViewCoordinatesDialog*)Inspector);
		}
	}
}
