/*
 * Mirrors the native view coordinates dialog record into managed ViewCoordinateData and back.
 * ToManaged keeps the pointer and reads positions, target values, labels, popup lists and states.
 * ValidateChange writes the fields one action names to that pointer and returns the native
 * inspector's answer for the action number. Unlike the view record, no undo flag is copied here.
 * Height appears as the UI Z field mPositionUIZ plus a separate mAltitude.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCViewCoordinateContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCViewCoordinatesDialogData* Source)
		{
			// Must run before any ValidateChange call; until it does, DataBase is null and every
			// change is refused with false.
			DataBase = Source;
			Data.mCoordinatesState = Source->mCoordinatesState;
			Data.mLockCoordinates = Source->mLockCoordinates;
			Data.mLockerState = Source->mLockerState;
			Data.mPositionX = Source->mPositionX;
			Data.mPositionY = Source->mPositionY;
			Data.mPositionUIZ = Source->mPositionUIZ;
			Data.mUseOnPathTargetValues = Source->mUseOnPathTargetValues;
			Data.mShowTargetValues = Source->mShowTargetValues;
			Data.mShowTargetMenu = Source->mShowTargetMenu;
			Data.mShowTargetLabel = Source->mShowTargetLabel;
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
			// mPickingState, like the other state, label and popup-list fields, is only read; no
			// case writes it back.
			Data.mPickingState = Source->mPickingState;
			Data.mAltitude = Source->mAltitude;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ViewCoordinateData.WEViewAction Action)
		{
			if (DataBase == null) { return false; }
			// Only the named field moves. For example, kChangeViewTargetX with Data.mTargetX at 3
			// sends 3 and leaves mTargetY and mTargetZ unchanged. An action with no case copies
			// nothing but still reaches the inspector.
			switch (Action)
			{
				// Copies every editable field, altitude included, but leaves states, labels and
				// popup item lists as the native record holds them.
				case ViewCoordinateData.WEViewAction.kChangeAll:
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					DataBase->mPositionX = Data.mPositionX;
					DataBase->mPositionY = Data.mPositionY;
					DataBase->mPositionUIZ = Data.mPositionUIZ;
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
					DataBase->mAltitude = Data.mAltitude;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewPositionX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewPositionY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				// Here the UI Z action writes mPositionUIZ, which this record has in place of
				// mPositionZ.
				case ViewCoordinateData.WEViewAction.kChangeViewPositionUIZ:
					DataBase->mPositionUIZ = Data.mPositionUIZ;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewTargetX:
					DataBase->mTargetX = Data.mTargetX;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewTargetY:
					DataBase->mTargetY = Data.mTargetY;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewTargetZ:
					DataBase->mTargetZ = Data.mTargetZ;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewTargetAngleH:
					DataBase->mTargetAngleH = Data.mTargetAngleH;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewTargetAngleV:
					DataBase->mTargetAngleV = Data.mTargetAngleV;
					break;
				case ViewCoordinateData.WEViewAction.kChangeViewTargetDistance:
					DataBase->mTargetDistance = Data.mTargetDistance;
					break;
				case ViewCoordinateData.WEViewAction.kChangeLockCoordinates:
					DataBase->mLockCoordinates = Data.mLockCoordinates;
					break;
				case ViewCoordinateData.WEViewAction.kChangeTargetKind:
					DataBase->mTargetTypeIndex = Data.mTargetTypeIndex;
					break;
				case ViewCoordinateData.WEViewAction.kChangeAltitudeEdit:
					DataBase->mAltitude = Data.mAltitude;
					break;
			}
			// Returns what the native inspector reports for the action's integer value.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
