using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCPerspectiveContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCPerspectiveData* Source)
		{
			DataBase = Source;
			ViewBaseContainer.ToManaged(&Source->Base);
			Data.mCameraRoll = Source->mCameraRoll;
			Data.mCameraRollState = Source->mCameraRollState;
			Data.mArchitectCamera = Source->mArchitectCamera;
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
					DataBase->mCameraRoll = Data.mCameraRoll;
					DataBase->mArchitectCamera = Data.mArchitectCamera;
					break;
				case ViewDataBase.WEViewAction.kChangeRoll:
					DataBase->mCameraRoll = Data.mCameraRoll;
					break;
				case ViewDataBase.WEViewAction.kChangeArchitectCamera:
					DataBase->mArchitectCamera = Data.mArchitectCamera;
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
			Engine.Instance.UpdatePerspectiveData((XCPerspectiveData*)Data);
		}
	}
}
