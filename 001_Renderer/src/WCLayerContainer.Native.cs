/*
 * Mirrors a native layer record into the managed Data object and writes edits back to it.
 * ToManaged copies the native fields and keeps the record's address; ValidateChange later writes
 * through that same address, so ToManaged must run first or ValidateChange returns false without
 * reaching native code. Text fields cross with Get and Set, all others by plain assignment.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCLayerContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCLayerData* Source)
		{
			// Stored first so that ValidateChange writes back into this same native record; only
			// the address is kept, and it is only usable while that native record stays where it
			// is.
			DataBase = Source;
			Data.mUndoable = Source->mUndoable;
			Data.mLayerInfoState = Source->mLayerInfoState;
			Data.mIsActiveState = Source->mIsActiveState;
			Data.mVisibleForCurrentView = Source->mVisibleForCurrentView;
			Data.mShowHideButtonState = Source->mShowHideButtonState;
			Data.mDefaultForTypeState = Source->mDefaultForTypeState;
			Data.mShowHideButtonTitle = Source->mShowHideButtonTitle.Get();
			Data.mLayerName = Source->mLayerName.Get();
			Data.mNumberOfInstances = Source->mNumberOfInstances;
			Data.mNumberOfTriangles = Source->mNumberOfTriangles;
			Data.mIsActive = Source->mIsActive;
			Data.mDefaultForType = Source->mDefaultForType;
			Data.mActivateViewPopup = Source->mActivateViewPopup.Get();
			Data.mActivateViewPopupIndex = Source->mActivateViewPopupIndex;
			Data.mShowShadersButton = Source->mShowShadersButton;
			Data.mShowLightsButton = Source->mShowLightsButton;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(LayerData.WELayerAction Action)
		{
			if (DataBase == null) { return false; }
			// Written for every action, before the switch, so even an action with no case below
			// still sends the current undo flag to the native side.
			DataBase->mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Writes the editable values only: the *State fields, mLayerInfoState and the
				// mActivateViewPopup text are read in ToManaged but never written back here.
				case LayerData.WELayerAction.kChangeAll:
					DataBase->mVisibleForCurrentView = Data.mVisibleForCurrentView;
					DataBase->mShowHideButtonTitle.Set(Data.mShowHideButtonTitle);
					DataBase->mLayerName.Set(Data.mLayerName);
					DataBase->mNumberOfInstances = Data.mNumberOfInstances;
					DataBase->mNumberOfTriangles = Data.mNumberOfTriangles;
					DataBase->mIsActive = Data.mIsActive;
					DataBase->mDefaultForType = Data.mDefaultForType;
					DataBase->mActivateViewPopupIndex = Data.mActivateViewPopupIndex;
					DataBase->mShowShadersButton = Data.mShowShadersButton;
					DataBase->mShowLightsButton = Data.mShowLightsButton;
					break;
				case LayerData.WELayerAction.kChangeLayerName:
					DataBase->mLayerName.Set(Data.mLayerName);
					break;
				case LayerData.WELayerAction.kChangeLayerActivateBox:
					DataBase->mIsActive = Data.mIsActive;
					break;
				// Hide and show write the same field, mVisibleForCurrentView; only the action
				// value passed on below differs between them.
				case LayerData.WELayerAction.kChangeLayerHideLayer:
					DataBase->mVisibleForCurrentView = Data.mVisibleForCurrentView;
					break;
				case LayerData.WELayerAction.kChangeLayerShowLayer:
					DataBase->mVisibleForCurrentView = Data.mVisibleForCurrentView;
					break;
				case LayerData.WELayerAction.kChangeLayerDefaultForValue:
					DataBase->mDefaultForType = Data.mDefaultForType;
					break;
				case LayerData.WELayerAction.kChangeActivateView:
					DataBase->mActivateViewPopupIndex = Data.mActivateViewPopupIndex;
					break;
			}
			// The action goes on as its int value, and actions not named in the switch still reach
			// this call after the undo flag is written.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
