using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCMatteShadowShaderContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCMatteShadowShaderData* Source)
		{
			DataBase = Source;
			ShaderContainer.ToManaged(&Source->Base);
			Data.mShadowTransparencyMin = Source->mShadowTransparencyMin;
			Data.mShadowTransparencyMax = Source->mShadowTransparencyMax;
			Data.mShadowTransparencyValue = Source->mShadowTransparencyValue;
			Data.mShadowTransparencyState = Source->mShadowTransparencyState;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ShaderData.WEShaderAction Action)
		{
			if (DataBase == null) { return false; }
			DataBase->Base.mUndoable = Data.mUndoable;
			switch (Action)
			{
				case ShaderData.WEShaderAction.kChangeAll:
					DataBase->mShadowTransparencyValue = Data.mShadowTransparencyValue;
					DataBase->Base.mActualShader = Data.mActualShader;
					DataBase->Base.mShaderRealName.Set(Data.mShaderRealName);
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					DataBase->Base.mTextureName.Set(Data.mTextureName);
					DataBase->Base.mManufacturerURL.Set(Data.mManufacturerURL);
					DataBase->Base.mManufacturerLogoHeader = Data.mManufacturerLogoHeader;
					break;
				case ShaderData.WEShaderAction.kChangeMaterialName:
					DataBase->Base.mMaterialName.Set(Data.mMaterialName);
					break;
				case ShaderData.WEShaderAction.kChangeTransparencyValue:
					DataBase->mShadowTransparencyValue = Data.mShadowTransparencyValue;
					break;
				case ShaderData.WEShaderAction.kChangeMatteShadowTransparencyValue:
					DataBase->mShadowTransparencyValue = Data.mShadowTransparencyValue;
					break;
			}
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
