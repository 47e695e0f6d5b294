namespace Renderer
{
	public partial class WCReaffectMaterialContainer
	{
		/// <summary>
		/// Copies every field of the data that the native dialog holds into Data. Source is kept in
		/// DataBase.
		/// </summary>
		public override unsafe void ToManaged(WCShaderListInspector* Source)
		{
			DataBase = Source;
			XCReaffectMaterialData* Values = (XCReaffectMaterialData*)Inspector->Base.Data;
			Data.mMaterialNameState = Values->mMaterialNameState;
			Data.mOKState = Values->mOKState;
			Data.mCancelState = Values->mCancelState;
			Data.mCancelSelectionState = Values->mCancelSelectionState;
			Data.mMaterialPopupState = Values->mMaterialPopupState;
			Data.mDuplicateOrNotState = Values->mDuplicateOrNotState;
			Data.mNewMaterialName = Values->mNewMaterialName.Get();
			Data.mDuplicateMaterial = Values->mDuplicateMaterial;
			Data.mSelectionMode = Values->mSelectionMode;
			Data.mMaterialList = Values->mMaterialList.Get();
			Data.mMaterialListIndex = Values->mMaterialListIndex;
		}
	}
}
