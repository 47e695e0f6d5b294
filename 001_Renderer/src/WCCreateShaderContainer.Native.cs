/*
 * Bridges the create-shader dialog's native data and the managed Data copy its view binds to.
 * ToManaged keeps the native pointer and copies everything: shader texts and path, preview images
 * and URLs, and mirror, flip and mapping boxes. It also copies each channel's slider range, slider
 * value and edit boxes. ValidateChange writes back only the fields one action names and passes the
 * action's number to the native inspector. SetParam in the same class fills Data from a control
 * and then calls ValidateChange. SetShaderUrl writes mShaderURL, which ValidateChange never
 * writes.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCCreateShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCCreateShaderDialogData* Source)
		{
			// This is stored first. ValidateChange and SetShaderUrl both stop early while it is
			// null.
			DataBase = Source;
			// mSaveState, mPreviewHasChanged and mViewChangedWhat are only read here; no branch of
			// ValidateChange writes them back.
			Data.mSaveState = Source->mSaveState;
			Data.mShaderURL = Source->mShaderURL.Get();
			Data.mShaderPath = Source->mShaderPath.Get();
			Data.mShaderTextOne = Source->mShaderTextOne.Get();
			Data.mShaderTextTwo = Source->mShaderTextTwo.Get();
			// The main preview has both a URL and an image. ValidateChange writes only the URL
			// back, while mMainPreview itself is only read.
			Data.mMainPreviewURL = Source->mMainPreviewURL.Get();
			Data.mMainPreview = Source->mMainPreview.Get();
			Data.mPreviewHasChanged = Source->mPreviewHasChanged;
			Data.mDiffusePreview = Source->mDiffusePreview.Get();
			Data.mMainDiffuse = Source->mMainDiffuse.Get();
			Data.mBumpPreview = Source->mBumpPreview.Get();
			Data.mNormalPreview = Source->mNormalPreview.Get();
			Data.mReflectionPreview = Source->mReflectionPreview.Get();
			Data.mShininessPreview = Source->mShininessPreview.Get();
			Data.mAlphaPreview = Source->mAlphaPreview.Get();
			Data.mReliefPreview = Source->mReliefPreview.Get();
			Data.mMirrorVBox = Source->mMirrorVBox;
			Data.mMirrorHBox = Source->mMirrorHBox;
			Data.mFlipVBox = Source->mFlipVBox;
			Data.mFlipHBox = Source->mFlipHBox;
			Data.mUVMappingBox = Source->mUVMappingBox;
			Data.mUVMappingBoxState = Source->mUVMappingBoxState;
			Data.mBumpNormalRadioBox = Source->mBumpNormalRadioBox;
			// Each channel comes as slider minimum, maximum and value, then minimum, maximum and
			// value edit boxes. The slider limits are only read, while the slider value and each
			// edit can be written back one by one.
			Data.mBumpSliderMin = Source->mBumpSliderMin;
			Data.mBumpSliderMax = Source->mBumpSliderMax;
			Data.mBumpSliderValue = Source->mBumpSliderValue;
			Data.mBumpMinEdit = Source->mBumpMinEdit;
			Data.mBumpMaxEdit = Source->mBumpMaxEdit;
			Data.mBumpValueEdit = Source->mBumpValueEdit;
			Data.mNormalSliderMin = Source->mNormalSliderMin;
			Data.mNormalSliderMax = Source->mNormalSliderMax;
			Data.mNormalSliderValue = Source->mNormalSliderValue;
			Data.mNormalMinEdit = Source->mNormalMinEdit;
			Data.mNormalMaxEdit = Source->mNormalMaxEdit;
			Data.mNormalValueEdit = Source->mNormalValueEdit;
			Data.mReflectionSliderMin = Source->mReflectionSliderMin;
			Data.mReflectionSliderMax = Source->mReflectionSliderMax;
			Data.mReflectionSliderValue = Source->mReflectionSliderValue;
			Data.mReflectionMinEdit = Source->mReflectionMinEdit;
			Data.mReflectionMaxEdit = Source->mReflectionMaxEdit;
			Data.mReflectionValueEdit = Source->mReflectionValueEdit;
			// The specular group has no case in ValidateChange, so its fields only flow from
			// native to managed.
			Data.mSpecularSliderMin = Source->mSpecularSliderMin;
			Data.mSpecularSliderMax = Source->mSpecularSliderMax;
			Data.mSpecularSliderValue = Source->mSpecularSliderValue;
			Data.mSpecularMinEdit = Source->mSpecularMinEdit;
			Data.mSpecularMaxEdit = Source->mSpecularMaxEdit;
			Data.mSpecularValueEdit = Source->mSpecularValueEdit;
			Data.mShininessSliderMin = Source->mShininessSliderMin;
			Data.mShininessSliderMax = Source->mShininessSliderMax;
			Data.mShininessSliderValue = Source->mShininessSliderValue;
			Data.mShininessMinEdit = Source->mShininessMinEdit;
			Data.mShininessMaxEdit = Source->mShininessMaxEdit;
			Data.mShininessValueEdit = Source->mShininessValueEdit;
			// The main and diffuse width edits can be written back. The reflection limit edit, the
			// relief state and the UV mapping box state have no case and are only read.
			Data.mMainWidthEdit = Source->mMainWidthEdit;
			Data.mDiffuseWidthEdit = Source->mDiffuseWidthEdit;
			Data.mReflectionLimitEdit = Source->mReflectionLimitEdit;
			Data.mAddFresnelEffect = Source->mAddFresnelEffect;
			Data.mReliefSliderMin = Source->mReliefSliderMin;
			Data.mReliefSliderMax = Source->mReliefSliderMax;
			Data.mReliefSliderValue = Source->mReliefSliderValue;
			Data.mReliefMinEdit = Source->mReliefMinEdit;
			Data.mReliefMaxEdit = Source->mReliefMaxEdit;
			Data.mReliefValueEdit = Source->mReliefValueEdit;
			Data.mReliefState = Source->mReliefState;
			Data.mViewChangedWhat = Source->mViewChangedWhat;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(CreateShaderData.WECreateShaderAction Action)
		{
			// Nothing is written and the inspector is not asked until ToManaged has supplied the
			// native struct.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// The title action writes both text fields. SetParam sets only mShaderTextOne for
				// this action, so mShaderTextTwo goes back as ToManaged last read it, unless
				// something else changed Data in between.
				case CreateShaderData.WECreateShaderAction.kChangeCSTitle:
					DataBase->mShaderTextOne.Set(Data.mShaderTextOne);
					DataBase->mShaderTextTwo.Set(Data.mShaderTextTwo);
					break;
				// Slider actions write just the slider value, not the matching value edit; this
				// side keeps the two fields apart.
				case CreateShaderData.WECreateShaderAction.kChangeCSBumpSlider:
					DataBase->mBumpSliderValue = Data.mBumpSliderValue;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSNormalSlider:
					DataBase->mNormalSliderValue = Data.mNormalSliderValue;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReflectionSlider:
					DataBase->mReflectionSliderValue = Data.mReflectionSliderValue;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSShininessSlider:
					DataBase->mShininessSliderValue = Data.mShininessSliderValue;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSMirrorVBox:
					DataBase->mMirrorVBox = Data.mMirrorVBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSMirrorHBox:
					DataBase->mMirrorHBox = Data.mMirrorHBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSFlipHBox:
					DataBase->mFlipHBox = Data.mFlipHBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSFlipVBox:
					DataBase->mFlipVBox = Data.mFlipVBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSUVMappingBox:
					DataBase->mUVMappingBox = Data.mUVMappingBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSMainWidthEdit:
					DataBase->mMainWidthEdit = Data.mMainWidthEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSDiffuseWidthEdit:
					DataBase->mDiffuseWidthEdit = Data.mDiffuseWidthEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSBumpMinEdit:
					DataBase->mBumpMinEdit = Data.mBumpMinEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSBumpMaxEdit:
					DataBase->mBumpMaxEdit = Data.mBumpMaxEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSBumpValueEdit:
					DataBase->mBumpValueEdit = Data.mBumpValueEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSNormalMinEdit:
					DataBase->mNormalMinEdit = Data.mNormalMinEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSNormalMaxEdit:
					DataBase->mNormalMaxEdit = Data.mNormalMaxEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSNormalValueEdit:
					DataBase->mNormalValueEdit = Data.mNormalValueEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReflectionMinEdit:
					DataBase->mReflectionMinEdit = Data.mReflectionMinEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReflectionMaxEdit:
					DataBase->mReflectionMaxEdit = Data.mReflectionMaxEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReflectionValueEdit:
					DataBase->mReflectionValueEdit = Data.mReflectionValueEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSShininessMinEdit:
					DataBase->mShininessMinEdit = Data.mShininessMinEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSShininessMaxEdit:
					DataBase->mShininessMaxEdit = Data.mShininessMaxEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSShininessValueEdit:
					DataBase->mShininessValueEdit = Data.mShininessValueEdit;
					break;
				// For the main preview it is the URL that goes back, not the image in
				// mMainPreview. The other previews write their image field itself.
				case CreateShaderData.WECreateShaderAction.kChangeCSMainPreview:
					DataBase->mMainPreviewURL.Set(Data.mMainPreviewURL);
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSDiffusePreview:
					DataBase->mDiffusePreview.Set(Data.mDiffusePreview);
					break;
				// Bump and normal previews also write the bump-or-normal radio choice, so picking
				// either map also carries which of the two is active.
				case CreateShaderData.WECreateShaderAction.kChangeCSBumpPreview:
					DataBase->mBumpPreview.Set(Data.mBumpPreview);
					DataBase->mBumpNormalRadioBox = Data.mBumpNormalRadioBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSNormalPreview:
					DataBase->mNormalPreview.Set(Data.mNormalPreview);
					DataBase->mBumpNormalRadioBox = Data.mBumpNormalRadioBox;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReflectionPreview:
					DataBase->mReflectionPreview.Set(Data.mReflectionPreview);
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSShininessPreview:
					DataBase->mShininessPreview.Set(Data.mShininessPreview);
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReliefPreview:
					DataBase->mReliefPreview.Set(Data.mReliefPreview);
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSAlphaPreview:
					DataBase->mAlphaPreview.Set(Data.mAlphaPreview);
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSAddFresnelEffect:
					DataBase->mAddFresnelEffect = Data.mAddFresnelEffect;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReliefMinEdit:
					DataBase->mReliefMinEdit = Data.mReliefMinEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReliefMaxEdit:
					DataBase->mReliefMaxEdit = Data.mReliefMaxEdit;
					break;
				case CreateShaderData.WECreateShaderAction.kChangeCSReliefValueEdit:
					DataBase->mReliefValueEdit = Data.mReliefValueEdit;
					break;
				// This is the last case; any action with no case falls through to the inspector
				// call with nothing copied.
				case CreateShaderData.WECreateShaderAction.kChangeCSReliefSlider:
					DataBase->mReliefSliderValue = Data.mReliefSliderValue;
					break;
			}
			// The inspector gets the action as its number, and its answer is the method's result.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
