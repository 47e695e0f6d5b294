namespace Renderer
{
	public partial class WCShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCBaseShaderData* Source)
		{
			DataBase = Source;
			Data.mUndoable = Source->mUndoable;
			Data.mActualShader = Source->mActualShader;
			Data.mShaderRealName = Source->mShaderRealName.Get();
			Data.mMaterialName = Source->mMaterialName.Get();
			Data.mTextureName = Source->mTextureName.Get();
			Data.mPreviewImage = Source->mPreviewImage.Get();
			Data.mPreviewState = Source->mPreviewState;
			Data.mPreviousUserTextureState = Source->mPreviousUserTextureState;
			Data.mNextUserTextureState = Source->mNextUserTextureState;
			Data.mManufacturerLogo = Source->mManufacturerLogo.Get();
			Data.mManufacturerURL = Source->mManufacturerURL.Get();
			Data.mManufacturerLogoHeader = Source->mManufacturerLogoHeader;
		}
	}
}
