using System;

namespace Renderer
{
	// Открытый бэнд namespace Renderer
	#region namespace Renderer

	// Открытый бэнд public class ViewDataBase
	#region public class ViewDataBase
	public class ViewDataBase
	{
		// Открытый бэнд public enum WEViewAction
		#region public enum WEViewAction
		public enum WEViewAction
		{
			/// <summary>
			/// kChangeAll and kChangeNothing are the first two members, so they have the values 0
			/// and 1, and every specific change follows them. Add new actions just before
			/// kLastViewAction so the existing numbers stay the same if values cross the native
			/// boundary.
			/// </summary>
			kChangeAll,
			kChangeNothing,
			kChangeViewPositionX,
			kChangeViewPositionY,
			kChangeViewPositionZ,
			kChangeViewPositionUIZ,
			kChangeViewTargetX,
			kChangeViewTargetY,
			kChangeViewTargetZ,
			kChangeViewTargetAngleH,
			kChangeViewTargetAngleV,
			kChangeViewTargetDistance,
			kChangeLockCoordinates,
			kChangeFocalSlider,
			kChangeFocal,
			kChangeEasyFocalPopup,
			kChangeActiveSun,
			kContextualMenuChangeActiveSun,
			kChangeActiveLights,
			kContextualMenuChangeActiveLights,
			kChangeActiveNeonShaders,
			kChangeShowClippingOnOff,
			kChangeActivateClippingOnOff,
			kChangeClippingBoxRotation,
			kChangeRoll,
			kChangeProjectionType,
			kChangeModelWidth,
			kChangeTargetKind,
			kChangeZAxisEdit,
			kChangeVRObjectRadius,
			kChangeVRObjectVpanStep,
			kChangeVRObjectHpanStep,
			kChangeVRObjectNavigation,
			kChangeVRObjectHorizontalShift,
			kChangeVRObjectHorizontalAngle,
			kChangeVisibleLayers,
			kChangeViewBackgroundImageType,
			kChangeViewBackgroundCombo,
			kChangeViewBackgroundImage,
			kChangeViewGradientA,
			kChangeViewGradientB,
			kChangeViewGradientC,
			kChangeViewGradientD,
			kChangeViewGradientHorizonRoll,
			kChangeViewBackgroundImagePosition,
			kChangeViewRenderingSizeToBackgroundSize,
			kChangeViewBackgroundSizeToOriginalSize,
			kChangeViewBackgroundMultiplySize,
			kChangeViewBackgroundDivideSize,
			kChangeViewBackgroundWidth,
			kChangeViewBackgroundHeight,
			kChangeViewBackgroundHOffset,
			kChangeViewBackgroundVOffset,
			kChangeViewBackgroundKeepProportions,
			kChangeViewBackgroundBrightness,
			kChangeViewBackgroundBrightnessSlider,
			kChangeViewBackgroundUseHDRILighting,
			kChangeViewBackgroundHDRILightingValue,
			kChangeViewForegroundImage,
			kChangeViewForegroundImagePosition,
			kChangeViewRenderingSizeToForegroundSize,
			kChangeViewForegroundSizeToOriginalSize,
			kChangeViewForegroundMultiplySize,
			kChangeViewForegroundDivideSize,
			kChangeViewForegroundWidth,
			kChangeViewForegroundHeight,
			kChangeViewForegroundHOffset,
			kChangeViewForegroundVOffset,
			kChangeViewForegroundKeepProportions,
			kChangeViewForegroundBrightness,
			kChangeShowInfiniteGround,
			kChangeViewWith3DConnexion,
			kChangeViewName,
			kChangeDOFDistance,
			kChangeMakeFirstNode,
			kChangeParallelViewsPopup,
			kChangeArchitectCamera,
			kSetDirectionFromTarget,
			kSetTargetFromDirection,
			kChangeAltitudeEdit,
			kChangeLaserActiveFlag,
			kChangeLaserPlane,
			kChangeDistanceToPlane,
			/// <summary>
			/// This sentinel comes last, so its value equals the number of real actions before it.
			/// </summary>
			kLastViewAction
		};
		#endregion

