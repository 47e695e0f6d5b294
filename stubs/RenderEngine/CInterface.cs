// Stands in for the render engine's C interface to its animation objects (RendererWrapper.CInterface):
// the movie time, the scenario manager, the timeline control and the timeline list. Each call works
// on the object it is given.
using System;
using System.Runtime.InteropServices;
using Renderer;

namespace RendererWrapper
{
	internal static unsafe class CInterface
	{
		// Movie time

		public static void* XCMovieTime_alloc()
		{
			return (void*)Marshal.AllocHGlobal(sizeof(XCMovieTime));
		}

		/// <summary>
		/// Builds a movie time at zero on the given memory, counted at 25 frames per second until
		/// XCMovieTime_SetFramePerSecond.
		/// </summary>
		public static XCMovieTime* XCMovieTime_Allocate(XCMovieTime* Memory)
		{
			Memory->Frames = 0;
			Memory->FramesPerSecond = 25;
			return Memory;
		}

		public static void XCMovieTime_free(XCMovieTime* Time)
		{
			Marshal.FreeHGlobal((IntPtr)Time);
		}

		public static void XCMovieTime_dealloc(XCMovieTime* Time)
		{
			if (Time != null) { Marshal.FreeHGlobal((IntPtr)Time); }
		}

		public static int XCMovieTime_GetTimeAsFrames(XCMovieTime* Time)
		{
			return Time->Frames;
		}

		public static void XCMovieTime_SetTime(XCMovieTime* Time, int Minutes, int Seconds, int Frames)
		{
			Time->Frames = (Minutes * 60 + Seconds) * Time->FramesPerSecond + Frames;
		}

		public static void XCMovieTime_SetTimeAsFrame(XCMovieTime* Time, int Frame)
		{
			Time->Frames = Frame;
		}

		public static void XCMovieTime_SetFramePerSecond(XCMovieTime* Time, int FPS)
		{
			Time->FramesPerSecond = FPS;
		}

		public static int XCMovieTime_GetFramePerSecond(XCMovieTime* Time)
		{
			return Time->FramesPerSecond;
		}

		// Scenario manager

		/// <summary>
		/// While it plays, each idle call moves one frame on, back to the start after the last.
		/// </summary>
		public static void XCScenarioMgr_OnIdle(WCScenarioMgr* Scenario)
		{
			if (!Scenario->Playing) { return; }
			Scenario->CurrentFrame = Scenario->CurrentFrame + 1 < Scenario->SequenceFrames ? Scenario->CurrentFrame + 1 : 0;
		}

		public static void XCScenarioMgr_SelectPlayBarItemAction(WCScenarioMgr* Scenario, XCScenarioMgr.EPlaybarButtonAction Action)
		{
			int Last = Math.Max(Scenario->SequenceFrames - 1, 0);
			switch (Action)
			{
				case XCScenarioMgr.EPlaybarButtonAction.eePlay:
					Scenario->Playing = !Scenario->Playing;
					break;
				case XCScenarioMgr.EPlaybarButtonAction.eeStart:
					Scenario->CurrentFrame = 0;
					break;
				case XCScenarioMgr.EPlaybarButtonAction.eeEnd:
					Scenario->CurrentFrame = Last;
					break;
				case XCScenarioMgr.EPlaybarButtonAction.eeNext:
					Scenario->CurrentFrame = Math.Min(Scenario->CurrentFrame + 1, Last);
					break;
				case XCScenarioMgr.EPlaybarButtonAction.eeBack:
					Scenario->CurrentFrame = Math.Max(Scenario->CurrentFrame - 1, 0);
					break;
			}
		}

		public static void XCScenarioMgr_SelectPlayBarItemValueChanged(WCScenarioMgr* Scenario, int Value, int Item)
		{
			Scenario->Zoom = Value;
		}

		public static void XCScenarioMgr_SwitchRecordMode(WCScenarioMgr* Scenario)
		{
			Scenario->RecordMode = !Scenario->RecordMode;
		}

		public static void XCScenarioMgr_SetFPS(WCScenarioMgr* Scenario, int FPS)
		{
			Scenario->FPS = FPS;
		}

		public static int XCScenarioMgr_GetFPS(WCScenarioMgr* Scenario)
		{
			return Scenario->FPS;
		}

