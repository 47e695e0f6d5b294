/*
 * Sets up a batch queue for one test in a temporary folder of its own and records what the batch
 * manager and engine report about it. The constructor points XDG_CONFIG_HOME at that folder and
 * writes BatchQueue.xml with one document, the given views and the given tasks. It then starts the
 * engine, attaches its handlers and calls Refresh. The handlers fill Tasks, Statuses and Progress,
 * count previews in Previews and set Ended. Dispose detaches the same handlers and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BATCH_BatchWrapper;

namespace BATCH_BatchWrapper.Tests
{
    /// <summary>
    /// A batch file as the main program leaves it, in a configuration folder of the test's own,
    /// and what the wrapper reports about it while it is open.
    /// </summary>
    public class BatchQueue : IDisposable
    {
        public readonly string Folder;
        public readonly string Document;
        public readonly List<WCBatchTaskData> Tasks = new List<WCBatchTaskData>();
        public readonly List<WCBatchTaskData> Statuses = new List<WCBatchTaskData>();
        public readonly List<RenderProgress> Progress = new List<RenderProgress>();
        public readonly ManualResetEvent Ended = new ManualResetEvent(false);
        public int Previews;

        /// <summary>
        /// Documents is the XML placed inside Views, built with View, and Tasks is the XML placed
        /// inside Tasks, built with Task; every "$FOLDER" in the formatted text is replaced by
        /// Folder, including the one inside each task's Document path.
        /// </summary>
        public BatchQueue(string Documents, string Tasks)
        {
            Folder = Path.Combine(Path.GetTempPath(), "BatchTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Document = Path.Combine(Folder, "House.atl");
            // The batch file sits in the user's configuration folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            // The environment variable is set first so that this call can resolve to a folder
            // inside Folder; the directory is created because that subfolder does not exist yet in
            // a fresh temporary folder.
            string QueueFile = Path.Combine(WCTools.Helpers.GetConfigFolder(), "BatchQueue.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(QueueFile));
            File.WriteAllText(QueueFile, string.Format(
                "<BatchQueueFile><Documents><BatchDocument><Path>{0}</Path><Views>{1}</Views></BatchDocument></Documents><Tasks>{2}</Tasks></BatchQueueFile>",
                Document, Documents, Tasks).Replace("$FOLDER", Folder));

            // Handlers are attached after Init and before Refresh, so whatever Refresh raises
            // about the queue is already caught here.
            WCEngine.Instance.Init();
            WCBatchTaskMgr.Instance.UIResetBatchTaskData += OnReset;
            WCBatchTaskMgr.Instance.UIAddBatchTaskData += OnAdd;
            WCBatchTaskMgr.Instance.UIRefreshBatchTaskData += OnRefresh;
            WCBatchTaskMgr.Instance.UISendProgression += OnProgression;
            WCEngine.Instance.UIUpdateImage += OnImage;
            WCEngine.Instance.UIEndProcess += OnEnd;
            WCBatchTaskMgr.Instance.Refresh();
        }

        public static string View(string Type, string Name)
        {
            return string.Format("<BatchView><Type>{0}</Type><Name>{1}</Name></BatchView>", Type, Name);
        }

        /// <summary>
        /// A checked perspective of the document, waiting; $FOLDER stands for the test's folder.
        /// </summary>
        public static string Task(int ID, string ViewName, string OutputPath)
        {
            // ViewName fills both ViewName and OutputName; for example Task(1, "Front", "/out")
            // gives ID 1, view Front, output folder /out and output name Front, checked and
            // waiting. $FOLDER is left as it is until the text passes through the constructor.
            return string.Format(
                "<BatchTask><ID>{0}</ID><Document>$FOLDER/House.atl</Document><ViewType>ePerspective</ViewType><ViewName>{1}</ViewName><OutputPath>{2}</OutputPath><OutputName>{1}</OutputName><Checked>true</Checked><State>kWaiting</State></BatchTask>",
                ID, ViewName, OutputPath);
        }

        /// <summary>
        /// Gives the first task reported with that view name, or null if none has been reported.
        /// </summary>
        public WCBatchTaskData Task(string ViewName)
        {
            return Tasks.Find(x => x.mViewName == ViewName);
        }

        /// <summary>
        /// Gives the states in the order their status changes arrived, or an empty list if that
        /// view had none.
        /// </summary>
        public List<WCBatchTaskData.WEBatchTaskState> StatesOf(string ViewName)
        {
            return Statuses.FindAll(x => x.mViewName == ViewName).ConvertAll(x => x.mState);
        }

        void OnReset() { Tasks.Clear(); }
        void OnAdd(WCBatchTaskData Data) { Tasks.Add(Data); }
        void OnRefresh(WCBatchTaskMgr.WEBatchManagerMsg Msg, WCBatchTaskData Data)
        {
            lock (Statuses)
            {
                // A new element is added to Tasks as OnAdd adds one, a status change is kept as a
                // separate entry in Statuses, and any other message is ignored.
                if (Msg == WCBatchTaskMgr.WEBatchManagerMsg.kNewElement)
                    Tasks.Add(Data);
                if (Msg == WCBatchTaskMgr.WEBatchManagerMsg.kStatusChanged)
                    Statuses.Add(Data);
            }
        }
        void OnProgression(RenderProgress Info) { lock (Progress) Progress.Add(Info); }
        /// <summary>
        /// Only the number of previews is kept; Interlocked keeps the count exact if images arrive
        /// while the test reads it.
        /// </summary>
        void OnImage(IntPtr Bitmap) { Interlocked.Increment(ref Previews); }
        /// <summary>
        /// Ended is a ManualResetEvent and is never reset here, so once the process ends, every
        /// later wait on it returns at once.
        /// </summary>
        void OnEnd() { Ended.Set(); }

        public void Dispose()
        {
            WCBatchTaskMgr.Instance.UIResetBatchTaskData -= OnReset;
            WCBatchTaskMgr.Instance.UIAddBatchTaskData -= OnAdd;
            WCBatchTaskMgr.Instance.UIRefreshBatchTaskData -= OnRefresh;
            WCBatchTaskMgr.Instance.UISendProgression -= OnProgression;
            WCEngine.Instance.UIUpdateImage -= OnImage;
            WCEngine.Instance.UIEndProcess -= OnEnd;
            // The recursive delete removes the queue file along with the rest of the test's
            // folder.
            Directory.Delete(Folder, true);
        }
    }
}
