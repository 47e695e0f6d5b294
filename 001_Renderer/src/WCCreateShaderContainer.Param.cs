/*
 * Turns a value from a create-shader dialog control into a change of the managed Data and of the
 * native data behind it. SetParam picks the Data field from the action, converts the boxed value
 * to that field's type, then calls ValidateChange. ValidateChange copies the same field to the
 * native struct and asks the native inspector. SetShaderUrl sets the target file in both copies
 * directly, with no inspector call.
 */
namespace Renderer
{
	using Action = CreateShaderData.WECreateShaderAction;

	public partial class WCCreateShaderContainer
	{
		/// <summary>
		/// The control of the dialog that Action names took Value (a text, a flag or a number):
		/// it goes into the field of Data that the control shows, and the change is validated.
		/// </summary>
		public bool SetParam(Action Action, object Value)
		{
			// A value of the wrong type throws. A bool sent for a string case fails the (string)
			// cast with InvalidCastException, and a null sent for a bool case throws
			// NullReferenceException on unboxing. A null for a string case is simply stored.
			switch (Action)
			{
				// Only the first title text is set; ValidateChange sends the second back as Data
				// already holds it.
				case Action.kChangeCSTitle: Data.mShaderTextOne = (string)Value; break;
				case Action.kChangeCSMainPreview: Data.mMainPreviewURL = (string)Value; break;
				case Action.kChangeCSDiffusePreview: Data.mDiffusePreview = (string)Value; break;
				case Action.kChangeCSBumpPreview: Data.mBumpPreview = (string)Value; break;
				case Action.kChangeCSNormalPreview: Data.mNormalPreview = (string)Value; break;
				case Action.kChangeCSReflectionPreview: Data.mReflectionPreview = (string)Value; break;
				case Action.kChangeCSShininessPreview: Data.mShininessPreview = (string)Value; break;
				case Action.kChangeCSAlphaPreview: Data.mAlphaPreview = (string)Value; break;
				case Action.kChangeCSReliefPreview: Data.mReliefPreview = (string)Value; break;
				case Action.kChangeCSMirrorVBox: Data.mMirrorVBox = (bool)Value; break;
				case Action.kChangeCSMirrorHBox: Data.mMirrorHBox = (bool)Value; break;
				case Action.kChangeCSFlipHBox: Data.mFlipHBox = (bool)Value; break;
				case Action.kChangeCSFlipVBox: Data.mFlipVBox = (bool)Value; break;
				case Action.kChangeCSUVMappingBox: Data.mUVMappingBox = (bool)Value; break;
				case Action.kChangeCSAddFresnelEffect: Data.mAddFresnelEffect = (bool)Value; break;
				case Action.kChangeCSMainWidthEdit: Data.mMainWidthEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSDiffuseWidthEdit: Data.mDiffuseWidthEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSBumpSlider: Data.mBumpSliderValue = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSBumpMinEdit: Data.mBumpMinEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSBumpMaxEdit: Data.mBumpMaxEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSBumpValueEdit: Data.mBumpValueEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSNormalSlider: Data.mNormalSliderValue = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSNormalMinEdit: Data.mNormalMinEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSNormalMaxEdit: Data.mNormalMaxEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSNormalValueEdit: Data.mNormalValueEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReflectionSlider: Data.mReflectionSliderValue = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReflectionMinEdit: Data.mReflectionMinEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReflectionMaxEdit: Data.mReflectionMaxEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReflectionValueEdit: Data.mReflectionValueEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSShininessSlider: Data.mShininessSliderValue = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSShininessMinEdit: Data.mShininessMinEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSShininessMaxEdit: Data.mShininessMaxEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSShininessValueEdit: Data.mShininessValueEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReliefSlider: Data.mReliefSliderValue = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReliefMinEdit: Data.mReliefMinEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReliefMaxEdit: Data.mReliefMaxEdit = System.Convert.ToDouble(Value); break;
				case Action.kChangeCSReliefValueEdit: Data.mReliefValueEdit = System.Convert.ToDouble(Value); break;
			}
			// An action with no case leaves Data as it was but still goes to ValidateChange. If
			// DataBase is null the result is false, even though Data was already changed above.
			return ValidateChange(Action);
		}

		/// <summary>
		/// The file the new shader goes to: the dialog keeps it (mShaderURL).
		/// </summary>
		public unsafe void SetShaderUrl(string FilePath)
		{
			// Without the native struct nothing changes, not even Data, so the two copies stay
			// equal.
			if (DataBase == null) { return; }
			// The native copy is written first, then the managed one; nothing tells the inspector.
			DataBase->mShaderURL.Set(FilePath);
			Data.mShaderURL = FilePath;
		}
	}
}
