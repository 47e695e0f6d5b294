namespace Renderer
{
	public partial class WCUnitManager
	{
		/// <summary>
		/// A unit manager of its own, made like the unit manager of the engine's preferences: it
		/// starts with their unit, precision and focal setting, and changing it changes no other.
		/// </summary>
		public unsafe WCUnitManager(WCPreferencesContainer Preferences)
		{
			XCManager = (av_UnitManager*)Module1.@new((ulong)sizeof(av_UnitManager));
			*XCManager = Preferences.Inspector->UnitManager;
			mCurrentUnit = (WEUnit)Module1.GetUnit(XCManager);
			mFocalInDegrees = Preferences.Data.mFocalInDegrees;
			if (munitsPopup == null)
			{
				munitsPopup = Preferences.Data.mUnitsPopup;
			}
		}

		private unsafe void DisposeManaged()
		{
			Module1.delete(XCManager, (ulong)sizeof(av_UnitManager));
			XCManager = null;
		}
	}
}