		// Открытый бэнд public enum WEForegroundPosition 
		#region public enum WEForegroundPosition
		public enum WEForegroundPosition
		{
			EFOREGROUNDPOSITION,
		}
		#endregion

		// Открытый бэнд public enum WEBackgroundType 
		#region public enum WEBackgroundType
		public enum WEBackgroundType
		{
			kBackgroundTypeNone,
			kBackgroundTypeGradient,
			kBackgroundType2DImage,
			kBackgroundType3DImage,
			kBackgroundTypeHDRImage
		};
		#endregion

		// Открытый бэнд public enum WEForegroundDateHorizontalPosition 
		#region public enum WEForegroundDateHorizontalPosition
		public enum WEForegroundDateHorizontalPosition
		{
			kPositionLeft,
			kPositionMiddle,
			kPositionRight
		};
		#endregion

		// Открытый бэнд public enum WEForegroundDateVerticalPosition 
		#region	public enum WEForegroundDateVerticalPosition
		public enum WEForegroundDateVerticalPosition
		{
			kPositionTop,
			kPositionBottom,
		};
		#endregion

		// Открытый бэнд public bool mUndoable 
		#region public bool mUndoable
		public bool mUndoable { get; set; }
		#endregion

		//! view name
		public string mViewNameString { get; set; }		//!< the string to display : AString

		//! focal 
		public bool mFocalState { get; set; }			//<! on / off
		/// <summary>
		/// The value -1 marks a focal that is variable, so test for it before using the number as a
		/// length.
		/// </summary>
		public int mFocalValue { get; set; }			//< the value (or -1 if variable)
		public int mFocalMin { get; set; }				//< the min value (or -1 if variable)
		public int mFocalMax { get; set; }				//< the max value (or -1 if variable)
		public string mFocalLabelString { get; set; }	//< the comment

		//! easy focal popup contents
		public System.Collections.ArrayList mEasyFocalSetup { get; set; }   // array of AString
		/// <summary>
		/// This index selects an entry in mEasyFocalSetup and is only meaningful while it is less
		/// than that list's Count.
		/// </summary>
		public int mEasyFocalSetupIndex { get; set; }

		//! coordinates state + position (in 3DIng ref)
		public bool mCoordinatesState { get; set; }

		public double mPositionX { get; set; }
		public double mPositionY { get; set; }
		public double mPositionZ { get; set; }

		//! "lock" state
		public bool mLockCoordinates { get; set; }
		//! "Lock" locker state
		public bool mLockerState { get; set; }

		//! target
		public bool mUseOnPathTargetValues { get; set; }   // true to use targets from path
		public bool mShowTargetValues { get; set; }	  //!< on / off
		public bool mShowTargetMenu { get; set; }	   //!< on / off or (but for the "free target") making a contextual menu
		public bool mShowTargetLabel { get; set; }		//!< on / off (but for the "free target")

		//! Target items types in the popup
		public System.Collections.ArrayList mTargetPopupFirstItems { get; set; }
		/// <summary>
		/// This list holds labels for the fixed targets. mTargetTypeIndex indexes into the popup.
		/// </summary>
		public System.Collections.ArrayList mTargetPopup { get; set; }   // labels of the first 3 fixed targets

		//! Target
		public uint mTargetTypeIndex { get; set; }   // index in the popup

		public double mTargetX { get; set; }
		public double mTargetY { get; set; }
		public double mTargetZ { get; set; }

		//! The "free" target axis labels ("X", "Y", "Z" or "H", "V", "abs")
		public string mTargetXLabel { get; set; }
		public string mTargetYLabel { get; set; }
		public string mTargetZLabel { get; set; }

		/// <summary>
		/// These are the "free" target given as two angles and a distance, set alongside mTargetX
		/// to mTargetZ. The axis labels above name which form is shown.
		/// </summary>
		public double mTargetAngleH { get; set; }
		public double mTargetAngleV { get; set; }
		public double mTargetDistance { get; set; }

