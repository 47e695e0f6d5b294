/*
 * Holds three ground settings as plain properties (an infinite-ground flag, a picking flag and an
 * altitude) plus the WEGroundAction enum that GroundContainerBase.ValidateChange receives.
 */
namespace Renderer
{
	//GroundData
	public class GroundData //Renderer::GroundData
	{
		//WEGroundAction
		public enum WEGroundAction //Renderer::GroundData::WEGroundAction
		{
			/// <summary>
			/// Implicit values run 0 to 5, with kEditShader at 5. The declaration order fixes each
			/// number, so new members go at the end if existing numbers must hold.
			/// </summary>
			kChangeAll, //Renderer::GroundData::WEGroundAction::kChangeAll
			kChangeNothing, //Renderer::GroundData::WEGroundAction::kChangeNothing
			kChangeAltitudeEdit, //Renderer::GroundData::WEGroundAction::kChangeAltitudeEdit
			kActivateAltitudePicking, //Renderer::GroundData::WEGroundAction::kActivateAltitudePicking
			kChangeShowInfiniteGround, //Renderer::GroundData::WEGroundAction::kChangeShowInfiniteGround
			kEditShader, //Renderer::GroundData::WEGroundAction::kEditShader
		} //Renderer::GroundData::WEGroundAction
		
		private bool _mShowInfiniteGround; //bool
		public bool mShowInfiniteGround { get { return _mShowInfiniteGround; } set { _mShowInfiniteGround = value; } }//Renderer::GroundData::_mShowInfiniteGround
		
		private bool _mGroundPickingState; //bool
		public bool mGroundPickingState { get { return _mGroundPickingState; } set { _mGroundPickingState = value; } }//Renderer::GroundData::_mGroundPickingState
		
		/// <summary>
		/// Reads 0.0 until assigned, with no range check on what is stored.
		/// </summary>
		private double _mGroundAltitudeValue; //double
		public double mGroundAltitudeValue { get { return _mGroundAltitudeValue; } set { _mGroundAltitudeValue = value; } }//Renderer::GroundData::_mGroundAltitudeValue
	} //Renderer::GroundData
} //Renderer
