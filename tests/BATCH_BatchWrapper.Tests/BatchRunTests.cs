/*
 * Drives the batch renderer end to end through a BatchQueue fixture that holds the views or tasks,
 * a temporary output folder, recorders of progress, task states and statuses, and an Ended handle.
 * Each test builds a queue and marks tasks through WCBatchTaskMgr.Instance or the queue. It then
 * calls Init and Start on a WCBatchRendererWrapper, waits on Ended, and checks what was recorded
 * and written. The tests share the manager singleton, so the collection keeps them from running in
 * parallel, and every handler added is removed again.
 */
using System;
using System.IO;
using BATCH_BatchWrapper;
using Xunit;

namespace BATCH_BatchWrapper.Tests
{
    [Collection("Batch engine")]
    public class BatchRunTests
    {
        [Fact]
        public void TwoCheckedViewsRenderWithProgressStatusesAndFilesNamedByTheirRule()
        {
            using (BatchQueue Queue = new BatchQueue(
                BatchQueue.View("ePerspective", "Front") + BatchQueue.View("ePerspective", "Back") +
                BatchQueue.View("ePerspective", "Garden") + BatchQueue.View("eParallel", "Plan"), ""))
            {
                // Only the three perspective views are added, in the order they were given; Plan,
                // a parallel view, is left out.
                WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.ePerspective);
                Assert.Equal(new[] { "Front", "Back", "Garden" }, Queue.Tasks.ConvertAll(x => x.mViewName));

                Queue.Task("Front").mChecked = true;
                Queue.Task("Garden").mChecked = true;
                // Garden replaces its earlier image; Front keeps it and gets the next index.
                Queue.Task("Garden").mSelected = true;
                WCBatchTaskMgr.Instance.ChangeNamingRules(WCBatchTaskData.WEBatchTaskNamingRules.kReplace);
                File.WriteAllText(Path.Combine(Queue.Folder, "Front.jpg"), "earlier");
                File.WriteAllText(Path.Combine(Queue.Folder, "Garden.jpg"), "earlier");

                WCBatchRendererWrapper Renderer = new WCBatchRendererWrapper();
                Renderer.Init();
                Assert.True(Renderer.CanStart());
                Assert.True(Renderer.Start());
                // Results are read only after Ended is set; the 30-second bound turns a run that
                // never ends into a failure instead of a hang.
                Assert.True(Queue.Ended.WaitOne(TimeSpan.FromSeconds(30)));

                // The two checked views give 40 progress reports in all: the twentieth (index 19)
                // is at 100 percent, and the last has pass 4 enabled.
                Assert.Equal(40, Queue.Progress.Count);
                Assert.Equal(100f, Queue.Progress[19].mRenderPercentage);
                Assert.True(Queue.Progress[39].mPass4Enabled);
                Assert.Equal(2, Queue.Previews);

                WCBatchTaskData.WEBatchTaskState[] Rendered = {
                    WCBatchTaskData.WEBatchTaskState.kLoading, WCBatchTaskData.WEBatchTaskState.kRunning, WCBatchTaskData.WEBatchTaskState.kRendered };
                // The first recorded state of each rendered view is skipped; the three after it
                // must be loading, running and rendered, in that order. Back was never checked, so
                // it records no state at all.
                Assert.Equal(Rendered, Queue.StatesOf("Front").GetRange(1, 3).ToArray());
                Assert.Equal(Rendered, Queue.StatesOf("Garden").GetRange(1, 3).ToArray());
                Assert.Empty(Queue.StatesOf("Back"));

                // Statuses keeps every status sent, so FindLast gives the final one for the view.
                WCBatchTaskData Front = Queue.Statuses.FindLast(x => x.mViewName == "Front");
                Assert.Equal(WCBatchTaskData.WEBatchTaskResult.kSuccess, Front.mResult);
                Assert.True(Front.mShowMagnifier);
                // The numbering starts at 1: the new image is Front_1.jpg, next to the untouched
                // Front.jpg.
                Assert.Equal(Path.Combine(Queue.Folder, "Front_1.jpg"), Front.mOutputFileLocation);
                Assert.Equal("earlier", File.ReadAllText(Path.Combine(Queue.Folder, "Front.jpg")));
                Assert.NotEqual("earlier", File.ReadAllText(Path.Combine(Queue.Folder, "Garden.jpg")));
                Assert.False(File.Exists(Path.Combine(Queue.Folder, "Back.jpg")));
                // A run that rendered all its checked tasks leaves CanStart false, whereas a
                // stopped run leaves it true.
                Assert.False(Renderer.CanStart());
            }
        }

