/*
 * Holds settable state for an animated object on top of ObjectBaseData: a behaviour list with its
 * selected index and flag, a style list with its index and flag, a display flag and a first-frame
 * slider range. Each setter only stores its value, and no property checks or links another.
 */
using System.Collections;
using System.Windows.Media.Media3D;

namespace Renderer
{
	public class AnimatedObjectData : ObjectBaseData
	{
		/// <summary>
		/// Untyped ArrayList, null until assigned; mBehaviourListIndex is stored on its own and is
		/// not kept within the list's bounds.
		/// </summary>
		private ArrayList behaviourList;

		private int behaviourListIndex;

		private bool behaviourState;

		private bool displayStyle;

		private ArrayList styleList;

		private int styleListIndex;

		private bool styleState;

		/// <summary>
		/// The first-frame slider's min, max and value are stored separately. Nothing here keeps
		/// the value between min and max, and all three start at 0.
		/// </summary>
		private int sliderFirstFrameMin;

		private int sliderFirstFrameMax;

		private int sliderFirstFrameValue;

		public ArrayList mBehaviourList
		{
			get
			{
				return this.behaviourList;
			}
			set
			{
				this.behaviourList = value;
			}
		}

		public int mBehaviourListIndex
		{
			get
			{
				return this.behaviourListIndex;
			}
			set
			{
				this.behaviourListIndex = value;
			}
		}

		public bool mBehaviourState
		{
			get
			{
				return this.behaviourState;
			}
			set
			{
				this.behaviourState = value;
			}
		}

		public bool mDisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				this.displayStyle = value;
			}
		}

		public ArrayList mStyleList
		{
			get
			{
				return this.styleList;
			}
			set
			{
				this.styleList = value;
			}
		}

		public int mStyleListIndex
		{
			get
			{
				return this.styleListIndex;
			}
			set
			{
				this.styleListIndex = value;
			}
		}

		public bool mStyleState
		{
			get
			{
				return this.styleState;
			}
			set
			{
				this.styleState = value;
			}
		}

		public int mSliderFirstFrameMin
		{
			get
			{
				return this.sliderFirstFrameMin;
			}
			set
			{
				this.sliderFirstFrameMin = value;
			}
		}

		public int mSliderFirstFrameMax
		{
			get
			{
				return this.sliderFirstFrameMax;
			}
			set
			{
				this.sliderFirstFrameMax = value;
			}
		}

		public int mSliderFirstFrameValue
		{
			get
			{
				return this.sliderFirstFrameValue;
			}
			set
			{
				this.sliderFirstFrameValue = value;
			}
		}
	}
}
