/*
 * Holds the chosen animation-parameter type and lists the change actions an editor can be asked to
 * validate.
 */
namespace Renderer
{
	public class AnimationParameterData
	{
		public enum WEAnimationParametersAction
		{
			kChangeNothing,
			kChangeAll,
			kChangePlacement
		}
		
		public enum WEAnimationParametersType
		{
			kNormal,
			kFollowOnPath,
			kFollowOnPathXY
		}
		
		/// <summary>
		/// The default is kNormal, member 0 of the enum.
		/// </summary>
		private AnimationParameterData.WEAnimationParametersType type;
		
		public AnimationParameterData.WEAnimationParametersType mType
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
}
