/*
 * Pairs an active flag, false by default, with a raw pointer to native XCLaserFlagData; neither
 * property checks its value.
 */
namespace Renderer
{
	public class WCLaserFlagData
	{

		#region ATTRIBUTES
		private bool m_ActiveFlag = false;
		public bool mActiveFlag
		{
			get
			{
				return m_ActiveFlag;
			}
			set
			{
				m_ActiveFlag = value;
			}
		}
		private unsafe XCLaserFlagData* m_Base;
		public unsafe XCLaserFlagData* Base
		{
			get
			{
				return m_Base;
			}
			set
			{
				m_Base = value;
			}
		}
		#endregion ATTRIBUTES

	}
}
