/*
 * Bridges a native timeline to a managed UI through one shared instance. That instance holds
 * pointers to the native scenario manager, timeline control and timeline list, plus an
 * ITimelineDrawer stored by InstanciateMgr. UI actions such as playback buttons, zoom, frame,
 * sequence and menu choices go down to native functions, most of them guarded by a null check on
 * the pointer they use. Model-change, draw, layout, timer and mouse-capture calls are forwarded to
 * the drawer, doing nothing or returning zero when no drawer is set. For redraws, the drawer's
 * answer decides whether the native control is asked to repaint.
 */
using System;
using System.Collections.Generic;
using RendererWrapper;
using System.Runtime.InteropServices;

namespace Renderer
{
    public partial class WCTimelineMgr
    {
        #region Singleton patterns
        /// <summary>
        /// Created eagerly by the static initializer, so Instance is never null and every caller
        /// shares the same pointers and drawer.
        /// </summary>
        private static WCTimelineMgr instance = new WCTimelineMgr();

        public static WCTimelineMgr Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion

        #region Enum
        public enum MouseButton
        {
            None = 0,
            Left = 1,
            Right = 2,
            Middle = 3
        }
        #endregion

        #region Les APIs classiques qui appellent le WCScenarioMgr
        /// <summary>
        /// Only stores the drawer. No native pointer is set here, so the native-bound calls stay
        /// no-ops while those pointers are null.
        /// </summary>
        public unsafe void InstanciateMgr(ITimelineDrawer InDrawer)
        {
            Drawer = InDrawer;
        }

        public unsafe void Resize(int Width, int Height)
        {
            // A size is applied only while IsWorking is set and both dimensions are non-zero. A 0
            // by 300 resize is dropped and the previous native size stays. The redraw follows
            // SetSize so the control paints at its new bounds.
            if (IsWorking && Width != 0 && Height != 0)
            {
                XCTimelineControl_SetSize(TimelineControl, Width, Height);
                XCTimelineControl_Redraw(TimelineControl);
            }

        }

        /// <summary>
        /// The double overload truncates toward zero, so 2.9 becomes 2, and it passes -1 as the
        /// second argument of the native play bar value change.
        /// </summary>
        public unsafe void ViewChangedZoomSlider(double NewValue)
        {
            if (ScenarioMgr != null)
                XCScenarioMgr_SelectPlayBarItemValueChanged(ScenarioMgr, (int)NewValue, -1);
        }

        /// <summary>
        /// The int overload sets the zoom directly. Overload resolution picks by argument type, so
        /// an int argument lands here rather than on the play bar path.
        /// </summary>
        public unsafe void ViewChangedZoomSlider(int value)
        {
            if (ScenarioMgr != null)
                XCScenarioMgr_SetZoom(ScenarioMgr, value);
        }

        /// <summary>
        /// Returns 0 when no scenario manager exists, the same value as frame zero.
        /// </summary>
        public unsafe int GetCurrentFrameForCurrentSequence()
        {
            if (ScenarioMgr != null)
                return XCScenarioMgr_GetCurrentFrameForCurrentSequence(ScenarioMgr);

            return 0;
        }

        public unsafe int GetSequenceFrameNumber()
        {
            if (ScenarioMgr != null)
                return XCScenarioMgr_GetSequenceFrameNumber(ScenarioMgr);

            return 0;
        }


        /// <summary>
        /// Forwards one idle step to the native scenario manager, and does nothing while that
        /// pointer is null.
        /// </summary>
        public unsafe void IdleAnimation()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_OnIdle(ScenarioMgr);
        }

