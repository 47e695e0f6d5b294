using System;

namespace Renderer
{
	/// <summary>
	/// Client side data for LaserDialog.
	/// Stores all the infos abouts the dialog.
	/// Use a LaserDialog to display and modify the data.
	/// </summary>
	public class LaserData
	{
		public LaserData()
		{}

		/// <summary>
		/// Distance value shown in the laser dialog's distance edit field.
		/// </summary>
		public double mDistanceToPlane
		{get{return _mDistanceToPlane;} set{_mDistanceToPlane = value;}}

		public bool mActiveFlag
		{get{return _mActiveFlag;} set{_mActiveFlag = value;}}

		public bool mEditEnableState
		{get{return _mEditEnableState;} set{_mEditEnableState = value;}}

		/// <summary>
		/// Picking the plane and picking the distance are tracked as separate flags.
		/// </summary>
		public bool mPickingPlaneState
		{get{return _mPickingPlaneState;} set{_mPickingPlaneState = value;}}

		public bool mPickingDistanceState
		{get{return _mPickingDistanceState;} set{_mPickingDistanceState = value;}}

		/// <summary>
		/// Must stay numerically identical to ViewCoordinateData.WEViewAction. The two enums share
		/// every name, and kChangeLaserActiveFlag through kChangeDistanceToPlane (80 to 82) concern
		/// this dialog.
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
			/// <summary>
			/// Sentinel equal to 83, matching the view coordinate enum.
			/// </summary>
			kLastViewAction
		};

		// LaserPlaneDialog
		// Laser Distance
		double _mDistanceToPlane;

		// Buttons
		bool _mActiveFlag;
		bool _mEditEnableState;
		bool _mPickingPlaneState;
		bool _mPickingDistanceState;
	}

	/// <summary>
	/// Same pattern as ViewCoordinateContainerBase: managed LaserData, native data and dialog
	/// pointers, and abstract conversion and validation.
	/// </summary>
	public abstract class LaserContainerBase
	{
		LaserData _mData = null;
		/// <summary>
		/// Native pointers start null and are not freed here. The caller that assigns them decides
		/// how long they live.
		/// </summary>
		unsafe XCLaserData* _mDataBase = null;
		unsafe WCLaserDialog* _mInspector = null;

		protected LaserData data{get{return _mData;}set{_mData=value;}}

		// Managed data
		public virtual LaserData Data{get {return _mData;} set {_mData = value;}}

		// Unmanaged data
		public unsafe XCLaserData* DataBase{get {return _mDataBase;}set {_mDataBase = value;}}

		// UI
		public unsafe WCLaserDialog* Inspector{get {return _mInspector;} set {_mInspector = value;}}

		/// <summary>
		/// Sets the dialog pointer, then Data through the virtual property. DataBase has to be
		/// assigned separately.
		/// </summary>
		public virtual unsafe void InitInspector(WCLaserDialog* Inspector,LaserData Data)
		{
			_mInspector= Inspector;
			this.Data= Data;
		}

		public abstract unsafe void ToManaged(XCLaserData* Source);

		public abstract bool ValidateChange(LaserData.WEViewAction Action);
	}

	/// <summary>
	/// Unmanaged to Managed container for _MAX LaserDialog.
	/// Use a LaserData to store all the interface parameters.
	/// </summary>
	public partial class WCLaserContainer : LaserContainerBase
	{
		bool _mIsOpen;

		public bool mIsOpen {get {return _mIsOpen;} set {_mIsOpen = value;}}

		/// <summary>
		/// Getter-only override. Assignments still go through the base setter, so both properties
		/// share one field.
		/// </summary>
		public override LaserData Data{get {return data;}}

		/// <summary>
		/// Passes the dialog pointer to native code. It needs Inspector assigned beforehand.
		/// </summary>
		public unsafe void ChangeLaserPlanePicking()
		{
			Module1.bcid((XCLaserDialog*)Inspector);
		}

		/// <summary>
		/// The distance picking call is separate from plane picking and goes to a different native
		/// entry point.
		/// </summary>
		public unsafe void ChangeLaserDistanceToPlanePicking()
		{
			Module1.bcic((XCLaserDialog*)Inspector);
		}
	}
}
