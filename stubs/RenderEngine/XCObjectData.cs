// Stands in for the render engine's object data: the XC*Data that the containers
// read and write through pointers. Each mirrors its managed Data class field for field; strings, lists
// and arrays are the stand-in's AString, AStringArray, AByteArray and ABoolArray.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The native AnimatedObjectData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCAnimatedObjectData
	{
		public XCObjectDataBase Base;
		public AStringArray mBehaviourList;
		public int mBehaviourListIndex;
		public bool mBehaviourState;
		public bool mDisplayStyle;
		public AStringArray mStyleList;
		public int mStyleListIndex;
		public bool mStyleState;
		public int mSliderFirstFrameMin;
		public int mSliderFirstFrameMax;
		public int mSliderFirstFrameValue;
	}

	/// <summary>
	/// The native BillboardObjectData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCBillboardObjectData
	{
		public XCObjectDataBase Base;
		public bool mCameraBoxState;
		public bool mCameraBox;
		public AStringArray mColorPopup;
		public int mColorPopupIndex;
		public bool mColorPopupState;
		public bool mShowColorPopup;
	}

	/// <summary>
	/// The native ObjectBaseData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCObjectDataBase
	{
		public bool mUndoable;
		public ObjectBaseData.WEAnimationBehavior mAnimationBehavior;
		public WEUISubMessage mActualObject;
		public AByteArray mPreviewImage;
		public AString mObjectNameOne;
		public AString mObjectNameTwo;
		public AString mInstanceName;
		public bool mPreviewState;
		public bool mPositionLocked;
		public bool mLockerState;
		public double mPositionX;
		public double mPositionY;
		public double mPositionZ;
		public bool mRotationState;
		public double mRotationX;
		public double mRotationY;
		public double mRotationZ;
		public bool mCoordinatesState;
		public bool mRotationXYState;
		public bool mIsAlwaysVertical;
		public double mTranslationX;
		public double mTranslationY;
		public double mTranslationZ;
		public double mRotationXRelative;
		public double mRotationYRelative;
		public double mRotationZRelative;
		public AString mObjectURL;
		public bool mComponentIsEditable;
		public double mTransparencySliderValue;
		public double mTransparencySliderMin;
		public double mTransparencySliderMax;
		public int mTransparencyEditValue;
		public bool mTransparencyState;
		public double mSliderHeightMin;
		public double mSliderHeightMax;
		public double mSliderHeightValue;
		public AString mPositionLabel;
		public AString mTransitionLabel;
		public bool mShowPreview;
		public ObjectBaseData.WEPreviewImageType mPreviewImageFromApplicationResources;
		public double mWidth;
		public double mDepth;
		public double mHeight;
		public bool mSizeLinked;
		public bool mSizeState;
		public bool mMultipleObjectSelected;
		public ABoolArray mUseUndefinedValue;
		public bool mShowAnimationButton;
		public bool mShowShadersButton;
		public bool mShowLightsButton;
	}

	/// <summary>
	/// The native PlantObjectData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPlantObjectData
	{
		public XCObjectDataBase Base;
		public PlantObjectData.WEDateType mDateType;
		public bool mShowSeasonItems;
		public int mDay;
		public int mMonth;
		public int mYear;
		public bool mDateState;
		public int mDateSliderMin;
		public int mDateSliderMax;
		public int mDateSliderValue;
		public AString mDateAsString;
		public AStringArray mColorPopup;
		public int mColorPopupIndex;
		public bool mShowColorPopup;
		public bool mColorPopupState;
	}

	/// <summary>
	/// The native StandardOrLightObjectData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCStandardOrLightObjectData
	{
		public XCObjectDataBase Base;
		public AByteArray mManufacturerLogo;
		public AString mManufacturerURL;
	}
}
