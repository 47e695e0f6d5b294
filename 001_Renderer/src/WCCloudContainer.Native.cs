/*
 * Keeps the sky's cloud settings in step between a native struct and the managed Data copy.
 * ToManaged stores the pointer and copies every field, including four cloud strings and the size
 * and pollution ranges. ValidateChange writes back only what one action names, or everything
 * editable for kChangeAll, and then passes the action's number to the native inspector. Unlike the
 * shader containers, no undo flag is written here.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCCloudContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCCloudData* Source)
		{
			// Later ValidateChange calls write through this pointer; while it is null they return
			// false at once.
			DataBase = Source;
			Data.mCloudFlag = Source->mCloudFlag;
			Data.mCloudsMaskSunFlag = Source->mCloudsMaskSunFlag;
			Data.mCloudsRandomValue = Source->mCloudsRandomValue;
			// Size minimum and maximum, like the pollution minimum and maximum below, are only
			// read: no branch of ValidateChange writes them back.
			Data.mCloudSizeMin = Source->mCloudSizeMin;
			Data.mCloudSizeMax = Source->mCloudSizeMax;
			Data.mCirrusSizeValue = Source->mCirrusSizeValue;
			Data.mCirroCumulusSizeValue = Source->mCirroCumulusSizeValue;
			Data.mCumulusSizeValue = Source->mCumulusSizeValue;
			Data.mStratusSizeValue = Source->mStratusSizeValue;
			// The four cloud strings become managed strings through Get; ValidateChange uses Set
			// for the reverse.
			Data.mCirrus_Clouds = Source->mCirrus_Clouds.Get();
			Data.mStratus_Clouds = Source->mStratus_Clouds.Get();
			Data.mCumulus_Clouds = Source->mCumulus_Clouds.Get();
			Data.mCirroCumulus_Clouds = Source->mCirroCumulus_Clouds.Get();
			Data.mPollutionMin = Source->mPollutionMin;
			Data.mPollutionMax = Source->mPollutionMax;
			Data.mPollutionValue = Source->mPollutionValue;
			Data.mSkyMixFlag = Source->mSkyMixFlag;
			Data.mSkyMixColorRed = Source->mSkyMixColorRed;
			Data.mSkyMixColorGreen = Source->mSkyMixColorGreen;
			Data.mSkyMixColorBlue = Source->mSkyMixColorBlue;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(CloudData.WECloudAction Action)
		{
			// No native struct means nothing is written and the inspector is not asked.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// kChangeAll writes every editable field back at once, including the four cloud
				// strings, which no single-field action touches.
				case CloudData.WECloudAction.kChangeAll:
					DataBase->mCloudFlag = Data.mCloudFlag;
					DataBase->mCloudsMaskSunFlag = Data.mCloudsMaskSunFlag;
					DataBase->mCloudsRandomValue = Data.mCloudsRandomValue;
					DataBase->mCirrusSizeValue = Data.mCirrusSizeValue;
					DataBase->mCirroCumulusSizeValue = Data.mCirroCumulusSizeValue;
					DataBase->mCumulusSizeValue = Data.mCumulusSizeValue;
					DataBase->mStratusSizeValue = Data.mStratusSizeValue;
					DataBase->mCirrus_Clouds.Set(Data.mCirrus_Clouds);
					DataBase->mStratus_Clouds.Set(Data.mStratus_Clouds);
					DataBase->mCumulus_Clouds.Set(Data.mCumulus_Clouds);
					DataBase->mCirroCumulus_Clouds.Set(Data.mCirroCumulus_Clouds);
					DataBase->mPollutionValue = Data.mPollutionValue;
					DataBase->mSkyMixFlag = Data.mSkyMixFlag;
					DataBase->mSkyMixColorRed = Data.mSkyMixColorRed;
					DataBase->mSkyMixColorGreen = Data.mSkyMixColorGreen;
					DataBase->mSkyMixColorBlue = Data.mSkyMixColorBlue;
					break;
				case CloudData.WECloudAction.kChangeFlag:
					DataBase->mCloudFlag = Data.mCloudFlag;
					break;
				case CloudData.WECloudAction.kChangeMaskSunFlag:
					DataBase->mCloudsMaskSunFlag = Data.mCloudsMaskSunFlag;
					break;
				case CloudData.WECloudAction.kChangeCirrusSizeValue:
					DataBase->mCirrusSizeValue = Data.mCirrusSizeValue;
					break;
				case CloudData.WECloudAction.kChangeCirroCumulusSizeValue:
					DataBase->mCirroCumulusSizeValue = Data.mCirroCumulusSizeValue;
					break;
				case CloudData.WECloudAction.kChangeCumulusSizeValue:
					DataBase->mCumulusSizeValue = Data.mCumulusSizeValue;
					break;
				case CloudData.WECloudAction.kChangeStratusSizeValue:
					DataBase->mStratusSizeValue = Data.mStratusSizeValue;
					break;
				case CloudData.WECloudAction.kChangeRandomEdit:
					DataBase->mCloudsRandomValue = Data.mCloudsRandomValue;
					break;
				// The slider and the edit box share one value, so both actions write
				// mPollutionValue.
				case CloudData.WECloudAction.kChangePollutionSlider:
					DataBase->mPollutionValue = Data.mPollutionValue;
					break;
				case CloudData.WECloudAction.kChangePollutionEdit:
					DataBase->mPollutionValue = Data.mPollutionValue;
					break;
				case CloudData.WECloudAction.kChangeSkyMixFlag:
					DataBase->mSkyMixFlag = Data.mSkyMixFlag;
					break;
				// The three sky-mix color channels are written together, never one alone.
				case CloudData.WECloudAction.kChangeSkyMixColor:
					DataBase->mSkyMixColorRed = Data.mSkyMixColorRed;
					DataBase->mSkyMixColorGreen = Data.mSkyMixColorGreen;
					DataBase->mSkyMixColorBlue = Data.mSkyMixColorBlue;
					break;
			}
			// Actions with no case still reach the native inspector with nothing copied. The enum
			// goes across as its number.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
