/*
 * Holds the size, scale, repeat, mirror, flip and spacing settings for a texture mapping as plain
 * properties, alongside the WETextureAction enum that TMDimensionContainerBase.ValidateChange
 * receives. Several settings come with a separate bool whose name ends in State, and two linked
 * flags sit beside the pairs they name. No setter touches any other property, so links and ranges
 * are not enforced here. A new instance has every bool false and every double 0.
 */
namespace Renderer
{
	//TMDimensionData
	public class TMDimensionData //Renderer::TMDimensionData
	{
		//WETextureAction
		public enum WETextureAction //Renderer::TMDimensionData::WETextureAction
		{
			/// <summary>
			/// Fifty-two members, numbered 0 to 51 in declared order: kChangeTMAll is 0,
			/// kChangeTMNothing is 1, kChangeTMDeleted is 46 and kChangeTMEasyReliefPositif is 51.
			/// The list is not alphabetical throughout, so placing a new member by name in the
			/// middle shifts every number after it.
			/// </summary>
			kChangeTMAll, //Renderer::TMDimensionData::WETextureAction::kChangeTMAll
			kChangeTMNothing, //Renderer::TMDimensionData::WETextureAction::kChangeTMNothing
			kChangeTMMaterialName, //Renderer::TMDimensionData::WETextureAction::kChangeTMMaterialName
			kChangeTMAlphaTransparencyBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMAlphaTransparencyBox
			kChangeTMAmbientSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMAmbientSlider
			kChangeTMAmbientValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMAmbientValue
			kChangeTMAngleEdit, //Renderer::TMDimensionData::WETextureAction::kChangeTMAngleEdit
			kChangeTMAngleSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMAngleSlider
			kChangeTMAutoAdjustBtn, //Renderer::TMDimensionData::WETextureAction::kChangeTMAutoAdjustBtn
			kChangeTMBumpSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMBumpSlider
			kChangeTMBumpValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMBumpValue
			kChangeTMColorMergingBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMColorMergingBox
			kChangeTMColorMergingColor, //Renderer::TMDimensionData::WETextureAction::kChangeTMColorMergingColor
			kChangeTMColorTransparencyBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMColorTransparencyBox
			kChangeTMHeightEdit, //Renderer::TMDimensionData::WETextureAction::kChangeTMHeightEdit
			kChangeTMHFlipBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMHFlipBox
			kChangeTMHRepeatBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMHRepeatBox
			kChangeTMHSpacingEdit, //Renderer::TMDimensionData::WETextureAction::kChangeTMHSpacingEdit
			kChangeTMImageURL, //Renderer::TMDimensionData::WETextureAction::kChangeTMImageURL
			kChangeTMName, //Renderer::TMDimensionData::WETextureAction::kChangeTMName
			kChangeTMNormalSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMNormalSlider
			kChangeTMNormalValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMNormalValue
			kChangeTMPreviewCoordinates, //Renderer::TMDimensionData::WETextureAction::kChangeTMPreviewCoordinates
			kChangeTMProjectionPopup, //Renderer::TMDimensionData::WETextureAction::kChangeTMProjectionPopup
			kChangeTMReferencePoint, //Renderer::TMDimensionData::WETextureAction::kChangeTMReferencePoint
			kChangeTMReflectionLimitEdit, //Renderer::TMDimensionData::WETextureAction::kChangeTMReflectionLimitEdit
			kChangeTMReflectionSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMReflectionSlider
			kChangeTMReflectionValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMReflectionValue
			kChangeTMSelectNextUserTexture, //Renderer::TMDimensionData::WETextureAction::kChangeTMSelectNextUserTexture
			kChangeTMSelectPreviousUserTexture, //Renderer::TMDimensionData::WETextureAction::kChangeTMSelectPreviousUserTexture
			kChangeTMScaleSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMScaleSlider
			kChangeTMScaleValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMScaleValue
			kChangeTMShininessSlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMShininessSlider
			kChangeTMShininessValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMShininessValue
			kChangeTMShininessEnabled, //Renderer::TMDimensionData::WETextureAction::kChangeTMShininessEnabled
			kChangeTMSpacingLinked, //Renderer::TMDimensionData::WETextureAction::kChangeTMSpacingLinked
			kChangeTMTransparencyColor, //Renderer::TMDimensionData::WETextureAction::kChangeTMTransparencyColor
			kChangeTMTransparencySlider, //Renderer::TMDimensionData::WETextureAction::kChangeTMTransparencySlider
			kChangeTMTransparencyValue, //Renderer::TMDimensionData::WETextureAction::kChangeTMTransparencyValue
			kChangeTMVFlipBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMVFlipBox
			kChangeTMVRepeatBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMVRepeatBox
			kChangeTMVSpacingEdit, //Renderer::TMDimensionData::WETextureAction::kChangeTMVSpacingEdit
			kChangeTMWidthEdit, //Renderer::TMDimensionData::WETextureAction::kChangeTMWidthEdit
			kChangeTMWidthHeightLinked, //Renderer::TMDimensionData::WETextureAction::kChangeTMWidthHeightLinked
			kChangeTMXMirrorBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMXMirrorBox
			kChangeTMYMirrorBox, //Renderer::TMDimensionData::WETextureAction::kChangeTMYMirrorBox
			kChangeTMDeleted, //Renderer::TMDimensionData::WETextureAction::kChangeTMDeleted
			kChangeTMEasyReflectionColorSetup, //Renderer::TMDimensionData::WETextureAction::kChangeTMEasyReflectionColorSetup
			kChangeTMEasyReflectionSetup, //Renderer::TMDimensionData::WETextureAction::kChangeTMEasyReflectionSetup
			kChangeTMEasyShininessSetup, //Renderer::TMDimensionData::WETextureAction::kChangeTMEasyShininessSetup
			kChangeTMEasyReliefSetup, //Renderer::TMDimensionData::WETextureAction::kChangeTMEasyReliefSetup
			kChangeTMEasyReliefPositif, //Renderer::TMDimensionData::WETextureAction::kChangeTMEasyReliefPositif
		} //Renderer::TMDimensionData::WETextureAction
		
