using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCBillboardObjectContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCBillboardObjectData* Source)
		{
			DataBase = Source;
			ObjectContainer.ToManaged(&Source->Base);
			Data.mCameraBoxState = Source->mCameraBoxState;
			Data.mCameraBox = Source->mCameraBox;
			Data.mColorPopup = Source->mColorPopup.Get();
			Data.mColorPopupIndex = Source->mColorPopupIndex;
			Data.mColorPopupState = Source->mColorPopupState;
			Data.mShowColorPopup = Source->mShowColorPopup;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them through the shared ObjectContainer. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case ObjectBaseData.WEMultipleObjectAction.kChangeAll:
					DataBase->mCameraBox = Data.mCameraBox;
					DataBase->mColorPopupIndex = Data.mColorPopupIndex;
					DataBase->mShowColorPopup = Data.mShowColorPopup;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeCameraBox:
					DataBase->mCameraBox = Data.mCameraBox;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangeBBColor:
					DataBase->mColorPopupIndex = Data.mColorPopupIndex;
					break;
			}
			return ObjectContainer.ValidateChange(Action);
		}

		/// <summary>
		/// Handler of the shared object container's UIUpdateInspector: the data it passes is this object's
		/// own (its first part), which the engine refreshes into this container and announces.
		/// </summary>
		private unsafe void Update(XCObjectDataBase* Data)
		{
			Engine.Instance.UpdateBillboardObjectData((XCBillboardObjectData*)Data);
		}
	}
}
