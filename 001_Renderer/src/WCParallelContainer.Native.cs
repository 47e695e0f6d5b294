using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCParallelContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCParallelViewData* Source)
		{
			DataBase = Source;
			ViewBaseContainer.ToManaged(&Source->Base);
			Data.mProjectedViewType = Source->mProjectedViewType;
			Data.mProjectedViewTypeState = Source->mProjectedViewTypeState;
			Data.mModelWidth = Source->mModelWidth;
			Data.mModelWidthState = Source->mModelWidthState;
			Data.mZAxisRotationEdit = Source->mZAxisRotationEdit;
			Data.mOldZAxisRotationEdit = Source->mOldZAxisRotationEdit;
			Data.mZAxisRotationSlider = Source->mZAxisRotationSlider;
			Data.mOldZAxisRotationSlider = Source->mOldZAxisRotationSlider;
			Data.mZAxisRotationState = Source->mZAxisRotationState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them through the shared ViewBaseContainer. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ViewDataBase.WEViewAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case ViewDataBase.WEViewAction.kChangeAll:
					DataBase->mProjectedViewType = Data.mProjectedViewType;
					DataBase->mModelWidth = Data.mModelWidth;
					DataBase->mZAxisRotationEdit = Data.mZAxisRotationEdit;
					DataBase->mOldZAxisRotationEdit = Data.mOldZAxisRotationEdit;
					DataBase->mZAxisRotationSlider = Data.mZAxisRotationSlider;
					DataBase->mOldZAxisRotationSlider = Data.mOldZAxisRotationSlider;
					break;
				case ViewDataBase.WEViewAction.kChangeProjectionType:
					DataBase->mProjectedViewType = Data.mProjectedViewType;
					break;
				case ViewDataBase.WEViewAction.kChangeModelWidth:
					DataBase->mModelWidth = Data.mModelWidth;
					break;
				case ViewDataBase.WEViewAction.kChangeZAxisEdit:
					DataBase->mZAxisRotationEdit = Data.mZAxisRotationEdit;
					DataBase->mZAxisRotationSlider = Data.mZAxisRotationSlider;
					break;
			}
			return ViewBaseContainer.ValidateChange(Action);
		}

		/// <summary>
		/// Handler of the shared view container's UIUpdateInspector: the data it passes is this view's
		/// own (its first part), which the engine refreshes into this container and announces.
		/// </summary>
		private unsafe void Update(XCViewDataBase* Data)
		{
			Engine.Instance.UpdateParallelData((XCParallelViewData*)Data);
		}
	}
}
