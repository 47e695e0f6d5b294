using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCTextureMappingContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public unsafe void ToManaged(XCTextureMappingData* Source)
		{
			DataBase = Source;
			Data.mSizeState = Source->mSizeState;
			Data.mWidth = Source->mWidth;
			Data.mHeight = Source->mHeight;
			Data.mWidthHeightLinked = Source->mWidthHeightLinked;
			Data.mScaleMin = Source->mScaleMin;
			Data.mScaleMax = Source->mScaleMax;
			Data.mScaleValue = Source->mScaleValue;
			Data.mScaleSliderState = Source->mScaleSliderState;
			Data.mAutoAdjustState = Source->mAutoAdjustState;
			Data.mHRepeat = Source->mHRepeat;
			Data.mVRepeat = Source->mVRepeat;
			Data.mRepeatState = Source->mRepeatState;
			Data.mXMirror = Source->mXMirror;
			Data.mYMirror = Source->mYMirror;
			Data.mXMirrorState = Source->mXMirrorState;
			Data.mYMirrorState = Source->mYMirrorState;
			Data.mHFlip = Source->mHFlip;
			Data.mVFlip = Source->mVFlip;
			Data.mFlipState = Source->mFlipState;
			Data.mHSpacing = Source->mHSpacing;
			Data.mVSpacing = Source->mVSpacing;
			Data.mSpacingLinked = Source->mSpacingLinked;
			Data.mSpacingState = Source->mSpacingState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// dialog apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ValidateChange(TMDimensionData.WETextureAction Action)
		{
			if (DataBase == null || Inspector == null) { return false; }
			WCTMDimensionContainer.Copy(Data, DataBase, Action);
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