		public static void XCScenarioMgr_SetCurrentFrame(WCScenarioMgr* Scenario, int Frame, bool Redraw)
		{
			Scenario->CurrentFrame = Frame;
		}

		public static void XCScenarioMgr_ViewedItemChangedInningtimeline(WCScenarioMgr* Scenario, uint First, uint Count)
		{
			Scenario->FirstVisibleItem = First;
			Scenario->VisibleItemCount = Count;
		}

		public static void XCScenarioMgr_SetUseOpenGL(WCScenarioMgr* Scenario, bool Used)
		{
			Scenario->UseOpenGL = Used;
		}

		public static void XCScenarioMgr_SetZoom(WCScenarioMgr* Scenario, int Zoom)
		{
			Scenario->Zoom = Zoom;
		}

		public static int XCScenarioMgr_GetCurrentFrameForCurrentSequence(WCScenarioMgr* Scenario)
		{
			return Scenario->CurrentFrame;
		}

		public static int XCScenarioMgr_GetSequenceFrameNumber(WCScenarioMgr* Scenario)
		{
			return Scenario->SequenceFrames;
		}

		// Timeline control

		public static void XCTimelineControl_SetSize(WCTimelineControl* Control, int Width, int Height)
		{
			Control->Width = Width;
			Control->Height = Height;
		}

		public static void XCTimelineControl_Redraw(WCTimelineControl* Control)
		{
			Control->RedrawCount++;
		}

		public static void XCTimelineControl_SetConstantSpeed(WCTimelineControl* Control, bool Constant)
		{
			Control->ConstantSpeed = Constant;
		}

		public static void XCTimelineControl_SelectSequence(WCTimelineControl* Control, int Sequence)
		{
			Control->Sequence = Sequence;
		}

		public static void XCTimelineControl_SelectElement(WCTimelineControl* Control, int Element)
		{
			Control->Element = Element;
		}

		public static void XCTimelineControl_SelectAction(WCTimelineControl* Control, int Action)
		{
			Control->Action = Action;
		}

		public static void XCTimelineControl_SelectContextualMenu(WCTimelineControl* Control, int Id)
		{
			Control->ContextualMenu = Id;
		}

		public static void XCTimelineControl_AddKeyFrame(WCTimelineControl* Control)
		{
			Control->KeyFrameAtSlider = true;
		}

		public static void XCTimelineControl_RemoveKeyFrame(WCTimelineControl* Control)
		{
			Control->KeyFrameAtSlider = false;
		}

		public static void XCTimelineControl_AddGuide(WCTimelineControl* Control)
		{
			Control->GuideAtSlider = true;
		}

		public static void XCTimelineControl_RemoveGuide(WCTimelineControl* Control)
		{
			Control->GuideAtSlider = false;
		}

		public static bool XCTimelineControl_KeyFramableAtSlider(WCTimelineControl* Control)
		{
			return !Control->KeyFrameAtSlider;
		}

		public static bool XCTimelineControl_UnkeyframableAtSlider(WCTimelineControl* Control)
		{
			return Control->KeyFrameAtSlider;
		}

		public static bool XCTimelineControl_SetGuideSlider(WCTimelineControl* Control)
		{
			return !Control->GuideAtSlider;
		}

		public static bool XCTimelineControl_RemoveGuideSlider(WCTimelineControl* Control)
		{
			return Control->GuideAtSlider;
		}

		public static void XCTimelineControl_SetLoop(WCTimelineControl* Control, bool Loop, int Count)
		{
			Control->Loop = Loop;
			Control->LoopCount = Count;
		}

		public static void XCTimelineControl_SpaceBarDown(WCTimelineControl* Control)
		{
			Control->Playing = !Control->Playing;
		}

		// Timeline list

		public static void XCTimelineList_DoContextualMenu(WCTimelineList* List, int X, int Y, ulong Item)
		{
			List->MenuX = X;
			List->MenuY = Y;
			List->MenuItem = Item;
		}

		public static void XCTimelineList_StartMultiselectionChange(WCTimelineList* List, bool Notify)
		{
			List->ChangingSelection = true;
		}

		public static void XCTimelineList_EndMultiselectionChange(WCTimelineList* List, bool Notify)
		{
			List->ChangingSelection = false;
		}

		public static void XCTimelineList_Flush(WCTimelineList* List)
		{
			List->FlushCount++;
		}
	}
}