		//! active sun popup
		public System.Collections.ArrayList mSunsPopup { get; set; }   // array of AString
		/// <summary>
		/// Index into mSunsPopup. Like the other popup indexes it goes with its own list and must
		/// stay below that list's Count.
		/// </summary>
		public int mSunsPopupIndex { get; set; }

		//! active lights popup
		public System.Collections.ArrayList mLightsPopup { get; set; }   // array of AString
		public int mLightsPopupIndex { get; set; }

		//! Neon shaders popup
		public System.Collections.ArrayList mNeonShaderPopup { get; set; }   // array of AString
		public int mNeonShaderPopupIndex { get; set; }

		//! visible layers popup
		public System.Collections.ArrayList mLayersPopup { get; set; }   // array of AString
		public int mLayersPopupIndex { get; set; }

		//! rotation box
		public double mClippingBoxRotationValue { get; set; }

		//! slicing box
		public bool mActivateClipping { get; set; }   //!< slicing box on / off
		/// <summary>
		/// Showing the clipping box and activating it are separate flags, one for each of the
		/// kChangeShowClippingOnOff and kChangeActivateClippingOnOff actions.
		/// </summary>
		public bool mShowClipping { get; set; }	  //!< slicing box on / off

		//! foreground
		public string mForegroundUrl { get; set; }
		public WEForegroundPosition mForegroundPosition { get; set; }
		public int mForegroundWidth { get; set; }
		public int mForegroundHeight { get; set; }

		//! background
		public string mBackgroundUrl { get; set; }	//!< string for the popup

		public bool mForegroundPositionState { get; set; }	//<! on / off
		/// <summary>
		/// These are gradient colours A through D, stored as separate red, green and blue integers
		/// in the order the kChangeViewGradientA to D actions name them.
		/// </summary>
		public int mGradientColorARed { get; set; }
		public int mGradientColorAGreen { get; set; }
		public int mGradientColorABlue { get; set; }
		public int mGradientColorBRed { get; set; }
		public int mGradientColorBGreen { get; set; }
		public int mGradientColorBBlue { get; set; }
		public int mGradientColorCRed { get; set; }
		public int mGradientColorCGreen { get; set; }
		public int mGradientColorCBlue { get; set; }
		public int mGradientColorDRed { get; set; }
		public int mGradientColorDGreen { get; set; }
		public int mGradientColorDBlue { get; set; }
		public System.Collections.ArrayList mBackgroundPopup { get; set; }	// array of AString
		/// <summary>
		/// Index into mBackgroundPopup, which holds the strings shown in the background popup.
		/// </summary>
		public int mBackgroundPopupIndex { get; set; }

		public int mBackgroundWidth { get; set; }
		public int mBackgroundHeight { get; set; }

		/// <summary>
		/// Chooses between none, gradient, 2D, 3D or HDR image. The fields used by other types are
		/// kept but not cleared when the type changes.
		/// </summary>
		public WEBackgroundType mBackgroundType { get; set; }

		public bool mShowInfiniteGround { get; set; }	//<! Show infinite ground

	//! insertion button and related state
		public bool mInsertionButtonState { get; set; }
		public bool mShowInsertion { get; set; }

	//! "show foreground" state
		public bool mShowForeground { get; set; }

		//! The "Activate Laser" state
		public bool mLaserActiveFlag { get; set; }
	}
	#endregion

	// Открытый бэнд public abstract class ViewControllerBase
	#region public abstract class ViewControllerBase
	public abstract class ViewControllerBase
	{
		// Секция private-данных ViewControllerBase		
		#region Секция private-данных ViewControllerBase
		private ViewDataBase mData;
		/// <summary>
		/// These are raw native pointers. This class never allocates or frees them, so the memory
		/// they point to must stay alive as long as the controller uses them.
		/// </summary>
		unsafe private XCViewDataBase* mDataBase;
		// Абориджинальный класс XCViewInspector* к классу С#
		unsafe private Melravan.Alhena.XCViewInspector* mInspector;
		#endregion

