using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCHeliodonAnimationContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCHeliodonAnimationData* Source)
		{
			DataBase = Source;
			Data.mWindBox = Source->mWindBox;
			Data.mWindPowerSliderMin = Source->mWindPowerSliderMin;
			Data.mWindPowerSliderMax = Source->mWindPowerSliderMax;
			Data.mWindPowerSliderValue = Source->mWindPowerSliderValue;
			Data.mWinDirectionDegree = Source->mWinDirectionDegree;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(HeliodonAnimationData.WEHeliodonAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case HeliodonAnimationData.WEHeliodonAction.kChangeAll:
					DataBase->mWindBox = Data.mWindBox;
					DataBase->mWindPowerSliderValue = Data.mWindPowerSliderValue;
					DataBase->mWinDirectionDegree = Data.mWinDirectionDegree;
					break;
				case HeliodonAnimationData.WEHeliodonAction.kChangeWindBox:
					DataBase->mWindBox = Data.mWindBox;
					break;
				case HeliodonAnimationData.WEHeliodonAction.kChangeWindDirection:
					DataBase->mWinDirectionDegree = Data.mWinDirectionDegree;
					break;
				case HeliodonAnimationData.WEHeliodonAction.kChangeWindPowerEdit:
					DataBase->mWindPowerSliderValue = Data.mWindPowerSliderValue;
					break;
				case HeliodonAnimationData.WEHeliodonAction.kChangeWindPowerSlider:
					DataBase->mWindPowerSliderValue = Data.mWindPowerSliderValue;
					break;
			}
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
