using RendererWrapper;

namespace Renderer
{
	public partial class WCTimelineMgr
	{
		/// <summary>
		/// Makes a list node of the engine's timeline item; the node keeps the item.
		/// </summary>
		private unsafe TimelineNode ConvertXCTimelineToNode(XCTimelineListItemData* Item)
		{
			TimelineNode Node = new TimelineNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			Node.mXCItem = Item;
			return Node;
		}

		/// <summary>
		/// Takes the engine's scenario manager, timeline control and timeline list; the manager works once it has all three.
		/// </summary>
		public unsafe void Init(WCScenarioMgr* inScenarioMgr, WCTimelineControl* inTimelineControl, WCTimelineList* inTimelineList)
		{
			ScenarioMgr = inScenarioMgr;
			TimelineControl = inTimelineControl;
			TimelineList = inTimelineList;
			IsWorking = ScenarioMgr != null && TimelineControl != null && TimelineList != null;
		}

		// The engine's C interface, as this class calls it.

		private static unsafe void XCTimelineControl_SetSize(WCTimelineControl* Control, int Width, int Height)
		{
			CInterface.XCTimelineControl_SetSize(Control, Width, Height);
		}

		private static unsafe void XCTimelineControl_Redraw(WCTimelineControl* Control)
		{
			CInterface.XCTimelineControl_Redraw(Control);
		}

		private static unsafe void XCScenarioMgr_SelectPlayBarItemValueChanged(WCScenarioMgr* Scenario, int Value, int Item)
		{
			CInterface.XCScenarioMgr_SelectPlayBarItemValueChanged(Scenario, Value, Item);
		}

		private static unsafe void XCScenarioMgr_SetZoom(WCScenarioMgr* Scenario, int Zoom)
		{
			CInterface.XCScenarioMgr_SetZoom(Scenario, Zoom);
		}

		private static unsafe int XCScenarioMgr_GetCurrentFrameForCurrentSequence(WCScenarioMgr* Scenario)
		{
			return CInterface.XCScenarioMgr_GetCurrentFrameForCurrentSequence(Scenario);
		}

		private static unsafe int XCScenarioMgr_GetSequenceFrameNumber(WCScenarioMgr* Scenario)
		{
			return CInterface.XCScenarioMgr_GetSequenceFrameNumber(Scenario);
		}
	}
}