		// Абстрактный метод
		#region	public abstract void ToManaged(XCViewDataBase* Source);
		unsafe public abstract void ToManaged(XCViewDataBase* Source);
		#endregion

		// Метод ValidateChange
		#region public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);
		public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);
		#endregion

		// Свойство ViewControllerBase:protected data
		#region protected ViewDataBase data
		protected ViewDataBase data
		{
			get
			{
				return mData;
			}
			set
			{
				mData = value;
			}
		}
		#endregion
		// Виртуальное свойство ViewControllerBase:public virtual ViewDataBase Data
		#region public virtual ViewDataBase Data
		public virtual ViewDataBase Data
		{
			get
			{
				return mData;
			}
			set
			{
				mData = value;
			}
		}
		#endregion
		// Свойство ViewControllerBase:public unsafe XCViewDataBase* DataBase
		#region public unsafe XCViewDataBase* DataBase
		unsafe public XCViewDataBase* DataBase
		{
			get
			{
				return mDataBase;
			}
			set
			{
				mDataBase = value;
			}
		}
		#endregion
		// Свойство ViewControllerBase:public unsafe XCViewInspector* Inspector
		#region public unsafe XCViewInspector* Inspector
		unsafe public Melravan.Alhena.XCViewInspector* Inspector
		{
			get
			{
				return mInspector;
			}
			set
			{
				mInspector = value;
			}
		}
		#endregion

