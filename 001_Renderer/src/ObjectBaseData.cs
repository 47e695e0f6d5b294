/*
 * Managed record of everything an object inspector shows for one or several selected objects. It
 * covers names, preview image, absolute position and rotation, relative translation and rotation,
 * size, transparency and height sliders, lock and state flags, and button visibility.
 * WEMultipleObjectAction names each edit that ObjectEditorBase.ValidateChange can be asked to
 * approve. All properties are plain accessors over private fields, with no validation, clamping or
 * coupling between related values.
 */
using System.Runtime.InteropServices;
using WCTools;

namespace Renderer
{
	public class ObjectBaseData
	{
		/// <summary>
		/// Same member order as AnimationParameterData.WEAnimationParametersType (kNormal 0,
		/// kFollowOnPath 1, kFollowOnPathXY 2), but it is a separate type. Moving a value between
		/// the two needs a cast, which lines up only while both orders stay equal.
		/// </summary>
		public enum WEAnimationBehavior
		{
			kNormal,
			kFollowOnPath,
			kFollowOnPathXY
		}
		
		/// <summary>
		/// One member per editable field or button; kChangeNothing is 0, so a default-initialized
		/// action means no change. Appending members keeps existing numeric values, but inserting
		/// one in the middle shifts every later value.
		/// </summary>
		public enum WEMultipleObjectAction
		{
			kChangeNothing,
			kChangeAll,
			kChangePositionX,
			kChangePositionY,
			kChangePositionZ,
			kChangeTranslationX,
			kChangeTranslationY,
			kChangeTranslationZ,
			kChangeRotationX,
			kChangeRotationY,
			kChangeRotationZ,
			kChangeLockCoordinates,
			kChangeWidthValue,
			kChangeHeightValue,
			kChangeDepthValue,
			kChangeSizeLinked,
			kChangeAnimationBehavior,
			kChangeCalendarType,
			kChangeSunDateAsString,
			kChangeSunDate,
			kChangeHeightSliderValue,
			kChangeTransparencySlider,
			kChangeTransparencyValue,
			kChangeTreeColor,
			kChangeCameraBox,
			kChangeBBColor,
			kChangePeopleColor,
			kChangePeopleBehavior,
			kChangePeopleFirstFrameValue,
			kChangePeopleFirstFrameSlider,
			kChangePeopleShader,
			kChangeTMBumpSlider,
			kChangeTMBumpValue,
			kChangeTMRoughnessSlider,
			kChangeTMRoughnessValue,
			kChangeTMReflectionSlider,
			kChangeTMReflectionValue,
			kChangeTMColorMergingBox,
			kChangeTMColorMergingColor,
			kChangeMultipleObjectLastAction,
			kChangeSliderRotationX,
			kChangeSliderRotationY,
			kChangeSliderRotationZ,
			kEditShader,
			kEditLight,
			kChangeItemExpanded,
			kChangeInstanceName
		}
		
		/// <summary>
		/// The first member is 0 and is therefore the default of the field typed with this enum.
		/// </summary>
		public enum WEPreviewImageType
		{
			img_ARTLANTIS_INSTANCE,
			img_MODELEUR_INSTANCE,
			img_MODELEUR_X_INSTANCES,
			img_PLANTS_X_INSTANCES,
			img_ANIMATED_X_INSTANCES,
			img_BILLBOARD_X_INSTANCES,
			img_LIGHTOBJECT_X_INSTANCES
		}
		
