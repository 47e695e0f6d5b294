// Stands in for the render engine's view data: the XC*Data that the containers
// read and write through pointers. Each mirrors its managed Data class field for field; strings, lists
// and arrays are the stand-in's AString, AStringArray, AByteArray and ABoolArray.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The native AnimationData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCAnimationData
	{
		public XCViewDataBase Base;
		public bool mCameraRollState;
		public double mCameraRoll;
		public bool mIsRelativeAngle;
		public bool mAnimationCoordState;
		public bool mOnPathEnabled;
		public bool mArchitectCamera;
	}

	/// <summary>
	/// The native InsertionViewData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCInsertionViewData
	{
		public XCViewDataBase Base;
		public double mCameraRoll;
		public bool mCameraRollState;
		public bool mArchitectCamera;
		public bool mBackgroundStepEnabled;
		public bool mFacadesStepEnabled;
		public bool m2DStepEnabled;
		public bool mAdjustmentStepEnabled;
		public bool mForegroundStepEnabled;
	}

	/// <summary>
	/// The native PanoramaV2Data, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPanoramaV2Data
	{
		public XCViewDataBase Base;
		public bool mIsPanoNode;
		public bool mMakeFirstNodeButtonState;
		public AString mMakeFirstNodeButtonTitle;
		public AStringArray mParallelViewsPopup;
		public int mParallelViewsPopupIndex;
		public bool mParallelViewsPopupState;
	}

	/// <summary>
	/// The native ParallelData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCParallelViewData
	{
		public XCViewDataBase Base;
		public ParallelData.WEProjectedViewType mProjectedViewType;
		public bool mProjectedViewTypeState;
		public double mModelWidth;
		public bool mModelWidthState;
		public double mZAxisRotationEdit;
		public double mOldZAxisRotationEdit;
		public double mZAxisRotationSlider;
		public double mOldZAxisRotationSlider;
		public bool mZAxisRotationState;
	}

	/// <summary>
	/// The native PerspectiveData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPerspectiveData
	{
		public XCViewDataBase Base;
		public double mCameraRoll;
		public bool mCameraRollState;
		public bool mArchitectCamera;
	}

	/// <summary>
	/// The native VRObjectData, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCVRObjectData
	{
		public XCViewDataBase Base;
		public VRObjectData.WENavigationType mNavigation;
		public bool mNavigationState;
		public int mHpanStep;
		public bool mHpanStepState;
		public int mVpanStep;
		public bool mVpanStepState;
		public int mHorizontalShift;
		public int mHorizontalAngle;
		public double mRadius;
		public AString mImagesString;
		public AString mNBTotalImagesString;
	}

	/// <summary>
	/// The native ViewDataBase, field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCViewDataBase
	{
		public bool mUndoable;
		public AString mViewNameString;
		public bool mFocalState;
		public int mFocalValue;
		public int mFocalMin;
		public int mFocalMax;
		public AString mFocalLabelString;
		public AStringArray mEasyFocalSetup;
		public int mEasyFocalSetupIndex;
		public bool mCoordinatesState;
		public double mPositionX;
		public double mPositionY;
		public double mPositionZ;
		public bool mLockCoordinates;
		public bool mLockerState;
		public bool mUseOnPathTargetValues;
		public bool mShowTargetValues;
		public bool mShowTargetMenu;
		public bool mShowTargetLabel;
		public AStringArray mTargetPopupFirstItems;
		public AStringArray mTargetPopup;
		public uint mTargetTypeIndex;
		public double mTargetX;
		public double mTargetY;
		public double mTargetZ;
		public AString mTargetXLabel;
		public AString mTargetYLabel;
		public AString mTargetZLabel;
		public double mTargetAngleH;
		public double mTargetAngleV;
		public double mTargetDistance;
		public AStringArray mSunsPopup;
		public int mSunsPopupIndex;
		public AStringArray mLightsPopup;
		public int mLightsPopupIndex;
		public AStringArray mNeonShaderPopup;
		public int mNeonShaderPopupIndex;
		public AStringArray mLayersPopup;
		public int mLayersPopupIndex;
		public double mClippingBoxRotationValue;
		public bool mActivateClipping;
		public bool mShowClipping;
		public AString mForegroundUrl;
		public ViewDataBase.WEForegroundPosition mForegroundPosition;
		public int mForegroundWidth;
		public int mForegroundHeight;
		public AString mBackgroundUrl;
		public bool mForegroundPositionState;
		public int mGradientColorARed;
		public int mGradientColorAGreen;
		public int mGradientColorABlue;
		public int mGradientColorBRed;
		public int mGradientColorBGreen;
		public int mGradientColorBBlue;
		public int mGradientColorCRed;
		public int mGradientColorCGreen;
		public int mGradientColorCBlue;
		public int mGradientColorDRed;
		public int mGradientColorDGreen;
		public int mGradientColorDBlue;
		public AStringArray mBackgroundPopup;
		public int mBackgroundPopupIndex;
		public int mBackgroundWidth;
		public int mBackgroundHeight;
		public ViewDataBase.WEBackgroundType mBackgroundType;
		public bool mShowInfiniteGround;
		public bool mInsertionButtonState;
		public bool mShowInsertion;
		public bool mShowForeground;
		public bool mLaserActiveFlag;
	}
}
