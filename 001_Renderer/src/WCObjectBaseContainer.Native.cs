/*
 * Moves the object inspector's values between a native struct and the managed Data copy: names,
 * position, rotation, translation, size, transparency, height slider and button visibility.
 * ToManaged reads every field and remembers the struct in DataBase. On every call, ValidateChange
 * writes back the undo flag and the undefined-value marker, then the fields the action names, and
 * passes the action to the native inspector. Unlike the shader containers, there is no embedded
 * base to forward, and labels, preview image, bounds and state flags are only read, never written
 * back.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCObjectBaseContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCObjectDataBase* Source)
		{
			// Saved so that ValidateChange writes into this same struct. Source must be valid, as
			// every field below is read through it.
			DataBase = Source;
			Data.mUndoable = Source->mUndoable;
			Data.mAnimationBehavior = Source->mAnimationBehavior;
			Data.mActualObject = Source->mActualObject;
			// String-like fields are read with Get(). Where they are written back, they go through
			// Set() rather than plain assignment.
			Data.mPreviewImage = Source->mPreviewImage.Get();
			Data.mObjectNameOne = Source->mObjectNameOne.Get();
			Data.mObjectNameTwo = Source->mObjectNameTwo.Get();
			Data.mInstanceName = Source->mInstanceName.Get();
			Data.mPreviewState = Source->mPreviewState;
			Data.mPositionLocked = Source->mPositionLocked;
			Data.mLockerState = Source->mLockerState;
			Data.mPositionX = Source->mPositionX;
			Data.mPositionY = Source->mPositionY;
			Data.mPositionZ = Source->mPositionZ;
			Data.mRotationState = Source->mRotationState;
			Data.mRotationX = Source->mRotationX;
			Data.mRotationY = Source->mRotationY;
			Data.mRotationZ = Source->mRotationZ;
			Data.mCoordinatesState = Source->mCoordinatesState;
			Data.mRotationXYState = Source->mRotationXYState;
			// mIsAlwaysVertical is written back only through kChangeAll.
			Data.mIsAlwaysVertical = Source->mIsAlwaysVertical;
			// Translation is kept apart from position, with its own X, Y and Z actions.
			Data.mTranslationX = Source->mTranslationX;
			Data.mTranslationY = Source->mTranslationY;
			Data.mTranslationZ = Source->mTranslationZ;
			Data.mRotationXRelative = Source->mRotationXRelative;
			Data.mRotationYRelative = Source->mRotationYRelative;
			Data.mRotationZRelative = Source->mRotationZRelative;
			Data.mObjectURL = Source->mObjectURL.Get();
			Data.mComponentIsEditable = Source->mComponentIsEditable;
			Data.mTransparencySliderValue = Source->mTransparencySliderValue;
			Data.mTransparencySliderMin = Source->mTransparencySliderMin;
			Data.mTransparencySliderMax = Source->mTransparencySliderMax;
			Data.mTransparencyEditValue = Source->mTransparencyEditValue;
			Data.mTransparencyState = Source->mTransparencyState;
			Data.mSliderHeightMin = Source->mSliderHeightMin;
			Data.mSliderHeightMax = Source->mSliderHeightMax;
			Data.mSliderHeightValue = Source->mSliderHeightValue;
			Data.mPositionLabel = Source->mPositionLabel.Get();
			Data.mTransitionLabel = Source->mTransitionLabel.Get();
			Data.mShowPreview = Source->mShowPreview;
			Data.mPreviewImageFromApplicationResources = Source->mPreviewImageFromApplicationResources;
			Data.mWidth = Source->mWidth;
			Data.mDepth = Source->mDepth;
			Data.mHeight = Source->mHeight;
			Data.mSizeLinked = Source->mSizeLinked;
			Data.mSizeState = Source->mSizeState;
			Data.mMultipleObjectSelected = Source->mMultipleObjectSelected;
			// mUseUndefinedValue is read here and written back on every ValidateChange call,
			// whatever the action.
			Data.mUseUndefinedValue = Source->mUseUndefinedValue.Get();
			Data.mShowAnimationButton = Source->mShowAnimationButton;
			Data.mShowShadersButton = Source->mShowShadersButton;
			Data.mShowLightsButton = Source->mShowLightsButton;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action)
		{
			// With no struct stored, nothing is written and the inspector is not called.
			if (DataBase == null) { return false; }
			DataBase->mUndoable = Data.mUndoable;
			// Both lines run before the switch, so even an action with no case below carries the
			// undo flag and the undefined-value marker.
			DataBase->mUseUndefinedValue.Set(Data.mUseUndefinedValue);
			switch (Action)
			{
				// kChangeAll writes every editable field, including the name strings, object URL,
				// and the button and multiple-selection flags.
				case ObjectBaseData.WEMultipleObjectAction.kChangeAll:
					DataBase->mAnimationBehavior = Data.mAnimationBehavior;
					DataBase->mActualObject = Data.mActualObject;
					DataBase->mObjectNameOne.Set(Data.mObjectNameOne);
					DataBase->mObjectNameTwo.Set(Data.mObjectNameTwo);
					DataBase->mInstanceName.Set(Data.mInstanceName);
					DataBase->mPositionLocked = Data.mPositionLocked;
					DataBase->mPositionX = Data.mPositionX;
					DataBase->mPositionY = Data.mPositionY;
					DataBase->mPositionZ = Data.mPositionZ;
					DataBase->mRotationX = Data.mRotationX;
					DataBase->mRotationY = Data.mRotationY;
					DataBase->mRotationZ = Data.mRotationZ;
					DataBase->mIsAlwaysVertical = Data.mIsAlwaysVertical;
					DataBase->mTranslationX = Data.mTranslationX;
					DataBase->mTranslationY = Data.mTranslationY;
					DataBase->mTranslationZ = Data.mTranslationZ;
					DataBase->mRotationXRelative = Data.mRotationXRelative;
					DataBase->mRotationYRelative = Data.mRotationYRelative;
					DataBase->mRotationZRelative = Data.mRotationZRelative;
					DataBase->mObjectURL.Set(Data.mObjectURL);
					DataBase->mComponentIsEditable = Data.mComponentIsEditable;
					DataBase->mTransparencySliderValue = Data.mTransparencySliderValue;
					DataBase->mTransparencyEditValue = Data.mTransparencyEditValue;
					DataBase->mSliderHeightValue = Data.mSliderHeightValue;
					DataBase->mShowPreview = Data.mShowPreview;
					DataBase->mPreviewImageFromApplicationResources = Data.mPreviewImageFromApplicationResources;
					DataBase->mWidth = Data.mWidth;
					DataBase->mDepth = Data.mDepth;
					DataBase->mHeight = Data.mHeight;
					DataBase->mSizeLinked = Data.mSizeLinked;
					DataBase->mMultipleObjectSelected = Data.mMultipleObjectSelected;
					DataBase->mShowAnimationButton = Data.mShowAnimationButton;
					DataBase->mShowShadersButton = Data.mShowShadersButton;
					DataBase->mShowLightsButton = Data.mShowLightsButton;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePositionX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePositionY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePositionZ:
					DataBase->mPositionZ = Data.mPositionZ;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeTranslationX:
					DataBase->mTranslationX = Data.mTranslationX;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeTranslationY:
					DataBase->mTranslationY = Data.mTranslationY;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeTranslationZ:
					DataBase->mTranslationZ = Data.mTranslationZ;
					break;
				// These absolute rotation actions write mRotationX to mRotationZ. The slider
				// rotation actions further down write the separate relative fields.
				case ObjectBaseData.WEMultipleObjectAction.kChangeRotationX:
					DataBase->mRotationX = Data.mRotationX;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeRotationY:
					DataBase->mRotationY = Data.mRotationY;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeRotationZ:
					DataBase->mRotationZ = Data.mRotationZ;
					break;
				// The lock flag is sent alone; mLockerState stays as read.
				case ObjectBaseData.WEMultipleObjectAction.kChangeLockCoordinates:
					DataBase->mPositionLocked = Data.mPositionLocked;
					break;
				// Width, height and depth each go by their own action, and the link flag goes by
				// kChangeSizeLinked. No case here adjusts the other dimensions.
				case ObjectBaseData.WEMultipleObjectAction.kChangeWidthValue:
					DataBase->mWidth = Data.mWidth;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeHeightValue:
					DataBase->mHeight = Data.mHeight;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeDepthValue:
					DataBase->mDepth = Data.mDepth;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeSizeLinked:
					DataBase->mSizeLinked = Data.mSizeLinked;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeAnimationBehavior:
					DataBase->mAnimationBehavior = Data.mAnimationBehavior;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeHeightSliderValue:
					DataBase->mSliderHeightValue = Data.mSliderHeightValue;
					break;
				// The transparency slider and edit value are separate fields with separate
				// actions, so one can change here without the other.
				case ObjectBaseData.WEMultipleObjectAction.kChangeTransparencySlider:
					DataBase->mTransparencySliderValue = Data.mTransparencySliderValue;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeTransparencyValue:
					DataBase->mTransparencyEditValue = Data.mTransparencyEditValue;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationX:
					DataBase->mRotationXRelative = Data.mRotationXRelative;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationY:
					DataBase->mRotationYRelative = Data.mRotationYRelative;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationZ:
					DataBase->mRotationZRelative = Data.mRotationZRelative;
					break;
				// The instance name is the only name with its own action. The other names and the
				// URL change only through kChangeAll.
				case ObjectBaseData.WEMultipleObjectAction.kChangeInstanceName:
					DataBase->mInstanceName.Set(Data.mInstanceName);
					break;
			}
			// The action goes to the native inspector as its integer code, and the bool result is
			// marshalled as one byte.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
