/*
 * Mirrors the texture dimension dialog's native XCTextureMappingData into managed TMDimensionData
 * and writes edits back. ToManaged must run first: it records the native pointer and reads every
 * field. ValidateChange then writes back, through Copy, the fields that an action names, and asks
 * the native inspector to apply them. Copy is static and takes both sides as arguments, so the
 * shaders inspector's texture mapping part reuses the same rules for which field each action
 * writes.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCTMDimensionContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCTextureMappingData* Source)
		{
			// Once the pointer is kept, ValidateChange can write back; while DataBase is null it
			// returns false and touches nothing.
			DataBase = Source;
			Data.mSizeState = Source->mSizeState;
			Data.mWidth = Source->mWidth;
			Data.mHeight = Source->mHeight;
			Data.mWidthHeightLinked = Source->mWidthHeightLinked;
			// Scale limits and the ...State fields only travel from native to managed; Copy never
			// writes them back.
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
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(TMDimensionData.WETextureAction Action)
		{
			// With no native pointer there is nowhere to write, so the change is reported as not
			// applied.
			if (DataBase == null) { return false; }
			// The values are written before the inspector is asked, so it judges the values just
			// edited.
			Copy(Data, DataBase, Action);
			// The action is passed as its integer value. Inspector is dereferenced without a
			// check, so it must be set first.
			return Inspector->Base.ValidateChange((int)Action);
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data; the texture mapping
		/// part of the shaders inspector (WCTextureMappingContainer) holds the same data.
		/// </summary>
		internal static unsafe void Copy(TMDimensionData Data, XCTextureMappingData* DataBase, TMDimensionData.WETextureAction Action)
		{
			// An action with no case here copies nothing, but it is still handed to the inspector.
			switch (Action)
			{
				// All editable fields go at once: after editing width and height, kChangeTMAll
				// sends both, kChangeTMWidthEdit only the width.
				case TMDimensionData.WETextureAction.kChangeTMAll:
					DataBase->mWidth = Data.mWidth;
					DataBase->mHeight = Data.mHeight;
					DataBase->mWidthHeightLinked = Data.mWidthHeightLinked;
					DataBase->mScaleValue = Data.mScaleValue;
					DataBase->mHRepeat = Data.mHRepeat;
					DataBase->mVRepeat = Data.mVRepeat;
					DataBase->mXMirror = Data.mXMirror;
					DataBase->mYMirror = Data.mYMirror;
					DataBase->mHFlip = Data.mHFlip;
					DataBase->mVFlip = Data.mVFlip;
					DataBase->mHSpacing = Data.mHSpacing;
					DataBase->mVSpacing = Data.mVSpacing;
					DataBase->mSpacingLinked = Data.mSpacingLinked;
					break;
				case TMDimensionData.WETextureAction.kChangeTMHeightEdit:
					DataBase->mHeight = Data.mHeight;
					break;
				case TMDimensionData.WETextureAction.kChangeTMHFlipBox:
					DataBase->mHFlip = Data.mHFlip;
					break;
				case TMDimensionData.WETextureAction.kChangeTMHRepeatBox:
					DataBase->mHRepeat = Data.mHRepeat;
					break;
				case TMDimensionData.WETextureAction.kChangeTMHSpacingEdit:
					DataBase->mHSpacing = Data.mHSpacing;
					break;
				// The slider and the value box both edit mScaleValue, so both actions write that
				// one field.
				case TMDimensionData.WETextureAction.kChangeTMScaleSlider:
					DataBase->mScaleValue = Data.mScaleValue;
					break;
				case TMDimensionData.WETextureAction.kChangeTMScaleValue:
					DataBase->mScaleValue = Data.mScaleValue;
					break;
				case TMDimensionData.WETextureAction.kChangeTMSpacingLinked:
					DataBase->mSpacingLinked = Data.mSpacingLinked;
					break;
				case TMDimensionData.WETextureAction.kChangeTMVFlipBox:
					DataBase->mVFlip = Data.mVFlip;
					break;
				case TMDimensionData.WETextureAction.kChangeTMVRepeatBox:
					DataBase->mVRepeat = Data.mVRepeat;
					break;
				case TMDimensionData.WETextureAction.kChangeTMVSpacingEdit:
					DataBase->mVSpacing = Data.mVSpacing;
					break;
				case TMDimensionData.WETextureAction.kChangeTMWidthEdit:
					DataBase->mWidth = Data.mWidth;
					break;
				case TMDimensionData.WETextureAction.kChangeTMWidthHeightLinked:
					DataBase->mWidthHeightLinked = Data.mWidthHeightLinked;
					break;
				case TMDimensionData.WETextureAction.kChangeTMXMirrorBox:
					DataBase->mXMirror = Data.mXMirror;
					break;
				case TMDimensionData.WETextureAction.kChangeTMYMirrorBox:
					DataBase->mYMirror = Data.mYMirror;
					break;
			}
		}
	}
}
