namespace Renderer
{
	public partial class WCCreateObjectContainer
	{
		/// <summary>
		/// How a click in the preview picks the faces of the new object (a triangle, a plane, an
		/// object...): the dialog takes it and sends its data back.
		/// </summary>
		public unsafe void SetSelectionMode(CreateObjectData.WESelectionMode Mode)
		{
			XCDialog* Dialog = (XCDialog*)this.Inspector;
			KeepSettings((XCCreateObjectData*)Dialog->Data);
			((XCCreateObjectData*)Dialog->Data)->mCurrentMode = Mode;
			Dialog->Notify();
		}

		/// <summary>
		/// Drops the faces picked so far: nothing is left to make an object of until a mode picks
		/// again.
		/// </summary>
		public unsafe void CancelSelectionMode()
		{
			XCDialog* Dialog = (XCDialog*)this.Inspector;
			KeepSettings((XCCreateObjectData*)Dialog->Data);
			((XCCreateObjectData*)Dialog->Data)->mCurrentMode = CreateObjectData.WESelectionMode.eNone;
			((XCCreateObjectData*)Dialog->Data)->mOkState = false;
			Dialog->Notify();
		}

		/// <summary>
		/// The settings that the view model writes into Data alone (layer, kind, light, placement,
		/// name, file), put into the dialog's data, so that the data that it sends back keeps them.
		/// </summary>
		private unsafe void KeepSettings(XCCreateObjectData* Values)
		{
			Values->mLayerListIndex = Data.mLayerListIndex;
			Values->mLightListIndex = Data.mLightListIndex;
			Values->mObjectTypeListIndex = Data.mObjectTypeListIndex;
			Values->mObjectPlacement = Data.mObjectPlacement;
			Values->mCurrentName.Set(Data.mCurrentName);
			Values->mFilePath.Set(Data.mFilePath);
			Values->mIsInternalObject = Data.mIsInternalObject;
		}
	}
}