        [Fact]
        public void StoppingARunLeavesItsTaskWaitingAndRendersNothing()
        {
            using (BatchQueue Queue = new BatchQueue("", BatchQueue.Task(1, "Front", "$FOLDER") + BatchQueue.Task(2, "Back", "$FOLDER")))
            {
                WCBatchRendererWrapper Renderer = new WCBatchRendererWrapper();
                Renderer.Init();
                // Stops the run from inside the first progress report, so exactly one report is
                // recorded and no image is written.
                WCBatchTaskMgr.SendProgressionHandler StopAtFirst = (Info) => Renderer.Stop();
                WCBatchTaskMgr.Instance.UISendProgression += StopAtFirst;
                try
                {
                    Assert.True(Renderer.Start());
                    Assert.True(Queue.Ended.WaitOne(TimeSpan.FromSeconds(30)));
                }
                finally
                {
                    // Removed in finally because the manager is a singleton, and a handler left
                    // behind would stop the runs of later tests.
                    WCBatchTaskMgr.Instance.UISendProgression -= StopAtFirst;
                }

                Assert.False(Renderer.IsWorking);
                Assert.Single(Queue.Progress);
                // A stopped task goes back to waiting instead of ending with a result.
                Assert.Equal(WCBatchTaskData.WEBatchTaskState.kWaiting, Queue.Statuses.FindLast(x => x.mViewName == "Front").mState);
                Assert.Empty(Queue.StatesOf("Back"));
                Assert.Empty(Directory.GetFiles(Queue.Folder, "*.jpg"));
                Assert.True(Renderer.CanStart());
            }
        }

        [Fact]
        public void ATaskThatCannotBeWrittenEndsInErrorAndTheRunGoesOn()
        {
            // Front's output is a subfolder that is never created, so writing its image fails.
            using (BatchQueue Queue = new BatchQueue("", BatchQueue.Task(1, "Front", "$FOLDER/missing") + BatchQueue.Task(2, "Back", "$FOLDER")))
            {
                WCBatchRendererWrapper Renderer = new WCBatchRendererWrapper();
                Renderer.Init();
                Assert.True(Renderer.Start());
                Assert.True(Queue.Ended.WaitOne(TimeSpan.FromSeconds(30)));

                WCBatchTaskData Front = Queue.Statuses.FindLast(x => x.mViewName == "Front");
                Assert.Equal(WCBatchTaskData.WEBatchTaskResult.kError, Front.mResult);
                Assert.False(Front.mShowMagnifier);
                // The error report names the full path that could not be written.
                Assert.Contains(Path.Combine(Queue.Folder, "missing", "Front.jpg"), Front.mReportMessage);
                // Front's failure does not stop the run: Back is still rendered and written.
                Assert.Equal(WCBatchTaskData.WEBatchTaskResult.kSuccess, Queue.Statuses.FindLast(x => x.mViewName == "Back").mResult);
                Assert.True(File.Exists(Path.Combine(Queue.Folder, "Back.jpg")));
            }
        }

        [Fact]
        public void MovingASelectedTaskToTheFirstRowReordersTheQueue()
        {
            using (BatchQueue Queue = new BatchQueue("",
                BatchQueue.Task(1, "Front", "$FOLDER") + BatchQueue.Task(2, "Back", "$FOLDER") + BatchQueue.Task(3, "Garden", "$FOLDER")))
            {
                Queue.Task("Garden").mSelected = true;
                // The row's position list counts from 0.
                Queue.Task("Garden").mIndexPosition = 0;

                Assert.Equal(new[] { "Garden", "Front", "Back" }, Queue.Tasks.ConvertAll(x => x.mViewName));
                Assert.Equal(new[] { 1, 2, 3 }, Queue.Tasks.ConvertAll(x => x.mIndex));
            }
        }
    }
}
