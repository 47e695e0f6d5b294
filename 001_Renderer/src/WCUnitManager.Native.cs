namespace Renderer
{
	public partial class WCUnitManager
	{
		/// <summary>
		/// A unit manager over the unit manager of the engine's preferences: it starts with the unit and focal setting of the preferences.
		/// </summary>
		public unsafe WCUnitManager(WCPreferencesContainer Preferences)
		{
			XCManager = &Preferences.Inspector->UnitManager;
			mCurrentUnit = (WEUnit)Module1.GetUnit(XCManager);
			mFocalInDegrees = Preferences.Data.mFocalInDegrees;
			if (munitsPopup == null)
			{
				munitsPopup = Preferences.Data.mUnitsPopup;
			}
		}

		/// <summary>
		/// The engine's unit manager belongs to the preferences: it is only let go.
		/// </summary>
		private unsafe void DisposeManaged()
		{
			XCManager = null;
		}
	}
}
