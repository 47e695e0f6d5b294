/*
 * Mirrors a native view record into the managed ViewDataBase and back. ToManaged stores the native
 * pointer and reads the whole record, including states, ranges, labels and popup item lists.
 * ValidateChange later writes back to that same pointer, but only the editable fields the action
 * names. It then hands the action number to the native inspector and returns its answer. ToManaged
 * must run first, because ValidateChange does nothing without the stored pointer. Fields that only
 * ToManaged touches flow one way, from native to managed.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCViewBaseContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCViewDataBase* Source)
		{
			// Stored first so that a later ValidateChange writes to the same native record that
			// was just read; passing a different Source rebinds the container to that record.
			DataBase = Source;
			// The undo flag read here is written back on every ValidateChange, whatever the
			// action.
			Data.mUndoable = Source->mUndoable;
			// Text fields are read through Get on the native string members; ValidateChange writes
			// the same members back through Set.
			Data.mViewNameString = Source->mViewNameString.Get();
			// The focal state, minimum and maximum are only read; no ValidateChange case writes
			// them, so changing them in Data never reaches the native record through this class.
			Data.mFocalState = Source->mFocalState;
			Data.mFocalValue = Source->mFocalValue;
			Data.mFocalMin = Source->mFocalMin;
			Data.mFocalMax = Source->mFocalMax;
			Data.mFocalLabelString = Source->mFocalLabelString.Get();
			// The easy focal popup's item text is only read; only its selected index,
			// mEasyFocalSetupIndex, goes back in ValidateChange.
			Data.mEasyFocalSetup = Source->mEasyFocalSetup.Get();
			Data.mEasyFocalSetupIndex = Source->mEasyFocalSetupIndex;
			// Like the other state fields, mCoordinatesState and mLockerState below are read here
			// and never written back.
			Data.mCoordinatesState = Source->mCoordinatesState;
			Data.mPositionX = Source->mPositionX;
			Data.mPositionY = Source->mPositionY;
			Data.mPositionZ = Source->mPositionZ;
			Data.mLockCoordinates = Source->mLockCoordinates;
			Data.mLockerState = Source->mLockerState;
			Data.mUseOnPathTargetValues = Source->mUseOnPathTargetValues;
			Data.mShowTargetValues = Source->mShowTargetValues;
			Data.mShowTargetMenu = Source->mShowTargetMenu;
			Data.mShowTargetLabel = Source->mShowTargetLabel;
			// The target popup's item lists and the three target labels below are only read;
			// mTargetTypeIndex is the selection that ValidateChange returns to the native data.
			Data.mTargetPopupFirstItems = Source->mTargetPopupFirstItems.Get();
			Data.mTargetPopup = Source->mTargetPopup.Get();
			Data.mTargetTypeIndex = Source->mTargetTypeIndex;
			Data.mTargetX = Source->mTargetX;
			Data.mTargetY = Source->mTargetY;
			Data.mTargetZ = Source->mTargetZ;
			Data.mTargetXLabel = Source->mTargetXLabel.Get();
			Data.mTargetYLabel = Source->mTargetYLabel.Get();
			Data.mTargetZLabel = Source->mTargetZLabel.Get();
			Data.mTargetAngleH = Source->mTargetAngleH;
			Data.mTargetAngleV = Source->mTargetAngleV;
			Data.mTargetDistance = Source->mTargetDistance;
			// Each popup is read as a pair: its item text and its selected index. For the sun,
			// lights, neon shader, layers and background popups, only the index is written back.
			Data.mSunsPopup = Source->mSunsPopup.Get();
			Data.mSunsPopupIndex = Source->mSunsPopupIndex;
			Data.mLightsPopup = Source->mLightsPopup.Get();
			Data.mLightsPopupIndex = Source->mLightsPopupIndex;
			Data.mNeonShaderPopup = Source->mNeonShaderPopup.Get();
			Data.mNeonShaderPopupIndex = Source->mNeonShaderPopupIndex;
			Data.mLayersPopup = Source->mLayersPopup.Get();
			Data.mLayersPopupIndex = Source->mLayersPopupIndex;
			Data.mClippingBoxRotationValue = Source->mClippingBoxRotationValue;
			Data.mActivateClipping = Source->mActivateClipping;
			Data.mShowClipping = Source->mShowClipping;
			// The foreground and background image URLs are read here and written back through Set,
			// either by kChangeAll or by their own image actions.
			Data.mForegroundUrl = Source->mForegroundUrl.Get();
			Data.mForegroundPosition = Source->mForegroundPosition;
			Data.mForegroundWidth = Source->mForegroundWidth;
			Data.mForegroundHeight = Source->mForegroundHeight;
			Data.mBackgroundUrl = Source->mBackgroundUrl.Get();
			// No ValidateChange case writes mForegroundPositionState or mInsertionButtonState, so
			// they only ever flow from native to managed.
			Data.mForegroundPositionState = Source->mForegroundPositionState;
			// Four gradient colours, A to D, each stored as separate red, green and blue
			// components; ValidateChange always moves a colour's three components together.
			Data.mGradientColorARed = Source->mGradientColorARed;
			Data.mGradientColorAGreen = Source->mGradientColorAGreen;
			Data.mGradientColorABlue = Source->mGradientColorABlue;
			Data.mGradientColorBRed = Source->mGradientColorBRed;
			Data.mGradientColorBGreen = Source->mGradientColorBGreen;
			Data.mGradientColorBBlue = Source->mGradientColorBBlue;
			Data.mGradientColorCRed = Source->mGradientColorCRed;
			Data.mGradientColorCGreen = Source->mGradientColorCGreen;
			Data.mGradientColorCBlue = Source->mGradientColorCBlue;
			Data.mGradientColorDRed = Source->mGradientColorDRed;
			Data.mGradientColorDGreen = Source->mGradientColorDGreen;
			Data.mGradientColorDBlue = Source->mGradientColorDBlue;
			Data.mBackgroundPopup = Source->mBackgroundPopup.Get();
			Data.mBackgroundPopupIndex = Source->mBackgroundPopupIndex;
			Data.mBackgroundWidth = Source->mBackgroundWidth;
			Data.mBackgroundHeight = Source->mBackgroundHeight;
			Data.mBackgroundType = Source->mBackgroundType;
			Data.mShowInfiniteGround = Source->mShowInfiniteGround;
			Data.mInsertionButtonState = Source->mInsertionButtonState;
			Data.mShowInsertion = Source->mShowInsertion;
			Data.mShowForeground = Source->mShowForeground;
			// Last field read; a field added to the native view record reaches Data only if it is
			// added here, and reaches the native side only if ValidateChange copies it too.
			Data.mLaserActiveFlag = Source->mLaserActiveFlag;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ViewDataBase.WEViewAction Action)
		{
			// Without a record from ToManaged there is nothing to write to, so the native
			// inspector is not called and false is returned.
			if (DataBase == null) { return false; }
			// Written before the switch, so every action, including kChangeAll and any action with
			// no case, carries the current undo flag to the native side.
			DataBase->mUndoable = Data.mUndoable;
			// Only the named field moves. For example, with Data.mPositionX at 120 and
			// Data.mPositionY at 50 while the native record holds 0 and 0, kChangeViewPositionX
			// leaves the record at 120 and 0. An unlisted action copies nothing beyond the undo
			// flag but is still passed to the inspector.
			switch (Action)
			{
				// Writes back every editable field at once: the name, focal value and label,
				// position, target, popup indexes, clipping, foreground, background, gradients and
				// flags. States, ranges, target labels and popup item lists keep whatever the
				// native side holds.
				case ViewDataBase.WEViewAction.kChangeAll:
					DataBase->mViewNameString.Set(Data.mViewNameString);
					DataBase->mFocalValue = Data.mFocalValue;
					DataBase->mFocalLabelString.Set(Data.mFocalLabelString);
					DataBase->mEasyFocalSetupIndex = Data.mEasyFocalSetupIndex;
					DataBase->mPositionX = Data.mPositionX;
					DataBase->mPositionY = Data.mPositionY;
					DataBase->mPositionZ = Data.mPositionZ;
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					DataBase->mUseOnPathTargetValues = Data.mUseOnPathTargetValues;
					DataBase->mShowTargetValues = Data.mShowTargetValues;
					DataBase->mShowTargetMenu = Data.mShowTargetMenu;
					DataBase->mTargetTypeIndex = Data.mTargetTypeIndex;
					DataBase->mTargetX = Data.mTargetX;
					DataBase->mTargetY = Data.mTargetY;
					DataBase->mTargetZ = Data.mTargetZ;
					DataBase->mTargetAngleH = Data.mTargetAngleH;
					DataBase->mTargetAngleV = Data.mTargetAngleV;
					DataBase->mTargetDistance = Data.mTargetDistance;
					DataBase->mSunsPopupIndex = Data.mSunsPopupIndex;
					DataBase->mLightsPopupIndex = Data.mLightsPopupIndex;
					DataBase->mNeonShaderPopupIndex = Data.mNeonShaderPopupIndex;
					DataBase->mLayersPopupIndex = Data.mLayersPopupIndex;
					DataBase->mClippingBoxRotationValue = Data.mClippingBoxRotationValue;
					DataBase->mActivateClipping = Data.mActivateClipping;
					DataBase->mShowClipping = Data.mShowClipping;
					DataBase->mForegroundUrl.Set(Data.mForegroundUrl);
					DataBase->mForegroundPosition = Data.mForegroundPosition;
					DataBase->mForegroundWidth = Data.mForegroundWidth;
					DataBase->mForegroundHeight = Data.mForegroundHeight;
					DataBase->mBackgroundUrl.Set(Data.mBackgroundUrl);
					DataBase->mGradientColorARed = Data.mGradientColorARed;
					DataBase->mGradientColorAGreen = Data.mGradientColorAGreen;
					DataBase->mGradientColorABlue = Data.mGradientColorABlue;
					DataBase->mGradientColorBRed = Data.mGradientColorBRed;
					DataBase->mGradientColorBGreen = Data.mGradientColorBGreen;
					DataBase->mGradientColorBBlue = Data.mGradientColorBBlue;
					DataBase->mGradientColorCRed = Data.mGradientColorCRed;
					DataBase->mGradientColorCGreen = Data.mGradientColorCGreen;
					DataBase->mGradientColorCBlue = Data.mGradientColorCBlue;
					DataBase->mGradientColorDRed = Data.mGradientColorDRed;
					DataBase->mGradientColorDGreen = Data.mGradientColorDGreen;
					DataBase->mGradientColorDBlue = Data.mGradientColorDBlue;
					DataBase->mBackgroundPopupIndex = Data.mBackgroundPopupIndex;
					DataBase->mBackgroundWidth = Data.mBackgroundWidth;
					DataBase->mBackgroundHeight = Data.mBackgroundHeight;
					DataBase->mBackgroundType = Data.mBackgroundType;
					DataBase->mShowInfiniteGround = Data.mShowInfiniteGround;
					DataBase->mShowInsertion = Data.mShowInsertion;
					DataBase->mShowForeground = Data.mShowForeground;
					DataBase->mLaserActiveFlag = Data.mLaserActiveFlag;
					break;
				// The single-field actions follow; each copies exactly the fields its name points
				// to and nothing else.
				case ViewDataBase.WEViewAction.kChangeViewPositionX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case ViewDataBase.WEViewAction.kChangeViewPositionY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				case ViewDataBase.WEViewAction.kChangeViewPositionZ:
					DataBase->mPositionZ = Data.mPositionZ;
					break;
				// kChangeViewPositionUIZ writes mPositionZ, the same field as
				// kChangeViewPositionZ; on this side the only difference is the action number
				// passed on.
				case ViewDataBase.WEViewAction.kChangeViewPositionUIZ:
					DataBase->mPositionZ = Data.mPositionZ;
					break;
				case ViewDataBase.WEViewAction.kChangeViewTargetX:
					DataBase->mTargetX = Data.mTargetX;
					break;
				case ViewDataBase.WEViewAction.kChangeViewTargetY:
					DataBase->mTargetY = Data.mTargetY;
					break;
				case ViewDataBase.WEViewAction.kChangeViewTargetZ:
					DataBase->mTargetZ = Data.mTargetZ;
					break;
				case ViewDataBase.WEViewAction.kChangeViewTargetAngleH:
					DataBase->mTargetAngleH = Data.mTargetAngleH;
					break;
				case ViewDataBase.WEViewAction.kChangeViewTargetAngleV:
					DataBase->mTargetAngleV = Data.mTargetAngleV;
					break;
				case ViewDataBase.WEViewAction.kChangeViewTargetDistance:
					DataBase->mTargetDistance = Data.mTargetDistance;
					break;
				case ViewDataBase.WEViewAction.kChangeLockCoordinates:
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					break;
				// The slider and the edit-field focal changes both land in mFocalValue; the
				// inspector receives which of the two actions it was.
				case ViewDataBase.WEViewAction.kChangeFocalSlider:
					DataBase->mFocalValue = Data.mFocalValue;
					break;
				case ViewDataBase.WEViewAction.kChangeFocal:
					DataBase->mFocalValue = Data.mFocalValue;
					break;
				// Only the index of the easy focal choice is sent; the popup text stays as
				// ToManaged read it.
				case ViewDataBase.WEViewAction.kChangeEasyFocalPopup:
					DataBase->mEasyFocalSetupIndex = Data.mEasyFocalSetupIndex;
					break;
				// The popup and the contextual menu both set mSunsPopupIndex; the lights actions
				// below pair up in the same way.
				case ViewDataBase.WEViewAction.kChangeActiveSun:
					DataBase->mSunsPopupIndex = Data.mSunsPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kContextualMenuChangeActiveSun:
					DataBase->mSunsPopupIndex = Data.mSunsPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kChangeActiveLights:
					DataBase->mLightsPopupIndex = Data.mLightsPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kContextualMenuChangeActiveLights:
					DataBase->mLightsPopupIndex = Data.mLightsPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kChangeActiveNeonShaders:
					DataBase->mNeonShaderPopupIndex = Data.mNeonShaderPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kChangeShowClippingOnOff:
					DataBase->mShowClipping = Data.mShowClipping;
					break;
				// Clipping activation, clipping visibility and box rotation each have their own
				// action, so changing one does not resend the others.
				case ViewDataBase.WEViewAction.kChangeActivateClippingOnOff:
					DataBase->mActivateClipping = Data.mActivateClipping;
					break;
				case ViewDataBase.WEViewAction.kChangeClippingBoxRotation:
					DataBase->mClippingBoxRotationValue = Data.mClippingBoxRotationValue;
					break;
				// kChangeTargetKind sends the selected index of the target popup, not its items.
				case ViewDataBase.WEViewAction.kChangeTargetKind:
					DataBase->mTargetTypeIndex = Data.mTargetTypeIndex;
					break;
				case ViewDataBase.WEViewAction.kChangeVisibleLayers:
					DataBase->mLayersPopupIndex = Data.mLayersPopupIndex;
					break;
				// The background type, popup index and image URL each have their own action and
				// are sent separately.
				case ViewDataBase.WEViewAction.kChangeViewBackgroundImageType:
					DataBase->mBackgroundType = Data.mBackgroundType;
					break;
				case ViewDataBase.WEViewAction.kChangeViewBackgroundCombo:
					DataBase->mBackgroundPopupIndex = Data.mBackgroundPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kChangeViewBackgroundImage:
					DataBase->mBackgroundUrl.Set(Data.mBackgroundUrl);
					break;
				// A gradient change sends all three components of that colour. Whatever Data holds
				// for the two untouched components is therefore sent as well.
				case ViewDataBase.WEViewAction.kChangeViewGradientA:
					DataBase->mGradientColorARed = Data.mGradientColorARed;
					DataBase->mGradientColorAGreen = Data.mGradientColorAGreen;
					DataBase->mGradientColorABlue = Data.mGradientColorABlue;
					break;
				case ViewDataBase.WEViewAction.kChangeViewGradientB:
					DataBase->mGradientColorBRed = Data.mGradientColorBRed;
					DataBase->mGradientColorBGreen = Data.mGradientColorBGreen;
					DataBase->mGradientColorBBlue = Data.mGradientColorBBlue;
					break;
				case ViewDataBase.WEViewAction.kChangeViewGradientC:
					DataBase->mGradientColorCRed = Data.mGradientColorCRed;
					DataBase->mGradientColorCGreen = Data.mGradientColorCGreen;
					DataBase->mGradientColorCBlue = Data.mGradientColorCBlue;
					break;
				case ViewDataBase.WEViewAction.kChangeViewGradientD:
					DataBase->mGradientColorDRed = Data.mGradientColorDRed;
					DataBase->mGradientColorDGreen = Data.mGradientColorDGreen;
					DataBase->mGradientColorDBlue = Data.mGradientColorDBlue;
					break;
				// Background and foreground width and height are sent one field at a time; width
				// and height only travel together in kChangeAll.
				case ViewDataBase.WEViewAction.kChangeViewBackgroundWidth:
					DataBase->mBackgroundWidth = Data.mBackgroundWidth;
					break;
				case ViewDataBase.WEViewAction.kChangeViewBackgroundHeight:
					DataBase->mBackgroundHeight = Data.mBackgroundHeight;
					break;
				case ViewDataBase.WEViewAction.kChangeViewForegroundImage:
					DataBase->mForegroundUrl.Set(Data.mForegroundUrl);
					break;
				case ViewDataBase.WEViewAction.kChangeViewForegroundImagePosition:
					DataBase->mForegroundPosition = Data.mForegroundPosition;
					break;
				case ViewDataBase.WEViewAction.kChangeViewForegroundWidth:
					DataBase->mForegroundWidth = Data.mForegroundWidth;
					break;
				case ViewDataBase.WEViewAction.kChangeViewForegroundHeight:
					DataBase->mForegroundHeight = Data.mForegroundHeight;
					break;
				case ViewDataBase.WEViewAction.kChangeShowInfiniteGround:
					DataBase->mShowInfiniteGround = Data.mShowInfiniteGround;
					break;
				// The view name goes back through Set, like the other text fields.
				case ViewDataBase.WEViewAction.kChangeViewName:
					DataBase->mViewNameString.Set(Data.mViewNameString);
					break;
				// The laser flag has its own action; it is also part of kChangeAll.
				case ViewDataBase.WEViewAction.kChangeLaserActiveFlag:
					DataBase->mLaserActiveFlag = Data.mLaserActiveFlag;
					break;
			}
			// The action goes to the native inspector as its integer value, and the inspector's
			// answer becomes this method's result, marshalled as a one-byte bool.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
