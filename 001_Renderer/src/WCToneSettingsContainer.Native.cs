using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCToneSettingsContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCToneSettingsData* Source)
		{
			DataBase = Source;
			Data.mLightTonesMin = Source->mLightTonesMin;
			Data.mLightTonesMax = Source->mLightTonesMax;
			Data.mLightTonesValue = Source->mLightTonesValue;
			Data.mDarkTonesMin = Source->mDarkTonesMin;
			Data.mDarkTonesMax = Source->mDarkTonesMax;
			Data.mDarkTonesValue = Source->mDarkTonesValue;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ToneSettingsData.WEToneSettingsAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case ToneSettingsData.WEToneSettingsAction.kChangeAll:
					DataBase->mLightTonesValue = Data.mLightTonesValue;
					DataBase->mDarkTonesValue = Data.mDarkTonesValue;
					break;
				case ToneSettingsData.WEToneSettingsAction.kChangeToneSettingsLightTonesEdit:
					DataBase->mLightTonesValue = Data.mLightTonesValue;
					break;
				case ToneSettingsData.WEToneSettingsAction.kChangeToneSettingsLightTonesSlider:
					DataBase->mLightTonesValue = Data.mLightTonesValue;
					break;
				case ToneSettingsData.WEToneSettingsAction.kChangeToneSettingsDarkTonesEdit:
					DataBase->mDarkTonesValue = Data.mDarkTonesValue;
					break;
				case ToneSettingsData.WEToneSettingsAction.kChangeToneSettingsDarkTonesSlider:
					DataBase->mDarkTonesValue = Data.mDarkTonesValue;
					break;
			}
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