		/// <summary>
		/// Each field starts at its runtime default (false, 0, null, or member 0 of its enum) until
		/// a caller assigns it.
		/// </summary>
		private bool undoable;
		private ObjectBaseData.WEAnimationBehavior animationBehavior;
		private WEUISubMessage actualObject;
		/// <summary>
		/// Arrays are held by reference, so the getter hands out this same object; a caller
		/// changing its bytes changes this record's preview too.
		/// </summary>
		private byte[] previewImage;
		private string objectNameOne;
		private string objectNameTwo;
		private string instanceName;
		private bool previewState;
		private bool positionLocked;
		private bool lockerState;
		/// <summary>
		/// Absolute position; translation and the relative rotations are separate fields, and
		/// nothing here keeps the two sets in step.
		/// </summary>
		private double positionX;
		private double positionY;
		private double positionZ;
		private bool rotationState;
		/// <summary>
		/// Absolute rotation, stored independently of the relative rotation fields below.
		/// </summary>
		private double rotationX;
		private double rotationY;
		private double rotationZ;
		private bool coordinatesState;
		private bool rotationXYState;
		private bool isAlwaysVertical;
		private double translationX;
		private double translationY;
		private double translationZ;
		/// <summary>
		/// Relative rotations are assigned on their own; setting one does not update rotationX,
		/// rotationY or rotationZ.
		/// </summary>
		private double rotationXRelative;
		private double rotationYRelative;
		private double rotationZRelative;
		private string objectURL;
		private bool componentIsEditable;
		/// <summary>
		/// Transparency is stored as a double slider value with double bounds and, separately, as
		/// an int edit value. The two are not synchronized here, so whoever sets one must set the
		/// other.
		/// </summary>
		private double transparencySliderValue;
		private double transparencySliderMin;
		private double transparencySliderMax;
		private int transparencyEditValue;
		private bool transparencyState;
		/// <summary>
		/// As with transparency, sliderHeightValue is not clamped to these bounds.
		/// </summary>
		private double sliderHeightMin;
		private double sliderHeightMax;
		private double sliderHeightValue;
		private string positionLabel;
		private string transitionLabel;
		private bool showPreview;
		private ObjectBaseData.WEPreviewImageType previewImageFromApplicationResources;
		/// <summary>
		/// Width, depth and height are independent fields; sizeLinked is only a stored flag, and
		/// this class does not rescale the other dimensions when one changes.
		/// </summary>
		private double width;
		private double depth;
		private double height;
		private bool sizeLinked;
		private bool sizeState;
		private bool multipleObjectSelected;
		/// <summary>
		/// Same reference behavior as previewImage. The length is not fixed here, so the array may
		/// be null or of any size when read.
		/// </summary>
		private bool[] useUndefinedValue;
		private bool showAnimationButton;
		private bool showShadersButton;
		private bool showLightsButton;
		
