namespace Renderer
{
	/// <summary>
	/// The unit of the edit fields. The values are those of the engine's av_UnitManager.EUnit, as
	/// WCUnitManager casts one into the other.
	/// </summary>
	public enum WEUnit
	{
		WE_UNIT_WITHOUT = 0,
		WE_UNIT_MILLIMETER = 1,
		WE_UNIT_CENTIMETER = 2,
		WE_UNIT_METER = 3,
		WE_UNIT_INCH = 4,
		WE_UNIT_FOOT = 5
	}
}
