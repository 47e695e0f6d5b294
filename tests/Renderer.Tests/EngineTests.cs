/*
 * Runs the started engine through the change loop, undo, the dialogs and the lists, with every
 * test in the class sharing one `Engine.Instance`. Each test that listens adds handlers to an
 * engine, sub-inspector or manager event. It then drives a change through a container's
 * `ValidateChange` or a manager command, checks what the handlers recorded, and removes the
 * handlers in `finally` so no later test gets stray calls. Because state carries over between
 * tests, new values are worked out from the current ones rather than fixed. Settings that other
 * tests read back, such as preferences, list order and the open inspector, are put back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Renderer.Tests
{
    // Through the engine's start (Engine.Init): the change loop, the sub-inspector dialogs, the
    // lists and undo, as the program drives them.
    [Collection("Engine")]
    public class EngineTests
    {
        /// <summary>
        /// The fixture holding what the engine sent while it started: inspectors, views, units and
        /// the licence exchange. Only the first test reads it.
        /// </summary>
        private readonly StartedEngine Started;

        /// <summary>
        /// xUnit creates the class anew for each test but passes in the same fixture object every
        /// time.
        /// </summary>
        public EngineTests(StartedEngine inStarted)
        {
            Started = inStarted;
        }

        [Fact]
        public void TheStartMakesTheEngineSendsItsDataAndTheLicenceCheckRefuses()
        {
            // Reflection checks that `Init` filled each public reference-typed property of the
            // engine, skipping `WManagedConfig`. Value-typed properties are skipped too, since
            // they can never be null.
            Engine E = Engine.Instance;
            foreach (PropertyInfo Property in typeof(Engine).GetProperties())
            {
                if (Property.Name != "WManagedConfig" && !Property.PropertyType.IsValueType)
                {
                    Assert.True(Property.GetValue(E) != null, Property.Name);
                }
            }
            // Every public property of the sub-inspector is checked, with no exceptions.
            foreach (PropertyInfo Property in typeof(SubInspector).GetProperties())
            {
                Assert.True(Property.GetValue(E.WSubInspector) != null, Property.Name);
            }
            // The perspective inspector is among those the start opened; the view test later
            // returns the engine to it.
            Assert.Contains(WEInspectorKind.kWEInspectorPerspective, Started.Inspectors);
            Assert.NotEmpty(Started.Views);
            // The list of view names must be non-empty and hold no null or empty name.
            Assert.All(Started.Views, Name => Assert.False(string.IsNullOrEmpty(Name)));
            // `Assert.Single` requires that exactly one unit was sent during the start, and it
            // must equal the unit in the preferences.
            Assert.Equal(E.GetPreferences().Data.mEditFieldUnits, Assert.Single(Started.Units));

            // No licence: the key server finds none, the question comes again, the user quits.
            Assert.False(Started.Answer);
            // Two entries mean the licence question was put twice, with false recorded both times.
            Assert.Equal(new[] { false, false }, Started.DemoOffered);
            // The second message differs from the first, so the question did not simply repeat.
            Assert.NotEqual(Started.Messages[0], Started.Messages[1]);
            // Unanswered, the question ends the check too.
            Assert.False(E.Init());
        }

        [Fact]
        public void AppliedPreferencesGiveTheUnitManagersTheirUnit()
        {
            Engine E = Engine.Instance;
            // Captures the unit so that `finally` can put it back, since the first test compares
            // the start's unit with the preferences.
            WEUnit Unit = E.GetPreferences().Data.mEditFieldUnits;
            // Picks a unit different from the current one: inch, unless inch is already set, in
            // which case foot. For example, foot gives inch and inch gives foot.
            WEUnit Other = Unit == WEUnit.WE_UNIT_INCH ? WEUnit.WE_UNIT_FOOT : WEUnit.WE_UNIT_INCH;
            List<WEUnit> Told = new List<WEUnit>();
            // The list's `Add` serves as the handler, so each raise of the event appends the unit
            // it carried.
            Engine.UpdateUnitTypeHandler Handler = Told.Add;
            E.UIUpdateUnitType += Handler;
            try
            {
                E.GetPreferences().Data.mEditFieldUnits = Other;
                // Applying pushes the written unit both to the new unit manager and, exactly once,
                // to `UIUpdateUnitType`.
                E.ApplyPreferences();

                Assert.Equal(Other, E.GetNewUnitManager().get_unit());
                Assert.Equal(Other, Assert.Single(Told));
            }
            finally
            {
                // The handler comes off before the restoring apply, so the restore is not
                // recorded.
                E.UIUpdateUnitType -= Handler;
                E.GetPreferences().Data.mEditFieldUnits = Unit;
                E.ApplyPreferences();
            }
        }

        [Fact]
        public void ALightPowerChangeComesBackThroughTheEngine()
        {
            WCLightContainer Container = Engine.Instance.LightContainer;
            // Adding 10 guarantees the value differs from whatever power earlier tests left
            // behind.
            double Power = Container.Data.mPowerValue + 10;
            WCLightContainer Updated = null;
            Engine.UpdateLightDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateLightData += Handler;
            try
            {
                Container.Data.mPowerValue = Power;
                // Marks this edit as a step of its own in the undo history.
                Container.Data.mUndoable = true;
                // The check of `Updated` straight afterwards shows the engine raises
                // `UIUpdateLightData` before `ValidateChange` returns.
                Assert.True(Container.ValidateChange(LightData.WELightAction.kChangePower));

                // The engine sends back the same container object, so the value read back is the
                // one written into it.
                Assert.Same(Container, Updated);
                Assert.Equal(Power, Updated.Data.mPowerValue);
            }
            finally
            {
                Engine.Instance.UIUpdateLightData -= Handler;
            }
        }

        [Fact]
        public void UndoPutsTheOldValueBackAndRedoTheNewOne()
        {
            WCLightContainer Container = Engine.Instance.LightContainer;
            UndoRedo History = Engine.Instance.WUndoRedo;
            double Old = Container.Data.mPowerValue;
            int Told = 0;
            // Counts every raise of `UIUpdateUndoRedo` during the change, the undo and the redo.
            UndoRedo.UpdateUndoRedoHandler Handler = () => Told++;
            History.UIUpdateUndoRedo += Handler;
            try
            {
                Container.Data.mPowerValue = Old + 5;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(LightData.WELightAction.kChangePower));
                Assert.True(History.CanUndo());
                // Right after a new undoable step there is nothing to redo.
                Assert.False(History.CanRedo());

                History.Undo();
                // Undo writes the old power back into the container that the inspector holds.
                Assert.Equal(Old, Container.Data.mPowerValue);
                Assert.True(History.CanRedo());

                History.Redo();
                Assert.Equal(Old + 5, Container.Data.mPowerValue);
                // Three raises in all across the change, the undo and the redo. The power is left
                // at `Old + 5`, which is harmless because the other tests read the current value.
                Assert.Equal(3, Told);
            }
            finally
            {
                History.UIUpdateUndoRedo -= Handler;
            }
        }

        [Fact]
        public void ChangesThatAreNotUndoableMakeOneStepWithTheNextOneThatIs()
        {
            WCLightContainer Container = Engine.Instance.LightContainer;
            double Old = Container.Data.mPowerValue;
            // A slider drag: the values on the way, then the last one.
            foreach (double Power in new[] { Old + 1, Old + 2, Old + 3 })
            {
                Container.Data.mPowerValue = Power;
                // Only the last value is undoable: `Old + 1` and `Old + 2` give false and `Old +
                // 3` gives true.
                Container.Data.mUndoable = Power == Old + 3;
                Assert.True(Container.ValidateChange(LightData.WELightAction.kChangePower));
            }

            // One undo returns to `Old`, not to `Old + 2`, so the two non-undoable values joined
            // the final step.
            Engine.Instance.WUndoRedo.Undo();

            Assert.Equal(Old, Container.Data.mPowerValue);
        }

        [Fact]
        public void TheFogDialogOpensTakesAChangeAndCloses()
        {
            SubInspector Sub = Engine.Instance.WSubInspector;
            WCFogContainer Container = Sub.FogContainer;
            List<string> Told = new List<string>();
            // The three handlers record tagged strings into one list, so `Told` keeps the order of
            // events across all of them.
            SubInspector.UpdateOpeningHandler Opening = Type => Told.Add("open " + Type);
            SubInspector.UpdateFogParamHandler Fog = c => Told.Add("fog " + c.Data.mStartDistanceValue);
            SubInspector.UpdateClosedHandler Closed = () => Told.Add("closed");
            Sub.UIUpdateOpening += Opening;
            Sub.UIUpdateFogParam += Fog;
            Sub.UIUpdateClosed += Closed;
            try
            {
                // Opening raises `UIUpdateOpening` with the enum's name, then sends the fog data
                // unchanged, giving "open Fog" and then "fog" with the old distance.
                Sub.ShowSubInspector(SubInspector.SubInspectorType.Fog);
                Assert.True(Container.mIsOpen);
                double Distance = Container.Data.mStartDistanceValue + 25;
                Container.Data.mStartDistanceValue = Distance;
                Assert.True(Container.ValidateChange(FogData.WEFogAction.kChangeStartDistance));
                // Closing with OK raises `UIUpdateClosed` and marks the container as not open.
                Sub.Close(SubInspector.SubInspectorType.Fog, SubInspector.WEDialogClosingAction.eOK);
                // Closed, the dialog's data no longer reaches the interface.
                Container.ChangeFogPickingMode();

                Assert.False(Container.mIsOpen);
                // Exactly four events occurred: the open, the data as it was, the edited data and
                // the close. The picking-mode call after closing added nothing.
                Assert.Equal(new[] { "open Fog", "fog " + (Distance - 25), "fog " + Distance, "closed" }, Told);
                // OK keeps the edited distance, unlike the cancelled dialog in the ground test.
                Assert.Equal(Distance, Container.Data.mStartDistanceValue);
            }
            finally
            {
                Sub.UIUpdateOpening -= Opening;
                Sub.UIUpdateFogParam -= Fog;
                Sub.UIUpdateClosed -= Closed;
            }
        }

        [Fact]
        public void TheForegroundDialogOpensAsTheForegroundTakesABrightnessAndCloses()
        {
            SubInspector Sub = Engine.Instance.WSubInspector;
            WCBackForegroundContainer Container = Sub.BackForegroundContainer;
            List<string> Told = new List<string>();
            // What VMDialogForeground reads: an open dialog whose data names the foreground.
            SubInspector.UpdateBackForegroundParamHandler Foreground = c => Told.Add(c.mIsOpen + " " + c.Data.mDialogType + " " + c.Data.mForegroundBrightnessValue);
            SubInspector.UpdateClosedHandler Closed = () => Told.Add("closed");
            Sub.UIUpdateBackForegroundParam += Foreground;
            Sub.UIUpdateClosed += Closed;
            try
            {
                Sub.ShowSubInspector(SubInspector.SubInspectorType.Foreground);
                int Old = Container.Data.mForegroundBrightnessValue;
                // Moves the brightness one step: down unless it already sits at the minimum,
                // otherwise up. For example, 5 gives 4, and a value equal to the minimum gives
                // minimum + 1.
                int Brightness = Old > Container.Data.mForegroundBrightnessMin ? Old - 1 : Old + 1;
                Container.Data.mForegroundBrightnessValue = Brightness;
                Assert.True(Container.ValidateChange(BackForegroundData.WEViewAction.kChangeViewForegroundBrightness));
                Sub.Close(SubInspector.SubInspectorType.Foreground, SubInspector.WEDialogClosingAction.eOK);

                Assert.False(Container.mIsOpen);
                // Two data updates, both sent while open and naming `eForeground`: the old
                // brightness on opening, then the new one. The bools print as "True".
                Assert.Equal(new[] { "True eForeground " + Old, "True eForeground " + Brightness, "closed" }, Told);
            }
            finally
            {
                Sub.UIUpdateBackForegroundParam -= Foreground;
                Sub.UIUpdateClosed -= Closed;
            }
        }

        [Fact]
        public void ACancelledDialogGetsBackTheDataItOpenedWith()
        {
            SubInspector Sub = Engine.Instance.WSubInspector;
            WCGroundContainer Container = Sub.GroundContainer;
            Sub.ShowSubInspector(SubInspector.SubInspectorType.Ground);
            double Altitude = Container.Data.mGroundAltitudeValue;
            Container.Data.mGroundAltitudeValue = Altitude - 3;
            // The edit is accepted while the dialog is open, so cancelling has something to undo.
            Assert.True(Container.ValidateChange(GroundData.WEGroundAction.kChangeAltitudeEdit));

            // Cancelling throws away the edit made since the dialog opened.
            Sub.Close(SubInspector.SubInspectorType.Ground, SubInspector.WEDialogClosingAction.eCancel);
            Sub.ShowSubInspector(SubInspector.SubInspectorType.Ground);
            // Reopening and closing with OK does not bring back the cancelled value; the altitude
            // is the one the dialog first opened with.
            Sub.Close(SubInspector.SubInspectorType.Ground, SubInspector.WEDialogClosingAction.eOK);

            Assert.Equal(Altitude, Container.Data.mGroundAltitudeValue);
        }

        [Fact]
        public void TheRenderSizeCommandComesBackThroughTheOpenDialog()
        {
            SubInspector Sub = Engine.Instance.WSubInspector;
            WCRenderParamContainer Container = Sub.RenderParamContainer;
            int Updates = 0;
            SubInspector.UpdateRenderParamHandler Handler = c => Updates++;
            Sub.UIUpdateRenderParam += Handler;
            try
            {
                Sub.ShowSubInspector(SubInspector.SubInspectorType.RenderParam);
                int Width = Container.Data.mWidth;

                // Doubling goes through the open dialog's container and is sent back through
                // `UIUpdateRenderParam`.
                Container.MultiplySize();

                Assert.Equal(2 * Width, Container.Data.mWidth);
                // Two updates were counted over the opening and the doubling.
                Assert.Equal(2, Updates);
                // Halving restores the width that later tests will see.
                Container.DivideSize();
                Assert.Equal(Width, Container.Data.mWidth);
            }
            finally
            {
                // Closes in `finally` so the dialog is not left open for other tests if an
                // assertion fails.
                Sub.Close(SubInspector.SubInspectorType.RenderParam, SubInspector.WEDialogClosingAction.eOK);
                Sub.UIUpdateRenderParam -= Handler;
            }
        }

        [Fact]
        public void ALightAddedThroughTheManagerComesBackInTheListAndTheInspector()
        {
            LightMgr Lights = Engine.Instance.WLightMgr;
            List<string> Told = new List<string>();
            List<LightNode> Nodes = new List<LightNode>();
            // Each list rebuild starts with a reset that empties `Nodes`, so `Nodes` always
            // mirrors the latest full list.
            LightMgr.OnResetLightHandler Reset = () => { Told.Add("reset"); Nodes.Clear(); };
            LightMgr.OnAddLightItemHandler Add = Node => { Told.Add("add"); Nodes.Add(Node); };
            LightMgr.OnEndLightHandler End = () => Told.Add("end");
            Engine.UpdateLightDataHandler Shown = c => Told.Add("shown " + c.Data.mName);
            Lights.OnResetLight += Reset;
            Lights.OnAddLightItem += Add;
            Lights.OnEndLight += End;
            Engine.Instance.UIUpdateLightData += Shown;
            try
            {
                // The list in alphabetical order: the lights come back sorted under their group.
                Lights.SetListOrder(LightMgr.WEListOrder.kAlphabetical);
                // Changing the order rebuilds the list, which fills `Nodes`; the first item of
                // light type is then taken.
                LightNode Light = Nodes.Find(Node => Node.Type == LightData.WEListItemType.eLight);
                Assert.True(Lights.ShouldSelectItem(Light.ID, false));
                Lights.SelectLight(new List<LightNode> { Light }, new List<LightNode>());
                Assert.True(Lights.CanAddLight());
                int Count = Nodes.Count;
                // Cleared so that only the events caused by duplicating are checked.
                Told.Clear();

                Lights.Duplicate();

                // Duplicating rebuilds the whole list, starting with a reset.
                Assert.Equal("reset", Told[0]);
                Assert.Equal(Count + 1, Nodes.Count);
                // The copy is the item that comes back selected.
                LightNode Copy = Nodes.Find(Node => Node.IsSelected);
                Assert.Equal(Light.ParentID, Copy.ParentID);
                Assert.NotEqual(Light.Name, Copy.Name);
                // Apart from the item additions, the events run reset, end of list, and then the
                // inspector showing the copy's data.
                Assert.Equal(new[] { "reset", "end", "shown " + Copy.Name }, Told.FindAll(Told => !Told.StartsWith("add")));

                // Deletes the selected copy, which returns the list to its earlier size.
                Lights.Delete();
                Assert.Equal(Count, Nodes.Count);
                Assert.DoesNotContain(Nodes, Node => Node.ID == Copy.ID);
            }
            finally
            {
                // Puts the standard order back for later tests.
                Lights.SetListOrder(LightMgr.WEListOrder.kStandard);
                Lights.OnResetLight -= Reset;
                Lights.OnAddLightItem -= Add;
                Lights.OnEndLight -= End;
                Engine.Instance.UIUpdateLightData -= Shown;
            }
        }

        [Fact]
        public void ARenameThroughTheListReachesTheInspectorAndIsUndone()
        {
            PanoramaV2Mgr Panoramas = Engine.Instance.WPanoramaV2Mgr;
            List<PanoramaV2Node> Nodes = new List<PanoramaV2Node>();
            PanoramaV2Node Refreshed = null;
            // No reset handler is attached here, so `Nodes` gathers every item that was added.
            PanoramaV2Mgr.OnAddPanoramaV2ItemHandler Add = Nodes.Add;
            PanoramaV2Mgr.OnRefreshPanoramaV2ItemHandler Refresh = Node => Refreshed = Node;
            Panoramas.OnAddPanoramaV2Item += Add;
            Panoramas.OnRefreshPanoramaV2Item += Refresh;
            try
            {
                // Only the items whose name holds the text, and what leads to them.
                Panoramas.SetInputText("2");
                // Exactly one item of node type matches the filter text.
                PanoramaV2Node Node = Assert.Single(Nodes, Item => Item.mType == PanoramaV2Data.WEListItemType.ePanoramaV2Node);
                // Exactly one item of panorama type was added, and it is the parent of the
                // matching node.
                Assert.Equal(Node.ParentID, Assert.Single(Nodes, Item => Item.mType == PanoramaV2Data.WEListItemType.ePanoramaV2).ID);
                Panoramas.SelectPanoramaV2(new List<PanoramaV2Node> { Node }, new List<PanoramaV2Node>());
                Assert.True(Panoramas.ShouldEditItem(Node.ID));

                Panoramas.ChangeItemName(Node.ID, "Terrace");

                // The renamed item is sent back through `OnRefreshPanoramaV2Item`, and the
                // inspector's container carries the new name as well.
                Assert.Equal("Terrace", Refreshed.Name);
                Assert.Equal("Terrace", Engine.Instance.PanoramaV2Container.Data.mViewNameString);
                // The rename is a single undo step that restores the name in both the list item
                // and the inspector.
                Engine.Instance.WUndoRedo.Undo();
                Assert.Equal(Node.Name, Refreshed.Name);
                Assert.Equal(Node.Name, Engine.Instance.PanoramaV2Container.Data.mViewNameString);
            }
            finally
            {
                // An empty filter text brings back the whole list.
                Panoramas.SetInputText(string.Empty);
                Panoramas.OnAddPanoramaV2Item -= Add;
                Panoramas.OnRefreshPanoramaV2Item -= Refresh;
            }
        }

        [Fact]
        public void AViewInspectorOpensOnItsViewAndTheLastViewOfAKindStays()
        {
            ThumbnailMgr Views = Engine.Instance.WThumbnailMgr;
            List<ThumbnailNode> Shown = null;
            WEInspectorKind Inspector = WEInspectorKind.kWEInspectorNo;
            // Stores a copy, so `Shown` holds the items of that particular refresh.
            ThumbnailMgr.OnThumbnailRefreshListHandler List = Nodes => Shown = new List<ThumbnailNode>(Nodes);
            Engine.UpdateInspectorHandler Opened = (Kind, Show) => Inspector = Kind;
            Views.OnThumbnailRefreshList += List;
            Engine.Instance.UIUpdateInspector += Opened;
            try
            {
                // Switching to the parallel inspector raises `UIUpdateInspector` with that kind
                // and refreshes the thumbnails.
                Engine.Instance.SetInspector(WEInspectorKind.kWEInspectorOrtho, true);

                Assert.Equal(WEInspectorKind.kWEInspectorOrtho, Inspector);
                ThumbnailNode Parallel = Assert.Single(Shown);
                Assert.True(Parallel.IsSelected);
                Assert.Equal(Parallel.Name, Engine.Instance.ParallelContainer.Data.mViewNameString);
                // The only view of its kind cannot be deleted.
                Assert.False(Views.CanDeleteSelectedItems());
                Views.Duplicate();
                Assert.Equal(2, Shown.Count);
                // Once there is a second view, the selected one can be deleted.
                Assert.True(Views.CanDeleteSelectedItems());
                Views.Delete();
                // The view left after deleting is the original one, and the inspector still shows
                // its name.
                Assert.Equal(Parallel.ID, Assert.Single(Shown).ID);
                Assert.Equal(Parallel.Name, Engine.Instance.ParallelContainer.Data.mViewNameString);
            }
            finally
            {
                // Returns to the perspective inspector that the start left open.
                Engine.Instance.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                Views.OnThumbnailRefreshList -= List;
                Engine.Instance.UIUpdateInspector -= Opened;
            }
        }
    }
}
