using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCVRObjectContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCVRObjectData* Source)
		{
			DataBase = Source;
			ViewBaseContainer.ToManaged(&Source->Base);
			Data.mNavigation = Source->mNavigation;
			Data.mNavigationState = Source->mNavigationState;
			Data.mHpanStep = Source->mHpanStep;
			Data.mHpanStepState = Source->mHpanStepState;
			Data.mVpanStep = Source->mVpanStep;
			Data.mVpanStepState = Source->mVpanStepState;
			Data.mHorizontalShift = Source->mHorizontalShift;
			Data.mHorizontalAngle = Source->mHorizontalAngle;
			Data.mRadius = Source->mRadius;
			Data.mImagesString = Source->mImagesString.Get();
			Data.mNBTotalImagesString = Source->mNBTotalImagesString.Get();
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
					DataBase->mNavigation = Data.mNavigation;
					DataBase->mHpanStep = Data.mHpanStep;
					DataBase->mVpanStep = Data.mVpanStep;
					DataBase->mHorizontalShift = Data.mHorizontalShift;
					DataBase->mHorizontalAngle = Data.mHorizontalAngle;
					DataBase->mRadius = Data.mRadius;
					DataBase->mImagesString.Set(Data.mImagesString);
					DataBase->mNBTotalImagesString.Set(Data.mNBTotalImagesString);
					break;
				case ViewDataBase.WEViewAction.kChangeVRObjectRadius:
					DataBase->mRadius = Data.mRadius;
					break;
				case ViewDataBase.WEViewAction.kChangeVRObjectVpanStep:
					DataBase->mVpanStep = Data.mVpanStep;
					break;
				case ViewDataBase.WEViewAction.kChangeVRObjectHpanStep:
					DataBase->mHpanStep = Data.mHpanStep;
					break;
				case ViewDataBase.WEViewAction.kChangeVRObjectNavigation:
					DataBase->mNavigation = Data.mNavigation;
					break;
				case ViewDataBase.WEViewAction.kChangeVRObjectHorizontalShift:
					DataBase->mHorizontalShift = Data.mHorizontalShift;
					break;
				case ViewDataBase.WEViewAction.kChangeVRObjectHorizontalAngle:
					DataBase->mHorizontalAngle = Data.mHorizontalAngle;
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
			Engine.Instance.UpdateVRObjectData((XCVRObjectData*)Data);
		}
	}
}
