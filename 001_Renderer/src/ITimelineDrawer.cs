using System.Collections.Generic;

namespace Renderer
{
	/// <summary>
	/// What draws the timeline for WCTimelineMgr: the interface implements it and the manager relays
	/// the engine's drawing and model calls to it.
	/// </summary>
	public interface ITimelineDrawer
	{
		/// <summary>
		/// How a key frame of an element is drawn; the values are the engine's
		/// XCTimelineControl.eKeyFrameDrawType.
		/// </summary>
		public enum WEKeyFrameDrawType
		{
		}

		// Timeline API
		void ModelSelectedSequence(int sequenceIndex);
		void ModelChangedTimelineScrollbar(int min, int max, int value);
		void ModelChangedZoomSlider(int min, int max, int value);
		void ModelChangedLoopItems(bool enableLoopBox, bool loopBoxState, int nbLoop);
		void ModelChangedConstantSpeed(bool enableConstantSpeed, bool constantSpeedState);
		void ModelChangedOpenGL(bool enableOpenGL, bool openGLState);
		void ModelChangedRecordState(bool recordState);
		void StartIdleTimer();
		void StopIdleTimer();
		bool RedrawTimelineView();
		void RebuildTimelineList();
		void StartUITimer();
		void StopUITimer();
		void CaptureMouse();
		void ReleaseMouseCapture();
		bool UpdateEntireWindow();
		void DrawScenarioKeyframe(int x, bool selected, bool isMultiAction, int y);
		void DrawElementKeyframe(int x, WEKeyFrameDrawType keyFrameType, bool multiple, int y);
		void DrawSequenceBounds(int startX, int endX, bool isCurrentSequence, bool inRecordMode);
		void DrawActionBounds(int startX, int endX, int inPosY, bool isSelected, bool inRecordMode);
		void DrawSlider(int x, int startVisibleFrame, int endVisibleFrame, int FPS, bool isSnapped);
		void DrawVerticalLine(int x, bool isGuide, bool drawIcon);
		void GetScenarioKeyframeLine(ref int ya, ref int yb);
		void GetElementKeyframeLine(ref int ya, ref int yb);
		void GetSliderLine(ref int ya, ref int yb);
		void GetSequenceBoundsLine(ref int ya, ref int yb);
		int GetListLineHeight();
		void GetGuideIconLine(ref int ya, ref int yb);
		void ManageContextualMenu(int x, int y, List<ContextMenuItem> menu);
		void DoSliderContextualMenu(List<ContextMenuItem> menu);

		// Drawer API
		void StartDrawing();
		void EndDrawing();
		void RebuildPlatformList();
		void AddItem(TimelineNode item);
		void RemoveSelectedElement();
		void CollapseAll();
	}
}
