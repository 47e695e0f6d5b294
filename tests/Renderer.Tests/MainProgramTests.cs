/*
 * Drives the renderer's engine the way the main window does, then checks what comes back:
 * translated texts, a drag in the preview and its undo, unit conversion in the unit boxes, saving
 * and reverting a document, and a batch task written to the queue file. All tests share one engine
 * through the "Engine" collection, so each test undoes what it changes in a finally block:
 * handlers are unsubscribed, documents are closed and temp folders are deleted. Folder names carry
 * a GUID so that a run never meets an earlier run's files.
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
    // Renderer as the main program calls it: its texts, the navigation of the 3D preview, the unit
    // boxes and a rendering queued for the batch.
    [Collection("Engine")]
    public class MainProgramTests
    {
        /// <summary>
        /// The fixture argument is not used in the body; asking for it makes xUnit start the engine
        /// once, before any test of the collection runs.
        /// </summary>
        public MainProgramTests(StartedEngine inStarted)
        {
        }

        [Fact]
        public void ATextComesFromTheBuiltTranslationFileAndAnUnknownKeyAsItself()
        {
            // translations\Translations_en.xml, which the build puts beside the program (and this test).
            Assert.Equal("Chair.atlo already exists. Replace it?", Engine.Instance.GetPlatformStringMediaAlreadyExists(Path.Combine("Media", "Chair.atlo")));
            // A key that is not in the translation file is expected back unchanged, so a missing
            // text shows its key rather than nothing.
            Assert.Equal("str_Label_NotInTheFile", Engine.Instance.GetPlatformString("str_Label_NotInTheFile"));
        }

        [Fact]
        public void ADragInThePreviewTurnsTheCurrentViewAndIsOneStepOfTheHistory()
        {
            Engine E = Engine.Instance;
            // The perspective inspector is made current first, so the values read from
            // PerspectiveContainer belong to the view that the drag acts on.
            E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
            PerspectiveData Before = E.PerspectiveContainer.Data;
            // The values are copied into locals before the drag, so the baseline for the asserts
            // and for the undo check stays the same whatever the drag does to Data.
            double TargetX = Before.mTargetX, TargetY = Before.mTargetY, PositionX = Before.mPositionX;
            List<double> Targets = new List<double>();
            // Records each target X that the engine publishes, so the last notification can be
            // compared with the final state.
            Engine.UpdatePerspectiveDataHandler Handler = Container => Targets.Add(Container.Data.mTargetX);
            E.UIUpdatePerspectiveData += Handler;
            try
            {
                // Left button down, two moves and up: a 40-pixel horizontal drag made in two
                // 20-pixel steps, all within one gesture.
                E.WCamera.MouseDown(EventWatcher.MouseButton.Left, new Point(100, 100), 1);
                E.WCamera.MouseMove(EventWatcher.MouseButton.Left, new Point(120, 100));
                E.WCamera.MouseMove(EventWatcher.MouseButton.Left, new Point(140, 100));
                E.WCamera.MouseUp(EventWatcher.MouseButton.Left, new Point(140, 100), true);

                // The view turned about its position: the target moved, the position stayed.
                Assert.NotEmpty(Targets);
                // The precision of 6 compares to six decimals, so floating-point noise does not
                // fail the check but a real turn does.
                Assert.NotEqual(TargetX, E.PerspectiveContainer.Data.mTargetX, 6);
                Assert.Equal(PositionX, E.PerspectiveContainer.Data.mPositionX, 6);
                // The last notified target must equal the final state, so the UI is not left
                // showing an intermediate step of the drag.
                Assert.Equal(E.PerspectiveContainer.Data.mTargetX, Targets[Targets.Count - 1], 6);

                // The whole drag is undone at once.
                E.WUndoRedo.Undo();
                // A single Undo must restore both target coordinates; if each MouseMove were its
                // own history step, this would still show the first move's target.
                Assert.Equal(TargetX, E.PerspectiveContainer.Data.mTargetX, 6);
                Assert.Equal(TargetY, E.PerspectiveContainer.Data.mTargetY, 6);
            }
            finally
            {
                // Removes the handler so that later tests on the shared engine do not keep filling
                // this list.
                E.UIUpdatePerspectiveData -= Handler;
            }
        }

        [Fact]
        public void AUnitBoxWritesAndReadsALengthInItsOwnUnit()
        {
            // Two separate managers, so setting the unit of one leaves the other as it was, which
            // the check on Meters.unit below confirms.
            WCUnitManager Meters = Engine.Instance.GetNewUnitManager();
            WCUnitManager Inches = Engine.Instance.GetNewUnitManager();
            Meters.unit = WEUnit.WE_UNIT_METER;
            Meters.precision = 2;
            Inches.unit = WEUnit.WE_UNIT_INCH;

            // 170 cm is shown as 1.70 m; 2.5 inches are read back as 6.35 cm.
            Assert.Equal(1.7.ToString("F2"), Meters.value_2_string(170, false));
            // With the second argument true, the same 170 is expected as the raw value, 170.00,
            // with no conversion to metres.
            Assert.Equal(170.0.ToString("F2"), Meters.value_2_string(170, true));
            double Value;
            // Reading 2.5 in inches gives 6.35, which is 2.5 × 2.54, so values are held in
            // centimetres, the same as the 170 that showed as 1.70 m.
            Assert.Equal(WCUnitManager.WEResult.kValid, Inches.string_2_value(out Value, 2.5.ToString()));
            Assert.Equal(6.35, Value, 6);
            Assert.Equal(WEUnit.WE_UNIT_METER, Meters.unit);

            // A lone minus sign counts as a number still being typed (kIncomplete), while trailing
            // letters make the text kInvalid; filter_numeric_char lets a digit through after "12"
            // and rejects a letter.
            Assert.Equal(WCUnitManager.WEResult.kIncomplete, Meters.string_2_value(out Value, "-"));
            Assert.Equal(WCUnitManager.WEResult.kInvalid, Meters.string_2_value(out Value, "1x"));
            Assert.True(Meters.filter_numeric_char('5', "12"));
            Assert.False(Meters.filter_numeric_char('x', "12"));
        }

        [Fact]
        public void ASavedDocumentComesBackOnRevertAndAFileThatIsNoDocumentIsRefused()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "RendererDocument_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Engine E = Engine.Instance;
            try
            {
                E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                string View = E.PerspectiveContainer.Data.mViewNameString;
                double TargetX = E.PerspectiveContainer.Data.mTargetX;
                // Right after SaveAs the save command is expected to be disabled, because the
                // document has no unsaved change.
                Assert.True(E.WDocument.SaveAs(Path.Combine(Folder, "House.atl")));
                Assert.False(E.WDocument.SaveEnabled());

                // A press and a release 60 pixels apart, with no move in between, must still turn
                // the view and mark the document as changed.
                E.WCamera.MouseDown(EventWatcher.MouseButton.Left, new Point(100, 100), 1);
                E.WCamera.MouseUp(EventWatcher.MouseButton.Left, new Point(160, 100), true);
                Assert.NotEqual(TargetX, E.PerspectiveContainer.Data.mTargetX, 6);
                Assert.True(E.WDocument.SaveEnabled());

                // The inspectors get again the items they showed, as saved.
                E.WDocument.Revert();
                Assert.Equal(View, E.PerspectiveContainer.Data.mViewNameString);
                Assert.Equal(TargetX, E.PerspectiveContainer.Data.mTargetX, 6);
                Assert.False(E.WDocument.SaveEnabled());

                // The file has the document extension but not a document's content: Open must
                // return false and leave the current view in place.
                string NotADocument = Path.Combine(Folder, "Notes.atl");
                File.WriteAllText(NotADocument, "not a document");
                Assert.False(E.WDocument.Open(NotADocument));
                Assert.Equal(View, E.PerspectiveContainer.Data.mViewNameString);
            }
            finally
            {
                // Closes the document so the next test on the shared engine does not start with
                // it.
                E.WDocument.Close();
                Directory.Delete(Folder, true);
            }
        }

        [Fact]
        public void ARenderingQueuedFromTheFinalWindowReachesTheBatchQueueFile()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "RendererBatch_" + Guid.NewGuid().ToString("N"));
            // Points the config folder at the temp folder before anything is queued, so the test
            // reads its own BatchQueue.xml from GetConfigFolder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            string Document = Path.Combine(Folder, "House.atl");
            Directory.CreateDirectory(Folder);
            try
            {
                Engine E = Engine.Instance;
                // The batch renders the document's file: only a saved document can be queued.
                E.WDocument.Close();
                Assert.False(E.WDocument.CanRenderLater());
                Assert.True(E.WDocument.SaveAs(Document));
                Assert.True(E.WDocument.CanRenderLater());

                E.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                string View = E.PerspectiveContainer.Data.mViewNameString;
                string Output = Path.Combine(Folder, "Out", "Front.png");

                // As VMWindowFinal and VMWindowBatch.AddTask do it.
                WCBatchTaskMgr.Instance.AddTask(E.WDocument.GetAutoViewData(), Output, Path.GetExtension(Output).Substring(1), (int)E.WCameraFinal.GetRendererType());

                XmlDocument Queue = new XmlDocument();
                using (FileStream Stream = File.OpenRead(Path.Combine(WCTools.Helpers.GetConfigFolder(), "BatchQueue.xml")))
                {
                    Queue.Load(Stream);
                }
                // Picks the task whose OutputName is Front, that is, the output file name without
                // its folder and extension.
                XmlNode Task = Queue.SelectSingleNode("/BatchQueueFile/Tasks/BatchTask[OutputName='Front']");
                Assert.NotNull(Task);
                Assert.Equal(View, Task["ViewName"].InnerText);
                Assert.Equal(Document, Task["Document"].InnerText);
                Assert.Equal("ePerspective", Task["ViewType"].InnerText);
                // The output is split into parts: the folder goes to OutputPath and the extension
                // to OutputExtension.
                Assert.Equal(Path.Combine(Folder, "Out"), Task["OutputPath"].InnerText);
                Assert.Equal("png", Task["OutputExtension"].InnerText);
                Assert.Equal("kPhysical", Task["RenderType"].InnerText);
                Assert.Equal("true", Task["Checked"].InnerText);
                Assert.Equal("kWaiting", Task["State"].InnerText);
                Assert.Equal("800", Task["Width"].InnerText);
                // The document and its view must also be listed in the Documents section, not only
                // in the task.
                Assert.NotNull(Queue.SelectSingleNode(string.Format("/BatchQueueFile/Documents/BatchDocument[Path='{0}']/Views/BatchView[Name='{1}']", Document, View)));
            }
            finally
            {
                Engine.Instance.WDocument.Close();
                // Clears the variable so later tests use the normal config folder again.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                if (Directory.Exists(Folder)) { Directory.Delete(Folder, true); }
            }
        }
    }
}
