namespace Renderer
{
	public partial class WCCreateObjectContainer
	{
		/// <summary>
		/// Copies every field of the data that the native dialog holds into Data. Source is kept in
		/// DataBase.
		/// </summary>
		public override unsafe void ToManaged(WCObjectsInspector* Source)
		{
			DataBase = Source;
			XCCreateObjectData* Values = (XCCreateObjectData*)Inspector->Base.Data;
			Data.mCurrentMode = Values->mCurrentMode;
			Data.mLayerList = Values->mLayerList.Get();
			Data.mLayerListIndex = Values->mLayerListIndex;
			Data.mLightList = Values->mLightList.Get();
			Data.mLightListIndex = Values->mLightListIndex;
			Data.mObjectTypeListIndex = Values->mObjectTypeListIndex;
			Data.mObjectTypeList = Values->mObjectTypeList.Get();
			Data.mObjectPlacement = Values->mObjectPlacement;
			Data.mCurrentName = Values->mCurrentName.Get();
			Data.mFilePath = Values->mFilePath.Get();
			Data.mOkState = Values->mOkState;
			Data.mCancelState = Values->mCancelState;
			Data.mIsInternalObject = Values->mIsInternalObject;
		}
	}
}