		/// <summary>
		/// Independent of mWidth and mHeight; changing either size leaves this flag as it was.
		/// </summary>
		private bool _mSizeState; //bool
		public bool mSizeState { get { return _mSizeState; } set { _mSizeState = value; } }//Renderer::TMDimensionData::_mSizeState
		
		/// <summary>
		/// Width and height are stored as given. Even with mWidthHeightLinked true, setting mWidth
		/// leaves mHeight unchanged, so keeping a ratio takes two separate assignments: for
		/// example, turning 2.0 by 1.0 into 3.0 by 1.5.
		/// </summary>
		private double _mWidth; //double
		public double mWidth { get { return _mWidth; } set { _mWidth = value; } }//Renderer::TMDimensionData::_mWidth
		
		private double _mHeight; //double
		public double mHeight { get { return _mHeight; } set { _mHeight = value; } }//Renderer::TMDimensionData::_mHeight
		
		private bool _mWidthHeightLinked; //bool
		public bool mWidthHeightLinked { get { return _mWidthHeightLinked; } set { _mWidthHeightLinked = value; } }//Renderer::TMDimensionData::_mWidthHeightLinked
		
		/// <summary>
		/// mScaleMin, mScaleMax and mScaleValue are three unrelated fields. A value of 5 with a
		/// range of 0 to 2 is stored as it is, and nothing checks that Min is below Max.
		/// </summary>
		private double _mScaleMin; //double
		public double mScaleMin { get { return _mScaleMin; } set { _mScaleMin = value; } }//Renderer::TMDimensionData::_mScaleMin
		
		private double _mScaleMax; //double
		public double mScaleMax { get { return _mScaleMax; } set { _mScaleMax = value; } }//Renderer::TMDimensionData::_mScaleMax
		
		/// <summary>
		/// A new instance reads 0 for Min, Max and Value alike, so the range is empty until all
		/// three are filled.
		/// </summary>
		private double _mScaleValue; //double
		public double mScaleValue { get { return _mScaleValue; } set { _mScaleValue = value; } }//Renderer::TMDimensionData::_mScaleValue
		
		/// <summary>
		/// A flag of its own, separate from the scale numbers and from mAutoAdjustState.
		/// </summary>
		private bool _mScaleSliderState; //bool
		public bool mScaleSliderState { get { return _mScaleSliderState; } set { _mScaleSliderState = value; } }//Renderer::TMDimensionData::_mScaleSliderState
		
