/*
 * Syncs the light coordinates dialog between a native record and the managed Data object.
 * ToManaged copies every field and keeps the record's address; ValidateChange writes
 * mUseUndefinedValue for each action and then only the single coordinate or setting the action
 * names, before passing the action as an int to the native inspector. There is no whole-record
 * case, so an action without a case sends only mUseUndefinedValue.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCLightCoordinatesContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCLightCoordinatesDialogData* Source)
		{
			// Kept so ValidateChange writes back into this same record; until ToManaged has run,
			// ValidateChange returns false.
			DataBase = Source;
			Data.mAltitudeState = Source->mAltitudeState;
			Data.mLockCoordinates = Source->mLockCoordinates;
			Data.mLockerState = Source->mLockerState;
			Data.mPositionLabel = Source->mPositionLabel.Get();
			Data.mTransitionLabel = Source->mTransitionLabel.Get();
			Data.mPositionState = Source->mPositionState;
			Data.mPositionX = Source->mPositionX;
			Data.mPositionY = Source->mPositionY;
			Data.mPositionZ = Source->mPositionZ;
			Data.mTargetKindState = Source->mTargetKindState;
			Data.mTargetCoordState = Source->mTargetCoordState;
			Data.mTargetX = Source->mTargetX;
			Data.mTargetY = Source->mTargetY;
			Data.mTargetZ = Source->mTargetZ;
			// The Z shown in the UI, mUIPositionZ, is a field apart from mPositionZ: edits write
			// the UI one, while mPositionZ is only read.
			Data.mUIPositionZ = Source->mUIPositionZ;
			Data.mDrawLinkedLine = Source->mDrawLinkedLine;
			Data.mMultipleLightsSelected = Source->mMultipleLightsSelected;
			// Translation has its own X, Y and Z fields here, written by the translation actions
			// and separate from the position fields.
			Data.mTranslationX = Source->mTranslationX;
			Data.mTranslationY = Source->mTranslationY;
			Data.mTranslationZ = Source->mTranslationZ;
			Data.mTranslationState = Source->mTranslationState;
			Data.mTargetType = Source->mTargetType;
			Data.mTargetPopup = Source->mTargetPopup.Get();
			Data.mTargetPopupFirstItems = Source->mTargetPopupFirstItems.Get();
			Data.mTargetTypeIndex = Source->mTargetTypeIndex;
			Data.mTargetObjectListChangeCounter = Source->mTargetObjectListChangeCounter;
			Data.mUseUndefinedValue = Source->mUseUndefinedValue.Get();
			Data.mPickingState = Source->mPickingState;
			Data.mAltitude = Source->mAltitude;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(LightCoordinatesData.WELightCoordAction Action)
		{
			if (DataBase == null) { return false; }
			// Written before the switch so every action carries it, including those with no case;
			// unlike the light container, no undo flag is written here.
			DataBase->mUseUndefinedValue.Set(Data.mUseUndefinedValue);
			switch (Action)
			{
				case LightCoordinatesData.WELightCoordAction.kChangePositionX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangePositionY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangePositionUIZ:
					DataBase->mUIPositionZ = Data.mUIPositionZ;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeTranslationX:
					DataBase->mTranslationX = Data.mTranslationX;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeTranslationY:
					DataBase->mTranslationY = Data.mTranslationY;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeTranslationZ:
					DataBase->mTranslationZ = Data.mTranslationZ;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeTargetX:
					DataBase->mTargetX = Data.mTargetX;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeTargetY:
					DataBase->mTargetY = Data.mTargetY;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeTargetZ:
					DataBase->mTargetZ = Data.mTargetZ;
					break;
				case LightCoordinatesData.WELightCoordAction.kChangeLockCoordinates:
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					break;
				// Target kind writes the type index and the target type together.
				case LightCoordinatesData.WELightCoordAction.kChangeTargetKind:
					DataBase->mTargetTypeIndex = Data.mTargetTypeIndex;
					DataBase->mTargetType = Data.mTargetType;
					break;
				// Altitude is written only by this edit action; mAltitudeState is read in
				// ToManaged but never written back.
				case LightCoordinatesData.WELightCoordAction.kChangeAltitudeEdit:
					DataBase->mAltitude = Data.mAltitude;
					break;
			}
			// The action reaches the native inspector as its int value, whether or not the switch
			// above matched it.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
