/*
 * Checks the notifications and results that the engine gives the main program besides plain edits,
 * by subscribing the same kind of handlers the UI would and driving the engine through its public
 * calls. Most tests run inside InAFolder, which saves the current scene to a temp file first and
 * reopens it afterwards, so that scene changes do not carry over to the next test on the shared
 * engine. Each handler is removed in a finally block, and tests that switch the inspector put the
 * perspective one back. Lists filled by handlers are compared as sorted copies where the engine's
 * order is not part of the check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;
using BATCH_BatchWrapper;
using Xunit;

namespace Renderer.Tests
{
    // What the render engine answers the main program besides the changes: the preview's frames,
    // the list of an inspector shown, the relocation of missing media, the reference document,
    // object files, the views that the batch adds and the object that create object makes. Each
    // test keeps the scene it found.
    [Collection("Engine")]
    public class SceneAnswersTests
    {
        /// <summary>
        /// The fixture argument is not used in the body; asking for it makes xUnit start the engine
        /// once for the collection.
        /// </summary>
        public SceneAnswersTests(StartedEngine inStarted)
        {
        }

        /// <summary>
        /// Runs Job with a folder of its own, the scene saved before and opened again after.
        /// </summary>
        private static void InAFolder(Action<string> Job)
        {
            string Folder = Path.Combine(Path.GetTempPath(), "RendererScene_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Document Document = Engine.Instance.WDocument;
            string Before = Path.Combine(Folder, "Before.atl");
            // The save comes before the try: if it fails, the job never runs and there is nothing
            // to restore.
            Assert.True(Document.SaveAs(Before));
            try
            {
                Job(Folder);
            }
            finally
            {
                // Reopening Before.atl brings the scene back; Close follows so that the engine
                // holds no document inside the folder that is deleted next.
                Document.Open(Before);
                Document.Close();
                Directory.Delete(Folder, true);
            }
        }

        [Fact]
        public void ADragInThePreviewSendsFramesOfThePreviewsSize()
        {
            Engine E = Engine.Instance;
            E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
            // The area that the main window gives the preview: it takes the rendering's ratio in it.
            E.WCamera.Resize(640, 400);
            List<string> Frames = new List<string>();
            Engine.UpdateImageHandler Handler = Bitmap =>
            {
                // Only the frame's size is recorded, and the Image is disposed right away.
                using (System.Drawing.Image Frame = System.Drawing.Image.FromHbitmap(Bitmap))
                {
                    Frames.Add(Frame.Width + "x" + Frame.Height);
                }
            };
            E.UIUpdateImage += Handler;
            try
            {
                E.WCamera.MouseDown(EventWatcher.MouseButton.Left, new Point(100, 100), 1);
                E.WCamera.MouseMove(EventWatcher.MouseButton.Left, new Point(130, 100));
                E.WCamera.MouseUp(EventWatcher.MouseButton.Left, new Point(160, 100), true);

                // Frames sent during the undo are counted and size-checked as well.
                E.WUndoRedo.Undo();

                // In a 640 × 400 area the frame keeps the rendering's ratio, so it is expected to
                // fill the height and be narrower than 640.
                Assert.True(E.WCamera.Width < 640 && E.WCamera.Height == 400);
                // At least three frames are expected from the gesture and the undo, and each one
                // must have the preview's current size.
                Assert.True(Frames.Count >= 3);
                Assert.All(Frames, Frame => Assert.Equal(E.WCamera.Width + "x" + E.WCamera.Height, Frame));
            }
            finally
            {
                E.UIUpdateImage -= Handler;
            }
        }

        [Fact]
        public void AfterAnOpenTheLightsInspectorShownGivesItsListToTheListMadeThen()
        {
            InAFolder(Folder =>
            {
                Engine E = Engine.Instance;
                // Reopening the saved scene is the condition under test: the light list must reach
                // a handler that is subscribed only when the inspector is shown after the open.
                Assert.True(E.WDocument.Open(Path.Combine(Folder, "Before.atl")));
                List<LightNode> Lights = new List<LightNode>();
                LightMgr.OnAddLightItemHandler Add = Lights.Add;
                // As UCMain.SwitchList makes the list's view model when the inspector is first shown.
                Engine.UpdateInspectorHandler Shown = (Kind, Show) =>
                {
                    // The handler is added only when the lights inspector is shown, so Lights can
                    // collect only the items sent after this notification.
                    if (Kind == WEInspectorKind.kWEInspectorLight && Show) { E.WLightMgr.OnAddLightItem += Add; }
                };
                E.UIUpdateInspector += Shown;
                try
                {
                    E.SetInspector(WEInspectorKind.kWEInspectorLight, true);

                    // Both a single light and a light group must be in the list.
                    Assert.Contains(Lights, Node => Node.Type == LightData.WEListItemType.eLight);
                    Assert.Contains(Lights, Node => Node.Type == LightData.WEListItemType.eLightGroup);
                }
                finally
                {
                    E.UIUpdateInspector -= Shown;
                    E.WLightMgr.OnAddLightItem -= Add;
                    // Switches back to the perspective inspector, so the next test starts where
                    // the others expect.
                    E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                }
            });
        }

        [Fact]
        public void OpeningADocumentWhoseMediaWasMovedAwayAsksForItsRelocation()
        {
            InAFolder(Folder =>
            {
                Engine E = Engine.Instance;
                string Media = Path.Combine(Folder, "Chair.atlo");
                string House = Path.Combine(Folder, "House.atl");
                File.WriteAllText(Media, "<Object />");
                int Asked = 0;
                Document.OnShowRelocationHandler Ask = () => Asked++;
                E.WDocument.OnShowRelocation += Ask;
                try
                {
                    // Dropping the file onto the preview puts the media into the scene, so the
                    // saved House.atl refers to Chair.atlo.
                    E.WCamera.FileDrop(Media, new Point(10, 10));
                    Assert.True(E.WDocument.SaveAs(House));
                    Assert.True(E.WDocument.Open(House));
                    // While the media is still in place, reopening must not ask for relocation.
                    Assert.Equal(0, Asked);

                    Directory.CreateDirectory(Path.Combine(Folder, "Moved"));
                    // Moving the file leaves the saved path pointing at nothing, and the next open
                    // must raise OnShowRelocation exactly once.
                    File.Move(Media, Path.Combine(Folder, "Moved", "Chair.atlo"));
                    Assert.True(E.WDocument.Open(House));

                    Assert.Equal(1, Asked);
                }
                finally
                {
                    E.WDocument.OnShowRelocation -= Ask;
                }
            });
        }

        [Fact]
        public void AReferenceDocumentsLightsReplaceTheDocumentsAndATextFileIsRefused()
        {
            InAFolder(Folder =>
            {
                Engine E = Engine.Instance;
                string Reference = Path.Combine(Folder, "Reference.atl");
                List<string> Lights = new List<string>();
                int Resets = 0;
                // Each reset clears the list, so after a reload Lights holds only the lights sent
                // since the last reset.
                LightMgr.OnResetLightHandler Reset = () => { Resets++; Lights.Clear(); };
                LightMgr.OnAddLightItemHandler Add = Node => Lights.Add(Node.Name);
                E.WLightMgr.OnResetLight += Reset;
                E.WLightMgr.OnAddLightItem += Add;
                try
                {
                    // The reference: the scene with a light renamed.
                    E.WLightMgr.ChangeItemName(FirstLight(), "Reference lamp");
                    Assert.True(E.WDocument.SaveAs(Reference));
                    // Showing the light inspector fills Lights from the reference scene, and a
                    // copy is kept as the expected list.
                    E.SetInspector(WEInspectorKind.kWEInspectorLight, true);
                    List<string> Referenced = new List<string>(Lights);
                    // Reopening the original scene leaves out the renamed light.
                    Assert.True(E.WDocument.Open(Path.Combine(Folder, "Before.atl")));
                    Assert.DoesNotContain("Reference lamp", Lights);

                    // Only the first two flags are set; with these, the test expects the
                    // reference's lights in the same order.
                    Assert.True(E.WDocument.UseReferenceFile(Reference, true, true, false, false, false, false, false, false, false));

                    Assert.Equal(Referenced, Lights);
                    string Document = Path.Combine(Folder, "House.atl");
                    Assert.True(E.WDocument.SaveAs(Document));
                    XmlDocument Saved = new XmlDocument();
                    Saved.Load(Document);
                    // The saved document must record the full path of the reference in the File
                    // attribute of its Reference element.
                    Assert.Equal(Reference, Saved.SelectSingleNode("/Document/Reference/@File").Value);

                    string Notes = Path.Combine(Folder, "Notes.atl");
                    File.WriteAllText(Notes, "not a document");
                    // Resets is set to zero so the count below shows only what the refused file
                    // did: a failed UseReferenceFile must not reset the light list, even with
                    // every flag set.
                    Resets = 0;
                    Assert.False(E.WDocument.UseReferenceFile(Notes, true, true, true, true, true, true, true, true, true));
                    Assert.Equal(0, Resets);
                }
                finally
                {
                    E.WLightMgr.OnResetLight -= Reset;
                    E.WLightMgr.OnAddLightItem -= Add;
                    E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                }
            });
        }

        /// <summary>
        /// Shows the light inspector with a temporary handler and returns the ID of the first
        /// eLight item sent; the ?? keeps the first one found. If the scene has no light, Light
        /// stays null and reading its ID throws.
        /// </summary>
        private static ulong FirstLight()
        {
            LightNode Light = null;
            LightMgr.OnAddLightItemHandler Add = Node => Light = Light ?? (Node.Type == LightData.WEListItemType.eLight ? Node : null);
            Engine.Instance.WLightMgr.OnAddLightItem += Add;
            Engine.Instance.SetInspector(WEInspectorKind.kWEInspectorLight, true);
            Engine.Instance.WLightMgr.OnAddLightItem -= Add;
            return Light.ID;
        }

        [Fact]
        public void AnExportedObjectFileMergesAndOpensAsItsObjectsInTheirLayer()
        {
            InAFolder(Folder =>
            {
                Engine E = Engine.Instance;
                List<ObjectNode> Layers = new List<ObjectNode>();
                List<ObjectNode> Objects = new List<ObjectNode>();
                // The method groups are kept in locals so that the same delegate instances can be
                // removed in the finally block.
                ObjectMgr.OnResetLayerHandler ResetLayers = Layers.Clear;
                ObjectMgr.OnAddLayerItemHandler AddLayer = Layers.Add;
                ObjectMgr.OnResetObjectHandler ResetObjects = Objects.Clear;
                ObjectMgr.OnAddObjectItemHandler AddObject = Objects.Add;
                E.WObjectMgr.OnResetLayer += ResetLayers;
                E.WObjectMgr.OnAddLayerItem += AddLayer;
                E.WObjectMgr.OnResetObject += ResetObjects;
                E.WObjectMgr.OnAddObjectItem += AddObject;
                try
                {
                    E.SetInspector(WEInspectorKind.kWEInspectorObject, true);
                    // The selected objects are exported, all of them when none is.
                    List<ObjectNode> Exported = Objects.FindAll(Node => Node.IsSelected);
                    // Example: with 2 of 5 objects selected, 2 are exported; with none selected,
                    // all 5 are.
                    Exported = Exported.Count > 0 ? Exported : new List<ObjectNode>(Objects);
                    int Count = Objects.Count;
                    string Set = Path.Combine(Folder, "Set.atlo");
                    E.WDocument.ExportAsObject(Set, Document.WEObjectPlacement.kVertical, -1, false, false);

                    // Merging adds one layer named after the file, Set, with one child per
                    // exported object, and the total grows by that count.
                    Assert.True(E.WDocument.Merge(Set));
                    ObjectNode Merged = Assert.Single(Layers, Node => Node.Name == "Set");
                    Assert.Equal(Exported.Count, Objects.FindAll(Node => Node.ParentID == Merged.ID).Count);
                    Assert.Equal(Count + Exported.Count, Objects.Count);

                    // Opening the object file as a document gives the single layer Set, whose
                    // children are exactly the exported objects; names are sorted because their
                    // order is not checked.
                    Assert.True(E.WDocument.Open(Set));
                    ObjectNode Opened = Assert.Single(Layers);
                    Assert.Equal("Set", Opened.Name);
                    List<string> Names = Exported.ConvertAll(Node => Node.Name);
                    List<string> Parts = Objects.ConvertAll(Node => Node.Name);
                    Names.Sort();
                    Parts.Sort();
                    Assert.Equal(Names, Parts);
                    Assert.All(Objects, Node => Assert.Equal(Opened.ID, Node.ParentID));
                }
                finally
                {
                    E.WObjectMgr.OnResetLayer -= ResetLayers;
                    E.WObjectMgr.OnAddLayerItem -= AddLayer;
                    E.WObjectMgr.OnResetObject -= ResetObjects;
                    E.WObjectMgr.OnAddObjectItem -= AddObject;
                    E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                }
            });
        }

        [Fact]
        public void CreateObjectMakesTheObjectOfThePickedFacesInItsLayerAndTheDocumentKeepsIt()
        {
            InAFolder(Folder =>
            {
                Engine E = Engine.Instance;
                SubInspector S = E.WSubInspector;
                List<ObjectNode> Layers = new List<ObjectNode>();
                List<ObjectNode> Nodes = new List<ObjectNode>();
                ObjectMgr.OnResetLayerHandler ResetLayers = Layers.Clear;
                ObjectMgr.OnAddLayerItemHandler AddLayer = Layers.Add;
                ObjectMgr.OnResetObjectHandler Reset = Nodes.Clear;
                ObjectMgr.OnAddObjectItemHandler Add = Nodes.Add;
                WCCreateObjectContainer Dialog = null;
                SubInspector.UpdateCreateObjectParamHandler Update = Container => Dialog = Container.mIsOpen ? Container : Dialog;
                E.WObjectMgr.OnResetLayer += ResetLayers;
                E.WObjectMgr.OnAddLayerItem += AddLayer;
                E.WObjectMgr.OnResetObject += Reset;
                E.WObjectMgr.OnAddObjectItem += Add;
                S.UIUpdateCreateObjectParam += Update;
                try
                {
                    E.SetInspector(WEInspectorKind.kWEInspectorObject, true);
                    // The first plain object, rather than a layer, is selected alone, and every
                    // other node is passed as the second list.
                    ObjectNode Picked = Nodes.Find(Node => Node.Type == LayerData.WEListItemType.eObject);
                    E.WObjectMgr.SelectObject(new List<ObjectNode> { Picked }, Nodes.FindAll(Node => Node != Picked));
                    // Update keeps the container only while mIsOpen is true, so Dialog holds the
                    // open dialog's state; OK stays disabled until faces are picked.
                    S.ShowSubInspector(SubInspector.SubInspectorType.CreateObject);
                    Assert.False(Dialog.Data.mOkState);

                    // As VMDialogCreateObject does: the layer into Data, then a mode picks the
                    // selected object's faces; OK takes the name and file of the save dialog.
                    int Layer = Dialog.Data.mLayerList.Count - 1;
                    Dialog.Data.mLayerListIndex = Layer;
                    Dialog.SetSelectionMode(CreateObjectData.WESelectionMode.eObject);
                    Assert.True(Dialog.Data.mOkState);
                    string Crate = Path.Combine(Folder, "Crate.atlo");
                    Dialog.Data.mFilePath = Crate;
                    Dialog.Data.mCurrentName = "Crate";
                    // Closing with eOK is what makes the object: a Crate node under the chosen
                    // layer, and the file Crate.atlo.
                    S.Close(SubInspector.SubInspectorType.CreateObject, SubInspector.WEDialogClosingAction.eOK);

                    ObjectNode Made = Assert.Single(Nodes, Node => Node.Name == "Crate");
                    Assert.Equal(Dialog.Data.mLayerList[Layer], Layers.Find(Node => Node.ID == Made.ParentID).Name);
                    Assert.True(File.Exists(Crate));
                    string House = Path.Combine(Folder, "House.atl");
                    // The made object must survive a save and a reopen in the same layer.
                    Assert.True(E.WDocument.SaveAs(House));
                    Assert.True(E.WDocument.Open(House));
                    E.SetInspector(WEInspectorKind.kWEInspectorObject, true);
                    Assert.Single(Nodes, Node => Node.Name == "Crate" && Node.ParentID == Made.ParentID);
                }
                finally
                {
                    E.WObjectMgr.OnResetLayer -= ResetLayers;
                    E.WObjectMgr.OnAddLayerItem -= AddLayer;
                    E.WObjectMgr.OnResetObject -= Reset;
                    E.WObjectMgr.OnAddObjectItem -= Add;
                    S.UIUpdateCreateObjectParam -= Update;
                    E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                }
            });
        }

        [Fact]
        public void AddAllViewsQueuesTheDocumentsPerspectivesThatAreNotQueuedYet()
        {
            InAFolder(Folder =>
            {
                // A config folder of the test's own, so the queue file read below holds only what
                // this test adds.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
                Engine E = Engine.Instance;
                List<string> Perspectives = new List<string>();
                // Each refresh replaces the whole list with the names of the thumbnails sent, so
                // Perspectives holds the latest list.
                ThumbnailMgr.OnThumbnailRefreshListHandler List = Nodes => Perspectives = new List<ThumbnailNode>(Nodes).ConvertAll(Node => Node.Name);
                E.WThumbnailMgr.OnThumbnailRefreshList += List;
                try
                {
                    // Three perspectives, of which the current one is queued from the final window.
                    E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                    // Duplicate is called until three perspectives exist, at most three times.
                    // Example: starting with one perspective, two calls are made.
                    for (int i = 0; i < 3 && Perspectives.Count < 3; i++) { E.WThumbnailMgr.Duplicate(); }
                    Assert.Equal(3, Perspectives.Count);
                    string Document = Path.Combine(Folder, "House.atl");
                    Assert.True(E.WDocument.SaveAs(Document));
                    // One view is queued by hand first, so AddAllViews must add the other two and
                    // must not add a second task for this one.
                    WCBatchTaskMgr.Instance.AddTask(E.WDocument.GetAutoViewData(), Path.Combine(Folder, "Out.png"), "png", (int)E.WCameraFinal.GetRendererType());

                    // As the batch windows' AddViews do it.
                    WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.ePerspective);

                    XmlDocument Queue = new XmlDocument();
                    Queue.Load(Path.Combine(WCTools.Helpers.GetConfigFolder(), "BatchQueue.xml"));
                    List<string> Queued = new List<string>();
                    // Only this document's tasks are read, so the check holds whatever else the
                    // queue contains.
                    foreach (XmlNode Task in Queue.SelectNodes(string.Format("/BatchQueueFile/Tasks/BatchTask[Document='{0}']", Document)))
                    {
                        Assert.Equal("ePerspective", Task["ViewType"].InnerText);
                        Queued.Add(Task["ViewName"].InnerText);
                    }
                    Perspectives.Sort();
                    Queued.Sort();
                    Assert.Equal(Perspectives, Queued);
                }
                finally
                {
                    E.WThumbnailMgr.OnThumbnailRefreshList -= List;
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                }
            });
        }
    }
}