		/// <summary>
		/// Like every bool property in this class, MarshalAs U1 on getter and setter makes the
		/// value cross to native code as a single byte.
		/// </summary>
		public bool mUndoable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return undoable;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				undoable = value;
			}
		}
		
		public ObjectBaseData.WEAnimationBehavior mAnimationBehavior
		{
			get
			{
				return animationBehavior;
			}
			set
			{
				animationBehavior = value;
			}
		}
		
		public WEUISubMessage mActualObject
		{
			get
			{
				return actualObject;
			}
			set
			{
				actualObject = value;
			}
		}
		
		public byte[] mPreviewImage
		{
			get
			{
				return previewImage;
			}
			set
			{
				previewImage = value;
			}
		}
		
		public string mObjectNameOne
		{
			get
			{
				return objectNameOne;
			}
			set
			{
				objectNameOne = value;
			}
		}
		
		public string mObjectNameTwo
		{
			get
			{
				return objectNameTwo;
			}
			set
			{
				objectNameTwo = value;
			}
		}
		
		public string mInstanceName
		{
			get
			{
				return instanceName;
			}
			set
			{
				instanceName = value;
			}
		}
		
		public bool mPreviewState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return previewState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				previewState = value;
			}
		}
		
		public bool mPositionLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return positionLocked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				positionLocked = value;
			}
		}
		
		public bool mLockerState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return lockerState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				lockerState = value;
			}
		}
		
		public double mPositionX
		{
			get
			{
				return positionX;
			}
			set
			{
				positionX = value;
			}
		}
		
		public double mPositionY
		{
			get
			{
				return positionY;
			}
			set
			{
				positionY = value;
			}
		}
		
		public double mPositionZ
		{
			get
			{
				return positionZ;
			}
			set
			{
				positionZ = value;
			}
		}
		
		public bool mRotationState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return rotationState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				rotationState = value;
			}
		}
		
		public double mRotationX
		{
			get
			{
				return rotationX;
			}
			set
			{
				rotationX = value;
			}
		}
		
		public double mRotationY
		{
			get
			{
				return rotationY;
			}
			set
			{
				rotationY = value;
			}
		}
		
		public double mRotationZ
		{
			get
			{
				return rotationZ;
			}
			set
			{
				rotationZ = value;
			}
		}
		
		public bool mCoordinatesState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return coordinatesState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				coordinatesState = value;
			}
		}
		
		public bool mRotationXYState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return rotationXYState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				rotationXYState = value;
			}
		}
		
		public bool mIsAlwaysVertical
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isAlwaysVertical;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isAlwaysVertical = value;
			}
		}
		
		public double mTranslationX
		{
			get
			{
				return translationX;
			}
			set
			{
				translationX = value;
			}
		}
		
		public double mTranslationY
		{
			get
			{
				return translationY;
			}
			set
			{
				translationY = value;
			}
		}
		
		public double mTranslationZ
		{
			get
			{
				return translationZ;
			}
			set
			{
				translationZ = value;
			}
		}
		
		public double mRotationXRelative
		{
			get
			{
				return rotationXRelative;
			}
			set
			{
				rotationXRelative = value;
			}
		}
		
		public double mRotationYRelative
		{
			get
			{
				return rotationYRelative;
			}
			set
			{
				rotationYRelative = value;
			}
		}
		
		public double mRotationZRelative
		{
			get
			{
				return rotationZRelative;
			}
			set
			{
				rotationZRelative = value;
			}
		}
		
		public string mObjectURL
		{
			get
			{
				return objectURL;
			}
			set
			{
				objectURL = value;
			}
		}
		
		public bool mComponentIsEditable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return componentIsEditable;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				componentIsEditable = value;
			}
		}
		
		public double mTransparencySliderValue
		{
			get
			{
				return transparencySliderValue;
			}
			set
			{
				transparencySliderValue = value;
			}
		}
		
		public double mTransparencySliderMin
		{
			get
			{
				return transparencySliderMin;
			}
			set
			{
				transparencySliderMin = value;
			}
		}
		
		public double mTransparencySliderMax
		{
			get
			{
				return transparencySliderMax;
			}
			set
			{
				transparencySliderMax = value;
			}
		}
		
		public int mTransparencyEditValue
		{
			get
			{
				return transparencyEditValue;
			}
			set
			{
				transparencyEditValue = value;
			}
		}
		
		public bool mTransparencyState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return transparencyState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				transparencyState = value;
			}
		}
		
		public double mSliderHeightMin
		{
			get
			{
				return sliderHeightMin;
			}
			set
			{
				sliderHeightMin = value;
			}
		}
		
		public double mSliderHeightMax
		{
			get
			{
				return sliderHeightMax;
			}
			set
			{
				sliderHeightMax = value;
			}
		}
		
		public double mSliderHeightValue
		{
			get
			{
				return sliderHeightValue;
			}
			set
			{
				sliderHeightValue = value;
			}
		}
		
		public string mPositionLabel
		{
			get
			{
				return positionLabel;
			}
			set
			{
				positionLabel = value;
			}
		}
		
		public string mTransitionLabel
		{
			get
			{
				return transitionLabel;
			}
			set
			{
				transitionLabel = value;
			}
		}
		
		public bool mShowPreview
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return showPreview;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				showPreview = value;
			}
		}
		
		public ObjectBaseData.WEPreviewImageType mPreviewImageFromApplicationResources
		{
			get
			{
				return previewImageFromApplicationResources;
			}
			set
			{
				previewImageFromApplicationResources = value;
			}
		}
		
		public double mWidth
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
		
		public double mDepth
		{
			get
			{
				return depth;
			}
			set
			{
				depth = value;
			}
		}
		
		public double mHeight
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}
		
		public bool mSizeLinked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return sizeLinked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				sizeLinked = value;
			}
		}
		
		public bool mSizeState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return sizeState;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				sizeState = value;
			}
		}
		
		public bool mMultipleObjectSelected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return multipleObjectSelected;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				multipleObjectSelected = value;
			}
		}
		
		public bool[] mUseUndefinedValue
		{
			get
			{
				return useUndefinedValue;
			}
			set
			{
				useUndefinedValue = value;
			}
		}
		
		public bool mShowAnimationButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return showAnimationButton;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				showAnimationButton = value;
			}
		}
		
		public bool mShowShadersButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return showShadersButton;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				showShadersButton = value;
			}
		}
		
		public bool mShowLightsButton
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return showLightsButton;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				showLightsButton = value;
			}
		}
	}
}
