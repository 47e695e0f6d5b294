/*
 * Moves a billboard texture mapping's settings between its native struct and the managed Data copy
 * that the inspector view binds to. ToManaged has to run first. It stores the native pointer in
 * DataBase and fills Data from two places: the embedded Base part, which carries the undo flag,
 * shader, names, preview and manufacturer fields, and the mapping's own fields. ValidateChange
 * goes the other way for one action at a time. It writes back only the fields that action names,
 * then passes the action's number to the native inspector, which decides whether the change takes.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCBillboardTextureMappingContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCBillboardTextureMappingData* Source)
		{
			// ValidateChange refuses to run while DataBase is null, so this assignment is what
			// lets later edits reach the native struct.
			DataBase = Source;
			// The first block comes from the embedded Base part. Native strings become managed
			// ones through Get, and plain values are copied as they are.
			Data.mUndoable = Source->Base.mUndoable;
			Data.mActualShader = Source->Base.mActualShader;
			Data.mShaderRealName = Source->Base.mShaderRealName.Get();
			Data.mMaterialName = Source->Base.mMaterialName.Get();
			Data.mTextureName = Source->Base.mTextureName.Get();
			Data.mPreviewImage = Source->Base.mPreviewImage.Get();
			Data.mPreviewState = Source->Base.mPreviewState;
			Data.mPreviousUserTextureState = Source->Base.mPreviousUserTextureState;
			Data.mNextUserTextureState = Source->Base.mNextUserTextureState;
			Data.mManufacturerLogo = Source->Base.mManufacturerLogo.Get();
			Data.mManufacturerURL = Source->Base.mManufacturerURL.Get();
			Data.mManufacturerLogoHeader = Source->Base.mManufacturerLogoHeader;
			// From here on the fields belong to the mapping itself rather than to Base.
			Data.mMappingImageURL = Source->mMappingImageURL.Get();
			Data.mReferencePointX = Source->mReferencePointX;
			Data.mReferencePointY = Source->mReferencePointY;
			Data.mSizeState = Source->mSizeState;
			Data.mWidth = Source->mWidth;
			Data.mHeight = Source->mHeight;
			Data.mWidthHeightLinked = Source->mWidthHeightLinked;
			Data.mUseColorMerging = Source->mUseColorMerging;
			Data.mColorState = Source->mColorState;
			Data.mColorRed = Source->mColorRed;
			Data.mColorGreen = Source->mColorGreen;
			Data.mColorBlue = Source->mColorBlue;
			Data.mHFlip = Source->mHFlip;
			Data.mVFlip = Source->mVFlip;
			Data.mFlipState = Source->mFlipState;
			Data.mBrightnessValue = Source->mBrightnessValue;
			// Slider limits and state fields are only read: no branch of ValidateChange writes
			// them back, so the native side owns them.
			Data.mBrightnessSliderMin = Source->mBrightnessSliderMin;
			Data.mBrightnessSliderMax = Source->mBrightnessSliderMax;
			Data.mContrastValue = Source->mContrastValue;
			Data.mContrastSliderMin = Source->mContrastSliderMin;
			Data.mContrastSliderMax = Source->mContrastSliderMax;
			Data.mTransparencySliderMin = Source->mTransparencySliderMin;
			Data.mTransparencySliderMax = Source->mTransparencySliderMax;
			Data.mTransparencySliderValue = Source->mTransparencySliderValue;
			Data.mTransparencyEditValue = Source->mTransparencyEditValue;
			Data.mTransparencyState = Source->mTransparencyState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction Action)
		{
			// Without a native struct there is nothing to write into, so the inspector is not
			// asked and the result is false.
			if (DataBase == null) { return false; }
			// The undo flag is written for every action, including ones the switch does not list,
			// so the native side sees the current choice before it validates.
			DataBase->Base.mUndoable = Data.mUndoable;
			// An action that no case names copies nothing more, but it still reaches the inspector
			// call below.
			switch (Action)
			{
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMMaterialName:
					// Strings go back through Set, which mirrors the Get used in ToManaged.
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMColorMergingBox:
					DataBase->mUseColorMerging = Data.mUseColorMerging;
					break;
				// Only the height is written here; the width field is not touched, whatever
				// mWidthHeightLinked holds.
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMHeightEdit:
					DataBase->mHeight = Data.mHeight;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMHFlipBox:
					DataBase->mHFlip = Data.mHFlip;
					break;
				// The scale value and the scale slider below both write width and height together,
				// so either control leaves both native sizes equal to Data.
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMScaleValue:
					DataBase->mWidth = Data.mWidth;
					DataBase->mHeight = Data.mHeight;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMTransparencyValue:
					DataBase->mTransparencyEditValue = Data.mTransparencyEditValue;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMTransparencySlider:
					DataBase->mTransparencySliderValue = Data.mTransparencySliderValue;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMVFlipBox:
					DataBase->mVFlip = Data.mVFlip;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMWidthEdit:
					DataBase->mWidth = Data.mWidth;
					break;
				// Red, green and blue are written as a group, so the native color never mixes old
				// and new channels.
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMColorMergingColor:
					DataBase->mColorRed = Data.mColorRed;
					DataBase->mColorGreen = Data.mColorGreen;
					DataBase->mColorBlue = Data.mColorBlue;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMImageURL:
					DataBase->mMappingImageURL.Set(Data.mMappingImageURL);
					break;
				// X and Y of the reference point are written as a pair.
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMPreviewCoordinates:
					DataBase->mReferencePointX = Data.mReferencePointX;
					DataBase->mReferencePointY = Data.mReferencePointY;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMScaleSlider:
					DataBase->mWidth = Data.mWidth;
					DataBase->mHeight = Data.mHeight;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMBrightness:
					DataBase->mBrightnessValue = Data.mBrightnessValue;
					break;
				case BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMContrast:
					DataBase->mContrastValue = Data.mContrastValue;
					break;
			}
			// The enum goes across as its numeric value, so the native side tells actions apart by
			// number. Its answer is what this method returns.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