        /// <summary>
        /// Play, Start, End, Next and Back differ only in the play bar action value sent to
        /// XCScenarioMgr_SelectPlayBarItemAction.
        /// </summary>
        public unsafe void Play()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SelectPlayBarItemAction(ScenarioMgr, XCScenarioMgr.EPlaybarButtonAction.eePlay);
        }

        public unsafe void Start()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SelectPlayBarItemAction(ScenarioMgr, XCScenarioMgr.EPlaybarButtonAction.eeStart);
        }

        public unsafe void End()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SelectPlayBarItemAction(ScenarioMgr, XCScenarioMgr.EPlaybarButtonAction.eeEnd);
        }

        public unsafe void Next()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SelectPlayBarItemAction(ScenarioMgr, XCScenarioMgr.EPlaybarButtonAction.eeNext);
        }

        public unsafe void Back()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SelectPlayBarItemAction(ScenarioMgr, XCScenarioMgr.EPlaybarButtonAction.eeBack);
        }
        
        /// <summary>
        /// Toggles record mode natively and keeps no managed flag. ModelChangedRecordState is the
        /// path that passes a record state to the drawer.
        /// </summary>
        public unsafe void Record()
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SwitchRecordMode(ScenarioMgr);
        }

        /// <summary>
        /// ConstantSpeed, the sequence, element, action and menu selectors, Loop and SpaceBarDown
        /// act on the timeline control, so they depend on TimelineControl rather than ScenarioMgr.
        /// </summary>
        public unsafe void ConstantSpeed(bool IsConstant)
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SetConstantSpeed(TimelineControl, IsConstant);
        }

        public unsafe void SetFPS(int Fps)
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SetFPS(ScenarioMgr, Fps);
        }

        public unsafe void ChangeCurrentFrame(int inFrame)
        {
            // Passes true as the third native argument on every call.
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SetCurrentFrame(ScenarioMgr, inFrame, true);
        }

        public unsafe void ChangeSequence(int NewSequence)
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SelectSequence(TimelineControl, NewSequence);
        }

        public unsafe void ChangeElement(int NewElement)
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SelectElement(TimelineControl, NewElement);
        }

        public unsafe void ChangeAction(int NewAction)
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SelectAction(TimelineControl, NewAction);
        }

        public unsafe int GetFPS()
        {
            if (ScenarioMgr != null)
                return RendererWrapper.CInterface.XCScenarioMgr_GetFPS(ScenarioMgr);

            return 0;
        }

        public unsafe void ShowVisible(int FirstIndex, int NBVisible)
        {
            // The first visible index and the count are cast to uint for the native call, so they
            // are meant to be zero or more.
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_ViewedItemChangedInningtimeline(ScenarioMgr, (uint)FirstIndex, (uint)NBVisible);
        }

        public unsafe void ChangeContextMenu(int Id)
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SelectContextualMenu(TimelineControl, Id);
        }


        /// <summary>
        /// Dispatches on the fixed ids built in DoSliderContextualMenu: 0 adds a key frame and 1
        /// removes one, 2 adds a guide and 3 removes one. Any other id, including the separator's
        /// 4, does nothing.
        /// </summary>
        public unsafe void ChangeSliderContextualMenu(int Id)
        {
            if (TimelineControl != null)
            {
                if (Id == 0)
                    RendererWrapper.CInterface.XCTimelineControl_AddKeyFrame(TimelineControl);
                else if (Id == 1)
                    RendererWrapper.CInterface.XCTimelineControl_RemoveKeyFrame(TimelineControl);
                else if (Id == 2)
                    RendererWrapper.CInterface.XCTimelineControl_AddGuide(TimelineControl);
                else if (Id == 3)
                    RendererWrapper.CInterface.XCTimelineControl_RemoveGuide(TimelineControl);
            }
        }

        /**
         * Loop setting
         */
        public unsafe void Loop(bool loopFlag, int nbLoops)
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SetLoop(TimelineControl, loopFlag, nbLoops);

        }

        public unsafe void UseOpenGL(bool inUsed)
        {
            if (ScenarioMgr != null)
                RendererWrapper.CInterface.XCScenarioMgr_SetUseOpenGL(ScenarioMgr, inUsed);
        }

        public unsafe void SpaceBarDown()
        {
            if (TimelineControl != null)
                RendererWrapper.CInterface.XCTimelineControl_SpaceBarDown(TimelineControl);
        }

        #endregion

        #region Timeline API
        /// <summary>
        /// Each Model call forwards its arguments to the drawer unchanged and is dropped when no
        /// drawer is set.
        /// </summary>
        public void ModelSelectedSequence(int sequenceIndex)
        {
            if (Drawer != null)
                Drawer.ModelSelectedSequence(sequenceIndex);
        }

        public void ModelChangedTimelineScrollbar(int min, int max, int value)
        {
            if (Drawer != null)
                Drawer.ModelChangedTimelineScrollbar(min, max, value);
        }

        public void ModelChangedZoomSlider(int min, int max, int value)
        {
            if (Drawer != null)
                Drawer.ModelChangedZoomSlider(min, max, value);
        }

        public void ModelChangedLoopItems(bool enableLoopBox, bool loopBoxState, int nbLoop)
        {
            if (Drawer != null)
                Drawer.ModelChangedLoopItems(enableLoopBox, loopBoxState, nbLoop);
        }

        public void ModelChangedConstantSpeed(bool enableConstantSpeed, bool constantSpeedState)
        {
            if (Drawer != null)
                Drawer.ModelChangedConstantSpeed(enableConstantSpeed, constantSpeedState);
        }

        public void ModelChangedOpenGL(bool enableOpenGL, bool openGLState)
        {
            if (Drawer != null)
                Drawer.ModelChangedOpenGL(enableOpenGL, openGLState);
        }

        public void ModelChangedRecordState(bool recordState)
        {
            if (Drawer != null)
                Drawer.ModelChangedRecordState(recordState);
        }

        /// <summary>
        /// The idle and UI timers live on the drawer; this class only forwards start and stop
        /// requests.
        /// </summary>
        public void StartIdleTimer()
        {
            if (Drawer != null)
                Drawer.StartIdleTimer();
        }

        public void StopIdleTimer()
        {
            if (Drawer != null)
                Drawer.StopIdleTimer();
        }

        public unsafe void RedrawTimelineView()
        {
            // A native redraw happens only when the drawer returns true. Because of the
            // short-circuit order, the drawer is not even asked when TimelineControl is null.
            if (TimelineControl != null && Drawer != null && Drawer.RedrawTimelineView())
                XCTimelineControl_Redraw(TimelineControl);
        }

        public void RebuildTimelineList()
        {
            if (Drawer != null)
                Drawer.RebuildTimelineList();
        }

        public void StartUITimer()
        {
            if (Drawer != null)
                Drawer.StartUITimer();
        }

        public void StopUITimer()
        {
            if (Drawer != null)
                Drawer.StopUITimer();
        }

        public void CaptureMouse()
        {
            if (Drawer != null)
                Drawer.CaptureMouse();
        }

        public void ReleaseMouseCapture()
        {
            if (Drawer != null)
                Drawer.ReleaseMouseCapture();
        }

        public unsafe void UpdateEntireWindow()
        {
            // Asks the drawer first, and a true result triggers a native redraw of
            // TimelineControl.
            if (Drawer != null && Drawer.UpdateEntireWindow())
                XCTimelineControl_Redraw(TimelineControl);
        }

        public void DrawScenarioKeyframe(int x, bool selected, bool isMultiAction, int y)
        {
            if (Drawer != null)
                Drawer.DrawScenarioKeyframe(x, selected, isMultiAction, y);
        }

        public void DrawElementKeyframe(int x, XCTimelineControl.eKeyFrameDrawType keyFrameType, bool multiple, int y)
        {
            // The native key frame type is cast to the drawer's enum by underlying value, so both
            // enums must keep matching numbers for each kind.
            if (Drawer != null)
                Drawer.DrawElementKeyframe(x, (ITimelineDrawer.WEKeyFrameDrawType) keyFrameType, multiple, y);
        }

        public void DrawSequenceBounds(int startX, int endX, bool isCurrentSequence, bool inRecordMode)
        {
            if (Drawer != null)
                Drawer.DrawSequenceBounds(startX, endX, isCurrentSequence, inRecordMode);
        }

        public void DrawActionBounds(int startX, int endX, int inPosY, bool isSelected, bool inRecordMode)
        {
            if (Drawer != null)
                Drawer.DrawActionBounds(startX, endX, inPosY, isSelected, inRecordMode);
        }

        public void DrawSlider(int x, int startVisibleFrame, int endVisibleFrame, int FPS, bool isSnapped)
        {
            if (Drawer != null)
                Drawer.DrawSlider(x, startVisibleFrame, endVisibleFrame, FPS, isSnapped);
        }

        public void DrawVerticalLine(int x, bool isGuide, bool drawIcon)
        {
            if (Drawer != null)
                Drawer.DrawVerticalLine(x, isGuide, drawIcon);
        }

        /// <summary>
        /// Reads the two y positions into locals initialised to 0 and copies them out through the
        /// pointers. With no drawer, the caller's values are left as they were.
        /// </summary>
        public unsafe void GetScenarioKeyframeLine(int* ya, int* yb)
        {
            if (Drawer != null)
            {
                int a = 0, b = 0;
                Drawer.GetScenarioKeyframeLine(ref a, ref b);

                *ya = a;
                *yb = b;
            }
        }

        /// <summary>
        /// Same copy-out pattern as GetScenarioKeyframeLine.
        /// </summary>
        public unsafe void GetElementKeyframeLine(int* ya, int* yb)
        {
            if (Drawer != null)
            {
                int a = 0, b = 0;
                Drawer.GetElementKeyframeLine(ref a, ref b);

                *ya = a;
                *yb = b;
            }
        }

        public unsafe void GetSliderLine(int* ya, int* yb)
        {
            if (Drawer != null)
            {
                int a = 0, b = 0;
                Drawer.GetSliderLine(ref a, ref b);

                *ya = a;
                *yb = b;
            }
        }

        public unsafe void GetSequenceBoundsLine(int* ya, int* yb)
        {
            if (Drawer != null)
            {
                int a = 0, b = 0;
                Drawer.GetSequenceBoundsLine(ref a, ref b);

                *ya = a;
                *yb = b;
            }
        }

        /// <summary>
        /// Returns 0 when no drawer is set.
        /// </summary>
        public int GetListLineHeight()
        {
            if (Drawer != null)
                return Drawer.GetListLineHeight();

            return 0;
        }

        public unsafe void GetGuideIconLine(int* ya, int* yb)
        {
            if (Drawer != null)
            {
                int a = 0, b = 0;
                Drawer.GetGuideIconLine(ref a, ref b);

                *ya = a;
                *yb = b;
            }
        }

        public unsafe void ManageContextualMenu(int x, int y, NativeMenuItemList* menuList)
        {
            if (Drawer != null)
            {
                // The native menu list is converted to managed items only when a drawer exists to
                // receive them.
                List<ContextMenuItem> menu = ContextualMenuMgr.ConvertToMngContextMenu(menuList);
                Drawer.ManageContextualMenu(x, y, menu);
            }
        }

        public unsafe void DoSliderContextualMenu(int x, int y)
        {
            // Builds the slider menu on the managed side. The ids here are the ones
            // ChangeSliderContextualMenu dispatches on, so changing one side needs the other
            // changed too. The native enabling queries run before the drawer check, so they happen
            // even when no drawer will show the menu.
            List<ContextMenuItem> list = new List<ContextMenuItem>();

            //Add key frame
            ContextMenuItem keyframe = new ContextMenuItem();
            keyframe.Name = "Add Key Frame";
            keyframe.Id = 0;
            keyframe.IsEnabled = RendererWrapper.CInterface.XCTimelineControl_KeyFramableAtSlider(TimelineControl);
            list.Add(keyframe);

            //Remove key frame
            ContextMenuItem removeKeyframe = new ContextMenuItem();
            removeKeyframe.Name = "Remove Key Frame";
            removeKeyframe.Id = 1;
            removeKeyframe.IsEnabled = RendererWrapper.CInterface.XCTimelineControl_UnkeyframableAtSlider(TimelineControl);
            list.Add(removeKeyframe);

            // Add line separator
            ContextMenuItem line = new ContextMenuItem();
            // The separator gets id 4, which ChangeSliderContextualMenu ignores, so choosing it
            // has no effect.
            line.Id = 4;
            line.Name = "---";
            line.Separator = true;
            list.Add(line);

            //Add Guide
            ContextMenuItem guide = new ContextMenuItem();
            guide.Name = "Add Guide";
            guide.Id = 2;
            guide.IsEnabled = RendererWrapper.CInterface.XCTimelineControl_SetGuideSlider(TimelineControl);
            list.Add(guide);

            //Remove Guide
            ContextMenuItem removeGuide = new ContextMenuItem();
            removeGuide.Name = "Remove Guide";
            removeGuide.Id = 3;
            removeGuide.IsEnabled = RendererWrapper.CInterface.XCTimelineControl_RemoveGuideSlider(TimelineControl);
            list.Add(removeGuide);

            if (Drawer != null)
                Drawer.DoSliderContextualMenu(list);
        }

        #endregion

        #region Drawer API
        public void StartDrawing()
        {
            if (Drawer != null)
                Drawer.StartDrawing();
        }

        public void EndDrawing()
        {
            if (Drawer != null)
                Drawer.EndDrawing();
        }
        #endregion

        #region Delegate
        public unsafe void DoContextualMenu(int mouseX, int mouseY, UInt64 clickedItemID)
        {
            // Passes the click position and the clicked item id straight to the native timeline
            // list.
            RendererWrapper.CInterface.XCTimelineList_DoContextualMenu(TimelineList, mouseX, mouseY, clickedItemID);
        }

        /// <summary>
        /// The MarshalAs U1 attribute marshals the result as a one-byte bool; the method answers
        /// true on every call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AllowsMultipleSelection()
        {
            return true;
        }

        public unsafe void StartMultiselectionChange()
        {
            // Start and End both pass true to the native list.
            RendererWrapper.CInterface.XCTimelineList_StartMultiselectionChange(TimelineList, true);
        }

        public unsafe void EndMultiselectionChange()
        {
            RendererWrapper.CInterface.XCTimelineList_EndMultiselectionChange(TimelineList, true);
        }

        public unsafe void RebuildPlatformList()
        {
            // The drawer rebuilds its list first, then the native list is flushed. Each step is
            // skipped on its own when its target is null.
            if (Drawer != null)
                Drawer.RebuildPlatformList();
            if (TimelineList != null)
                RendererWrapper.CInterface.XCTimelineList_Flush(TimelineList);
        }


        public unsafe void AddItem(XCTimelineListItemData *inItem)
        {
            // The native item is converted to a TimelineNode only when a drawer exists.
            if (Drawer != null)
                Drawer.AddItem(ConvertXCTimelineToNode(inItem));
        }
        #endregion

        public void RemoveSelectedElement()
        {
            if (Drawer != null)
                Drawer.RemoveSelectedElement();
        }

        public void CollapseAll()
        {
            if (Drawer != null)
                Drawer.CollapseAll();
        }
        
        #region Properties
        /// <summary>
        /// The private properties wrap the raw fields with no extra logic, and every null check
        /// above reads through them.
        /// </summary>
        private unsafe WCTimelineList* TimelineList
        {
            get { return timelineList; }
            set { timelineList = value; }
        }

        private unsafe WCScenarioMgr* ScenarioMgr
        {
            get { return scenarioMgr; }
            set { scenarioMgr = value; }
        }

        private unsafe WCTimelineControl* TimelineControl
        {
            get { return timelineControl; }
            set { timelineControl = value; }
        }

        private ITimelineDrawer Drawer
        {
            get { return drawer; }
            set { drawer = value; }
        }

        /// <summary>
        /// Among the calls here, IsWorking gates only Resize. The MarshalAs U1 attributes fix the
        /// bool at one byte when the accessors are marshaled.
        /// </summary>
        private bool IsWorking
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isWorking; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { isWorking = value; }
        }
        #endregion

        #region Champs privés
        /// <summary>
        /// Native pointers; a null one turns the calls guarded on it into no-ops.
        /// </summary>
        private unsafe WCTimelineList* timelineList;

        private unsafe WCScenarioMgr* scenarioMgr;

        private unsafe WCTimelineControl* timelineControl;

        /// <summary>
        /// Set through InstanciateMgr; while null, every drawer-bound call does nothing or returns
        /// zero.
        /// </summary>
        private ITimelineDrawer drawer;

        private bool isWorking;
        #endregion
    }
}