		// Виртуальный метод ViewControllerBase:public virtual void InitInspector(Melravan.Alhena.XCViewInspector* Inspector, ViewDataBase Data)
		#region public virtual void InitInspector(XCViewInspector* Inspector, ViewDataBase Data)
		unsafe public virtual void InitInspector(Melravan.Alhena.XCViewInspector* Inspector, ViewDataBase Data)
		{
			// Only the inspector pointer and the managed data are stored here. DataBase is left
			// unchanged and must be set separately before UpdateInspector sends anything useful.
			mInspector = Inspector;
			// Assigns through the virtual Data property so that a derived setter, if there is one,
			// is used.
			this.Data = Data;
		}
		#endregion
	}
	#endregion

	// Открытый бэнд public abstract class ViewInspectorController : ViewControllerBase
	#region public abstract class ViewInspectorController : ViewControllerBase
	public abstract class ViewInspectorController : ViewControllerBase
	{
		// Открытый бэнд public unsafe delegate void UpdateInspectorHandler(XCViewDataBase* Data);
		#region public unsafe delegate void UpdateInspectorHandler(XCViewDataBase* Data);
		unsafe public delegate void UpdateInspectorHandler(XCViewDataBase* Data);
		#endregion

		// Открытый бэнд public event UpdateInspectorHandler UIUpdateInspector
		#region public event UpdateInspectorHandler UIUpdateInspector
		public event UpdateInspectorHandler UIUpdateInspector;
		#endregion

		// Защищенный бэнд raise_UIUpdateInspector
		#region protected unsafe void raise_UIUpdateInspector(XCViewDataBase* value0)
		unsafe protected void raise_UIUpdateInspector(XCViewDataBase* value0)
		{
			// Same local-copy pattern as UpdateInspector, but the caller chooses which native data
			// pointer goes to listeners.
			UpdateInspectorHandler handler = UIUpdateInspector;
			if (handler != null)
			{
				handler(value0);
			}
		}
		#endregion

		// Открытый виртуальный бэнд UpdateInspector
		#region public unsafe virtual void UpdateInspector()
		unsafe public virtual void UpdateInspector()
		{
			// Copying the event into a local before the null test keeps a listener that
			// unsubscribes on another thread from leaving a null delegate between the test and the
			// call.
			UpdateInspectorHandler handler = UIUpdateInspector;

			// Raises the event with the native view data stored in DataBase, not with the managed
			// Data. Listeners get null if DataBase was never set.
			XCViewDataBase *Data = base.DataBase;

			if (handler != null)
			{
				handler(Data);
			}
		}
		#endregion
	}
	#endregion

	// Открытый бэнд public class WCViewBaseContainer : ViewInspectorController
	#region public class WCViewBaseContainer : ViewInspectorController

	public partial class WCViewBaseContainer : ViewInspectorController
	{
		// Виртуальное свойство WCViewBaseContainer:public override ViewDataBase Data
		#region public override ViewDataBase Data
		public override ViewDataBase Data
		{
			// This override has a getter only. Because a property override cannot add a setter the
			// base lacks, setting Data still reaches the inherited setter, so InitInspector keeps
			// working.
			get
			{
				return data;
			}
		}
		#endregion
	}
	#endregion

	// Открытый бэнд public class PanoramaV2Data : ViewDataBase
	#region public class PanoramaV2Data : ViewDataBase
	public class PanoramaV2Data : ViewDataBase
	{
		// Открытый бэнд public enum WEListItemType
		#region public enum WEListItemType
		public enum WEListItemType
		{
			/// <summary>
			/// ePanoramaV2 marks a whole panorama and ePanoramaV2Node marks one node within it, as
			/// stored in PanoramaV2Node.mType.
			/// </summary>
			ePanoramaV2,
			ePanoramaV2Node,
		};
		#endregion

		// Открытый бэнд public bool mIsPanoNode 
		#region public bool mIsPanoNode
		public bool mIsPanoNode { get; set; }
		#endregion

		// Открытый бэнд public bool mMakeFirstNodeButtonState 
		#region public bool mMakeFirstNodeButtonState
		public bool mMakeFirstNodeButtonState { get; set; }
		#endregion

		// Открытый бэнд public string mMakeFirstNodeButtonTitle 
		#region public string mMakeFirstNodeButtonTitle
		public string mMakeFirstNodeButtonTitle { get; set; }
		#endregion

		// Открытый бэнд public bool mParallelViewsPopupState 
		#region public bool mParallelViewsPopupState
		public System.Collections.ArrayList mParallelViewsPopup { get; set; }
		/// <summary>
		/// Index into mParallelViewsPopup.
		/// </summary>
		public int mParallelViewsPopupIndex { get; set; }
		public bool mParallelViewsPopupState { get; set; }
		#endregion
	}
	#endregion

	// Открытый бэнд public abstract class PanoramaControllerBase
	#region public abstract class PanoramaControllerBase
	public abstract class PanoramaControllerBase
	{
		// Секция private-данных PanoramaControllerBase		
		#region Секция private-данных PanoramaControllerBase
		private PanoramaV2Data mData;
		/// <summary>
		/// These are native pointers that this class neither allocates nor frees.
		/// </summary>
		unsafe private XCPanoramaV2Data* mDataBase;
		/// <summary>
		/// This is a pointer to the panorama inspector. InitInspector in the container casts it to
		/// the view inspector type.
		/// </summary>
		unsafe private WCPanoramaV2Inspector* mInspector;
		#endregion

		// Абстрактный метод PanoramaControllerBase:public abstract void ToManaged(XCPanoramaV2Data* Source)
		#region	public abstract void ToManaged(XCPanoramaV2Data* Source);
		unsafe public abstract void ToManaged(XCPanoramaV2Data* Source);
		#endregion

		// Метод PanoramaControllerBase:public abstract bool ValidateChange(ViewDataBase.WEViewAction Action)
		#region	public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);
		public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);
		#endregion

		// Свойство PanoramaControllerBase:protected PanoramaV2Data data
		#region protected PanoramaV2Data data
		protected PanoramaV2Data data
		{
			get
			{
				return mData;
			}
			set
			{
				mData = value;
			}
		}
		#endregion
		// Свойство PanoramaControllerBase:public virtual PanoramaV2Data Data
		#region public PanoramaV2Data Data
		public virtual PanoramaV2Data Data
		{
			get
			{
				return mData;
			}
			set
			{
				mData = value;
			}
		}
		#endregion
		// Свойство PanoramaControllerBase:public unsafe XCPanoramaV2Data* DataBase
		#region public unsafe XCPanoramaV2Data* DataBase
		unsafe public XCPanoramaV2Data* DataBase
		{
			get
			{
				return mDataBase;
			}
			set
			{
				mDataBase = value;
			}
		}
		#endregion
		// Свойство PanoramaControllerBase:public unsafe WCPanoramaV2Inspector* Inspector
		#region public unsafe WCPanoramaV2Inspector* Inspector
		unsafe public WCPanoramaV2Inspector* Inspector
		{
			get
			{
				return mInspector;
			}
			set
			{
				mInspector = value;
			}
		}
		#endregion

		// Виртуальный метод PanoramaControllerBase:public virtual void InitInspector(WCPanoramaV2Inspector* Inspector, PanoramaV2Data Data)
		#region public virtual void InitInspector(WCPanoramaV2Inspector* Inspector, PanoramaV2Data Data)
		unsafe public virtual void InitInspector(WCPanoramaV2Inspector* Inspector, PanoramaV2Data Data)
		{
			// Stores the pointer and data only. DataBase keeps whatever value it had before.
			mInspector = Inspector;
			this.Data = Data;
		}
		#endregion
	}
	#endregion

	// Открытый бэнд public class WCPanoramaV2Container : PanoramaControllerBase
	#region public class WCPanoramaV2Container : PanoramaControllerBase
	public partial class WCPanoramaV2Container : PanoramaControllerBase
	{
		// Public data
		#region   Public data
			// Открытая переменная WCPanoramaV2Container:public WCViewBaseContainer ViewBaseContainer
			#region public WCViewBaseContainer ViewBaseContainer
		public WCViewBaseContainer ViewBaseContainer { get; set; }
			#endregion
		#endregion

		// Свойство WCPanoramaV2Container:public override PanoramaV2Data Data
		#region public override PanoramaV2Data Data
		public override PanoramaV2Data Data
		{
			// Getter-only override. Assignments to Data, including the one in InitInspector, still
			// go through the base setter and fill the shared backing field.
			get
			{
				return data;
			}
		}
		#endregion

		// Виртуальный метод WCPanoramaV2Container:public override void InitInspector(WCPanoramaV2Inspector* Inspector, PanoramaV2Data Data)
		#region public override void InitInspector(WCPanoramaV2Inspector* Inspector, PanoramaV2Data Data)
		unsafe public override void InitInspector(WCPanoramaV2Inspector* Inspector, PanoramaV2Data Data)
		{
			// This override replaces the base body, so it sets Inspector and Data itself before
			// wiring the nested view container.
			this.Inspector = Inspector;
			this.Data = Data;

			// ViewBaseContainer is created only after Inspector and Data are set, because the next
			// call reads both of them.
			ViewBaseContainer = new WCViewBaseContainer();

			ViewBaseContainer.InitInspector((Melravan.Alhena.XCViewInspector*)Inspector, Data);
			// Update is a member of this type outside this file. Each InitInspector call builds a
			// fresh ViewBaseContainer, so the handler on the previous container stays attached to
			// that old object and does not fire twice here.
			ViewBaseContainer.UIUpdateInspector+= new ViewInspectorController.UpdateInspectorHandler(Update);
		}
		#endregion
	}
	#endregion

	// Открытый бэнд public class PanoramaV2Node : BaseNode 
	#region public class PanoramaV2Node : BaseNode
	public class PanoramaV2Node : BaseNode
	{
		// Открытый объект PanoramaV2Node:public bool mIsFirstNode 
		public bool mIsFirstNode { get; set; }

		// Открытый объект PanoramaV2Node:public mType
		public PanoramaV2Data.WEListItemType mType { get; set; }

		// Открытый объект PanoramaV2Node:public RendererType
		public RenderParamData.WERendererType RendererType { get; set; }
	}
	#endregion

	#endregion

}
