/*
 * Keeps a managed copy of the grass shader settings in step with the native struct they came from.
 * ToManaged stores the native pointer in DataBase and copies every field into Data, including the
 * read-only min, max and state fields, and hands the embedded Base part to ShaderContainer.
 * ValidateChange later writes chosen value fields from Data back through that same pointer and
 * then passes the action code to the native inspector. ToManaged must run first, because
 * ValidateChange does nothing and returns false while DataBase is null.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCGrassShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCGrassShaderData* Source)
		{
			// Later writes in ValidateChange go through this pointer, so they land in the very
			// struct read here, not in a copy.
			DataBase = Source;
			// The shared shader fields live in the embedded Base struct; its address is given to
			// ShaderContainer so that container fills them, and this method copies only the grass
			// fields.
			ShaderContainer.ToManaged(&Source->Base);
			// Min, Max and State fields are only ever read into Data. ValidateChange writes back
			// value and colour fields only, so edits to limits or states in Data never reach the
			// native side.
			Data.mColorTintMin = Source->mColorTintMin;
			Data.mColorTintMax = Source->mColorTintMax;
			Data.mColorTintValue = Source->mColorTintValue;
			Data.mColorTintState = Source->mColorTintState;
			Data.mColorTintColorRed = Source->mColorTintColorRed;
			Data.mColorTintColorGreen = Source->mColorTintColorGreen;
			Data.mColorTintColorBlue = Source->mColorTintColorBlue;
			// Each of the six gradient colours is held as three separate red, green and blue
			// fields, and each component is copied on its own.
			Data.mGradientColor1Red = Source->mGradientColor1Red;
			Data.mGradientColor1Green = Source->mGradientColor1Green;
			Data.mGradientColor1Blue = Source->mGradientColor1Blue;
			Data.mGradientColor2Red = Source->mGradientColor2Red;
			Data.mGradientColor2Green = Source->mGradientColor2Green;
			Data.mGradientColor2Blue = Source->mGradientColor2Blue;
			Data.mGradientColor3Red = Source->mGradientColor3Red;
			Data.mGradientColor3Green = Source->mGradientColor3Green;
			Data.mGradientColor3Blue = Source->mGradientColor3Blue;
			Data.mGradientColor4Red = Source->mGradientColor4Red;
			Data.mGradientColor4Green = Source->mGradientColor4Green;
			Data.mGradientColor4Blue = Source->mGradientColor4Blue;
			Data.mGradientColor5Red = Source->mGradientColor5Red;
			Data.mGradientColor5Green = Source->mGradientColor5Green;
			Data.mGradientColor5Blue = Source->mGradientColor5Blue;
			Data.mGradientColor6Red = Source->mGradientColor6Red;
			Data.mGradientColor6Green = Source->mGradientColor6Green;
			Data.mGradientColor6Blue = Source->mGradientColor6Blue;
			Data.mFallOffValue = Source->mFallOffValue;
			Data.mFallOffState = Source->mFallOffState;
			Data.mBladeLengthMin = Source->mBladeLengthMin;
			Data.mBladeLengthMax = Source->mBladeLengthMax;
			Data.mBladeLengthValue = Source->mBladeLengthValue;
			Data.mBladeLengthState = Source->mBladeLengthState;
			Data.mSeedValue = Source->mSeedValue;
			Data.mSeedState = Source->mSeedState;
			Data.mDensityFactorMin = Source->mDensityFactorMin;
			Data.mDensityFactorMax = Source->mDensityFactorMax;
			Data.mDensityFactorValue = Source->mDensityFactorValue;
			Data.mDensityFactorState = Source->mDensityFactorState;
			Data.mColorFactorMin = Source->mColorFactorMin;
			Data.mColorFactorMax = Source->mColorFactorMax;
			Data.mColorFactorValue = Source->mColorFactorValue;
			Data.mColorFactorState = Source->mColorFactorState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			// Guards against a call before ToManaged; the inspector is not called in that case.
			if (DataBase == null) { return false; }
			// Written ahead of the switch, so the undo flag goes to the native side for every
			// action, including actions with no case below.
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				// Writes back every value and colour field plus the shared shader fields in Base,
				// but no min, max or state field.
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mColorTintValue = Data.mColorTintValue;
					DataBase->mColorTintColorRed = Data.mColorTintColorRed;
					DataBase->mColorTintColorGreen = Data.mColorTintColorGreen;
					DataBase->mColorTintColorBlue = Data.mColorTintColorBlue;
					DataBase->mGradientColor1Red = Data.mGradientColor1Red;
					DataBase->mGradientColor1Green = Data.mGradientColor1Green;
					DataBase->mGradientColor1Blue = Data.mGradientColor1Blue;
					DataBase->mGradientColor2Red = Data.mGradientColor2Red;
					DataBase->mGradientColor2Green = Data.mGradientColor2Green;
					DataBase->mGradientColor2Blue = Data.mGradientColor2Blue;
					DataBase->mGradientColor3Red = Data.mGradientColor3Red;
					DataBase->mGradientColor3Green = Data.mGradientColor3Green;
					DataBase->mGradientColor3Blue = Data.mGradientColor3Blue;
					DataBase->mGradientColor4Red = Data.mGradientColor4Red;
					DataBase->mGradientColor4Green = Data.mGradientColor4Green;
					DataBase->mGradientColor4Blue = Data.mGradientColor4Blue;
					DataBase->mGradientColor5Red = Data.mGradientColor5Red;
					DataBase->mGradientColor5Green = Data.mGradientColor5Green;
					DataBase->mGradientColor5Blue = Data.mGradientColor5Blue;
					DataBase->mGradientColor6Red = Data.mGradientColor6Red;
					DataBase->mGradientColor6Green = Data.mGradientColor6Green;
					DataBase->mGradientColor6Blue = Data.mGradientColor6Blue;
					DataBase->mFallOffValue = Data.mFallOffValue;
					DataBase->mBladeLengthValue = Data.mBladeLengthValue;
					DataBase->mSeedValue = Data.mSeedValue;
					DataBase->mDensityFactorValue = Data.mDensityFactorValue;
					DataBase->mColorFactorValue = Data.mColorFactorValue;
					DataBase->Base.mActualShader = Data.mActualShader;
					// Text fields are stored through Set on the native string field rather than by
					// plain assignment.
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeGrassColorTintValue:
					DataBase->mColorTintValue = Data.mColorTintValue;
					break;
				case ShaderData.WEShaderAction.kChangeGrassFallOffValue:
					DataBase->mFallOffValue = Data.mFallOffValue;
					break;
				case ShaderData.WEShaderAction.kChangeGrassBladeLengthValue:
					DataBase->mBladeLengthValue = Data.mBladeLengthValue;
					break;
				// This action and kChangeGrassSeedValue write the same field, so here they differ
				// only in the action code passed to the inspector.
				case ShaderData.WEShaderAction.kChangeGrassSeed:
					DataBase->mSeedValue = Data.mSeedValue;
					break;
				case ShaderData.WEShaderAction.kChangeGrassSeedValue:
					DataBase->mSeedValue = Data.mSeedValue;
					break;
				case ShaderData.WEShaderAction.kChangeGrassDensityFactorValue:
					DataBase->mDensityFactorValue = Data.mDensityFactorValue;
					break;
				case ShaderData.WEShaderAction.kChangeGrassColorFactorValue:
					DataBase->mColorFactorValue = Data.mColorFactorValue;
					break;
			}
			// Any action that has no case still reaches the inspector, with only the undo flag
			// written. The enum goes over as its integer value, and the inspector's answer becomes
			// the result.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
