using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCPanoramaV2Container
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCPanoramaV2Data* Source)
		{
			DataBase = Source;
			ViewBaseContainer.ToManaged(&Source->Base);
			Data.mIsPanoNode = Source->mIsPanoNode;
			Data.mMakeFirstNodeButtonState = Source->mMakeFirstNodeButtonState;
			Data.mMakeFirstNodeButtonTitle = Source->mMakeFirstNodeButtonTitle.Get();
			Data.mParallelViewsPopup = Source->mParallelViewsPopup.Get();
			Data.mParallelViewsPopupIndex = Source->mParallelViewsPopupIndex;
			Data.mParallelViewsPopupState = Source->mParallelViewsPopupState;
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
					DataBase->mIsPanoNode = Data.mIsPanoNode;
					DataBase->mMakeFirstNodeButtonTitle.Set(Data.mMakeFirstNodeButtonTitle);
					DataBase->mParallelViewsPopupIndex = Data.mParallelViewsPopupIndex;
					break;
				case ViewDataBase.WEViewAction.kChangeParallelViewsPopup:
					DataBase->mParallelViewsPopupIndex = Data.mParallelViewsPopupIndex;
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
			Engine.Instance.UpdatePanoramaV2Data((XCPanoramaV2Data*)Data);
		}
	}
}