		/// <summary>
		/// Only stored; setting it true does not change mWidth, mHeight or the scale fields.
		/// </summary>
		private bool _mAutoAdjustState; //bool
		public bool mAutoAdjustState { get { return _mAutoAdjustState; } set { _mAutoAdjustState = value; } }//Renderer::TMDimensionData::_mAutoAdjustState
		
		/// <summary>
		/// Horizontal and vertical repeat are independent booleans, and mRepeatState below is a
		/// third flag that neither setter updates.
		/// </summary>
		private bool _mHRepeat; //bool
		public bool mHRepeat { get { return _mHRepeat; } set { _mHRepeat = value; } }//Renderer::TMDimensionData::_mHRepeat
		
		private bool _mVRepeat; //bool
		public bool mVRepeat { get { return _mVRepeat; } set { _mVRepeat = value; } }//Renderer::TMDimensionData::_mVRepeat
		
		private bool _mRepeatState; //bool
		public bool mRepeatState { get { return _mRepeatState; } set { _mRepeatState = value; } }//Renderer::TMDimensionData::_mRepeatState
		
		/// <summary>
		/// The mirror pair follows the same pattern, except that each axis has its own State flag,
		/// mXMirrorState and mYMirrorState, instead of one shared flag.
		/// </summary>
		private bool _mXMirror; //bool
		public bool mXMirror { get { return _mXMirror; } set { _mXMirror = value; } }//Renderer::TMDimensionData::_mXMirror
		
		private bool _mYMirror; //bool
		public bool mYMirror { get { return _mYMirror; } set { _mYMirror = value; } }//Renderer::TMDimensionData::_mYMirror
		
		/// <summary>
		/// Defaults to false like every bool here, so a fresh instance has both axes unmirrored and
		/// both State flags off.
		/// </summary>
		private bool _mXMirrorState; //bool
		public bool mXMirrorState { get { return _mXMirrorState; } set { _mXMirrorState = value; } }//Renderer::TMDimensionData::_mXMirrorState
		
		private bool _mYMirrorState; //bool
		public bool mYMirrorState { get { return _mYMirrorState; } set { _mYMirrorState = value; } }//Renderer::TMDimensionData::_mYMirrorState
		
		/// <summary>
		/// The flip pair goes back to one shared flag, mFlipState, covering both directions.
		/// </summary>
		private bool _mHFlip; //bool
		public bool mHFlip { get { return _mHFlip; } set { _mHFlip = value; } }//Renderer::TMDimensionData::_mHFlip
		
		private bool _mVFlip; //bool
		public bool mVFlip { get { return _mVFlip; } set { _mVFlip = value; } }//Renderer::TMDimensionData::_mVFlip
		
		/// <summary>
		/// For example, mHFlip true and mVFlip false can sit alongside mFlipState false; the three
		/// never constrain one another.
		/// </summary>
		private bool _mFlipState; //bool
		public bool mFlipState { get { return _mFlipState; } set { _mFlipState = value; } }//Renderer::TMDimensionData::_mFlipState
		
		/// <summary>
		/// Spacing values are doubles stored unchecked, so negative numbers are kept as given.
		/// </summary>
		private double _mHSpacing; //double
		public double mHSpacing { get { return _mHSpacing; } set { _mHSpacing = value; } }//Renderer::TMDimensionData::_mHSpacing
		
		private double _mVSpacing; //double
		public double mVSpacing { get { return _mVSpacing; } set { _mVSpacing = value; } }//Renderer::TMDimensionData::_mVSpacing
		
		/// <summary>
		/// Like mWidthHeightLinked, this flag is only stored. Setting mHSpacing to 4.0 while it is
		/// true leaves mVSpacing at its old value.
		/// </summary>
		private bool _mSpacingLinked; //bool
		public bool mSpacingLinked { get { return _mSpacingLinked; } set { _mSpacingLinked = value; } }//Renderer::TMDimensionData::_mSpacingLinked
		
		/// <summary>
		/// One shared State flag for both spacing values.
		/// </summary>
		private bool _mSpacingState; //bool
		public bool mSpacingState { get { return _mSpacingState; } set { _mSpacingState = value; } }//Renderer::TMDimensionData::_mSpacingState
	} //Renderer::TMDimensionData
} //Renderer
