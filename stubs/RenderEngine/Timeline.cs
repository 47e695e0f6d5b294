// Stands in for the render engine's animation objects: the movie time (a time counted in frames),
// the scenario manager (play bar, frame rate, current frame, record mode), the timeline control
// (its size, selections, key frames and guides at the slider, loop) and the timeline list.
using System.Runtime.InteropServices;

namespace Renderer
{
	[StructLayout(LayoutKind.Sequential)]
	public struct XCMovieTime
	{
		public int Frames;
		public int FramesPerSecond;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct XCScenarioMgr
	{
		public enum EPlaybarButtonAction
		{
			eePlay,
			eeStart,
			eeEnd,
			eeNext,
			eeBack
		}
	}

	/// <summary>
	/// The scenario of the document: its sequence length in frames, the current frame, whether it
	/// plays, records, draws with OpenGL, the zoom of the timeline and its visible items.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WCScenarioMgr
	{
		public int SequenceFrames;
		public int CurrentFrame;
		public int FPS;
		public bool Playing;
		public bool RecordMode;
		public bool UseOpenGL;
		public int Zoom;
		public uint FirstVisibleItem;
		public uint VisibleItemCount;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct XCTimelineControl
	{
		/// <summary>
		/// How a key frame of an element is drawn; the values are passed through to
		/// ITimelineDrawer.WEKeyFrameDrawType.
		/// </summary>
		public enum eKeyFrameDrawType
		{
		}
	}

	/// <summary>
	/// The timeline drawing: its size, how often it was redrawn, what is selected, and whether
	/// there is a key frame or a guide where the slider stands.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WCTimelineControl
	{
		public int Width;
		public int Height;
		public int RedrawCount;
		public bool ConstantSpeed;
		public int Sequence;
		public int Element;
		public int Action;
		public int ContextualMenu;
		public bool KeyFrameAtSlider;
		public bool GuideAtSlider;
		public bool Loop;
		public int LoopCount;
		public bool Playing;
	}

	/// <summary>
	/// The list of animated elements beside the timeline.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WCTimelineList
	{
		public int MenuX;
		public int MenuY;
		public ulong MenuItem;
		public bool ChangingSelection;
		public int FlushCount;
	}
}
