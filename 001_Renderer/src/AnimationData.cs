/*
 * Settable camera state for an animation, extending ViewDataBase with a roll angle and its flag,
 * plus flags for relative angle, coordinates, path and architect camera.
 */
namespace Renderer
{
	public class AnimationData : ViewDataBase
	{
		/// <summary>
		/// Stored exactly as given, with no unit conversion or wrap-around; it starts at 0.
		/// </summary>
		private double cameraRoll;

		private bool cameraRollState;

		private bool isRelativeAngle;

		private bool animationCoordState;

		private bool onPathEnabled;

		private bool architectCamera;

		public bool mCameraRollState
		{
			get
			{
				return this.cameraRollState;
			}
			set
			{
				this.cameraRollState = value;
			}
		}

		public double mCameraRoll
		{
			get
			{
				return this.cameraRoll;
			}
			set
			{
				this.cameraRoll = value;
			}
		}

		public bool mIsRelativeAngle
		{
			get
			{
				return this.isRelativeAngle;
			}
			set
			{
				this.isRelativeAngle = value;
			}
		}

		public bool mAnimationCoordState
		{
			get
			{
				return this.animationCoordState;
			}
			set
			{
				this.animationCoordState = value;
			}
		}

		public bool mOnPathEnabled
		{
			get
			{
				return this.onPathEnabled;
			}
			set
			{
				this.onPathEnabled = value;
			}
		}

		public bool mArchitectCamera
		{
			get
			{
				return this.architectCamera;
			}
			set
			{
				this.architectCamera = value;
			}
		}
	}
}
