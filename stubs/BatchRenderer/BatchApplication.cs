// Stand-in for the native batch application: it keeps the queue read from the batch file, applies
// the edits that the wrapper asks for, saves them back, and sends every change to the wrapper
// through WCBatchTaskMgr, as the native queue did.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using BATCH_BatchWrapper;

namespace BatchRenderer
{
	internal unsafe class BatchApplication
	{
		private static BatchApplication _Current;
		private static readonly object _CurrentLock = new object();

		internal readonly object Sync = new object();
		internal XCBaseApplication4* Native;
		internal BatchRun Run;

		private List<BatchDocument> _Documents = new List<BatchDocument>();
		private List<BatchTask> _Tasks = new List<BatchTask>();
		private Dictionary<int, BatchRendererView> _Views = new Dictionary<int, BatchRendererView>();

		internal static BatchApplication Current
		{
			get
			{
				lock (_CurrentLock)
				{
					if (_Current == null)
					{
						_Current = new BatchApplication();
					}
					return _Current;
				}
			}
		}

		private BatchApplication()
		{
			Native = (XCBaseApplication4*)Marshal.AllocHGlobal(sizeof(XCBaseApplication4));
			*Native = new XCBaseApplication4();
		}

		/// <summary>
		/// The batch file, in the user's configuration folder, shared with the main program.
		/// </summary>
		internal static string QueueFile
		{
			get { return Path.Combine(WCTools.Helpers.GetConfigFolder(), "BatchQueue.xml"); }
		}

		#region Views

		internal void AddView(BatchRendererView View)
		{
			lock (Sync)
			{
				View.ID = _Views.Count + 1;
				_Views.Add(View.ID, View);
			}
		}

		internal BatchRendererView GetView(XCBatchRendererView* View)
		{
			lock (Sync)
			{
				return _Views[View->mViewID];
			}
		}

		#endregion

		#region File

		private void Load()
		{
			BatchQueueFile File = new BatchQueueFile();
			if (System.IO.File.Exists(QueueFile))
			{
				using (FileStream Stream = System.IO.File.OpenRead(QueueFile))
				{
					File = (BatchQueueFile)new XmlSerializer(typeof(BatchQueueFile)).Deserialize(Stream);
				}
			}
			_Documents = File.Documents;
			_Tasks = File.Tasks;
		}

		internal void Save()
		{
			lock (Sync)
			{
				BatchQueueFile File = new BatchQueueFile();
				File.Documents = _Documents;
				File.Tasks = _Tasks;
				Directory.CreateDirectory(Path.GetDirectoryName(QueueFile));
				using (FileStream Stream = System.IO.File.Create(QueueFile))
				{
					new XmlSerializer(typeof(BatchQueueFile)).Serialize(Stream, File);
				}
			}
		}

		#endregion

		#region Queue edits

		/// <summary>
		/// Reads the batch file again (unless a run holds the queue) and sends the whole queue.
		/// </summary>
		internal void Refresh()
		{
			List<BatchTask> Tasks;
			lock (Sync)
			{
				if (Run == null)
				{
					Load();
				}
				Tasks = new List<BatchTask>(_Tasks);
			}

			WCBatchTaskMgr.Instance.ResetBatchTaskData();
			foreach (BatchTask Task in Tasks)
			{
				Send(Task, (ABData) => WCBatchTaskMgr.Instance.AddBatchTaskData(ABData));
			}
			WCBatchTaskMgr.Instance.EndBatchTaskData();

			int CheckedCount = Tasks.FindAll(x => x.Checked).Count;
			WCBatchTaskMgr.Instance.SendContainsString(string.Format("{0} task(s), {1} checked", Tasks.Count, CheckedCount));
		}

		/// <summary>
		/// Puts the rendered tasks back in the queue: checked ones wait again, the others are left
		/// out of the next run.
		/// </summary>
		internal void Reset()
		{
			List<BatchTask> Changed = new List<BatchTask>();
			lock (Sync)
			{
				foreach (BatchTask Task in _Tasks)
				{
					if (Task.State == WCBatchTaskData.WEBatchTaskState.kRendered)
					{
						Task.State = Task.Checked ? WCBatchTaskData.WEBatchTaskState.kWaiting : WCBatchTaskData.WEBatchTaskState.kNotToRender;
						Task.Result = WCBatchTaskData.WEBatchTaskResult.kNotDefined;
						Task.RenderTime = 0;
						Task.RenderTicks = 0;
						Task.OutputFileLocation = string.Empty;
						Task.ReportMessage = string.Empty;
						Changed.Add(Task);
					}
				}
			}
			Save();
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kStatusChanged, Changed);
		}

		/// <summary>
		/// Deletes the selected tasks, except the one being rendered.
		/// </summary>
		internal void Delete()
		{
			List<BatchTask> Deleted;
			List<BatchTask> Moved;
			lock (Sync)
			{
				List<BatchTask> Before = new List<BatchTask>(_Tasks);
				Deleted = _Tasks.FindAll(x => x.Selected && x.State != WCBatchTaskData.WEBatchTaskState.kRunning);
				_Tasks.RemoveAll(x => Deleted.Contains(x));
				Moved = _Tasks.FindAll(x => _Tasks.IndexOf(x) != Before.IndexOf(x));
			}
			Save();
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kElementDeleted, Deleted);
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kIndexOfElementChanged, Moved);
		}

		/// <summary>
		/// Moves the selected tasks, in their order, so that the first one stands at Position
		/// (counted from 1); a position outside the queue changes nothing.
		/// </summary>
		internal void ChangePosition(uint Position)
		{
			lock (Sync)
			{
				List<BatchTask> Selected = _Tasks.FindAll(x => x.Selected);
				if (Position < 1 || Position > _Tasks.Count || Selected.Count == 0)
				{
					return;
				}
				_Tasks.RemoveAll(x => x.Selected);
				int Index = Math.Min((int)Position - 1, _Tasks.Count);
				_Tasks.InsertRange(Index, Selected);
			}
			Save();
			Refresh();
		}

		internal void SelectBatchTask(int ID, bool Value)
		{
			BatchTask Task;
			lock (Sync)
			{
				Task = _Tasks.Find(x => x.ID == ID);
				if (Task == null)
				{
					return;
				}
				Task.Selected = Value;
			}
			Notify(Value ? WCBatchTaskMgr.WEBatchManagerMsg.kElementSelected : WCBatchTaskMgr.WEBatchManagerMsg.kElementUnSelected, Task);
		}

		/// <summary>
		/// A checked task waits for the next run, an unchecked one is left out; a task being or
		/// already rendered keeps its state.
		/// </summary>
		internal void CheckBatchTask(int ID, bool Value)
		{
			BatchTask Task;
			lock (Sync)
			{
				Task = _Tasks.Find(x => x.ID == ID);
				if (Task == null)
				{
					return;
				}
				Task.Checked = Value;
				if (Task.State == WCBatchTaskData.WEBatchTaskState.kWaiting || Task.State == WCBatchTaskData.WEBatchTaskState.kNotToRender)
				{
					Task.State = Value ? WCBatchTaskData.WEBatchTaskState.kWaiting : WCBatchTaskData.WEBatchTaskState.kNotToRender;
				}
			}
			Save();
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kStatusChanged, Task);
		}

		internal void ChangeNamingRules(WCBatchTaskData.WEBatchTaskNamingRules Rule)
		{
			List<BatchTask> Selected;
			lock (Sync)
			{
				Selected = _Tasks.FindAll(x => x.Selected);
				foreach (BatchTask Task in Selected)
				{
					Task.NamingRule = Rule;
				}
			}
			Save();
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kNamingRulesChanged, Selected);
		}

		/// <summary>
		/// True when every selected task shows the same kind of view.
		/// </summary>
		internal bool IsSelectionHomogeneous()
		{
			lock (Sync)
			{
				List<BatchTask> Selected = _Tasks.FindAll(x => x.Selected);
				return Selected.TrueForAll(x => x.ViewType == Selected[0].ViewType);
			}
		}

		/// <summary>
		/// Queues every view of the given kind, of the documents of the selected tasks (of every
		/// document when none is selected), that is not queued yet: the views listed in the queue
		/// and those that the document's file holds. The new tasks render into the document's
		/// folder, named after the view, and wait to be checked.
		/// </summary>
		internal void AddAllViews(WCBatchTaskData.WETypeView Type)
		{
			List<BatchTask> Added = new List<BatchTask>();
			lock (Sync)
			{
				List<BatchTask> Selected = _Tasks.FindAll(x => x.Selected);
				int NextID = 1;
				foreach (BatchTask Task in _Tasks)
				{
					NextID = Math.Max(NextID, Task.ID + 1);
				}
				foreach (BatchDocument Document in _Documents)
				{
					if (Selected.Count > 0 && !Selected.Exists(x => x.Document == Document.Path))
					{
						continue;
					}
					Document.ReadViews();
					foreach (BatchView View in Document.Views)
					{
						if (View.Type != Type || _Tasks.Exists(x => x.Document == Document.Path && x.ViewName == View.Name))
						{
							continue;
						}
						BatchTask Task = new BatchTask();
						Task.ID = NextID++;
						Task.Document = Document.Path;
						Task.ViewType = View.Type;
						Task.ViewName = View.Name;
						Task.OutputPath = Path.GetDirectoryName(Document.Path);
						Task.OutputName = View.Name;
						Task.Date = DateTime.Now.ToString("g");
						_Tasks.Add(Task);
						Added.Add(Task);
					}
				}
			}
			Save();
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kNewElement, Added);
		}

		/// <summary>
		/// Queues a view that the main program names: the task renders it into FilePath and waits
		/// for the next run; the document and its view join the queue's documents. The queue is
		/// read again first (unless a run holds it), so that the main program adds to the batch
		/// program's queue.
		/// </summary>
		internal void AddTask(WCBatchTaskData.WETypeView Type, string ViewName, string DocumentPath, int Width, int Height, string FilePath, string Extension, WCBatchTaskData.WEBatchTaskRenderType RenderType)
		{
			BatchTask Task = new BatchTask();
			lock (Sync)
			{
				if (Run == null)
				{
					Load();
				}
				BatchDocument Document = _Documents.Find(x => x.Path == DocumentPath);
				if (Document == null)
				{
					Document = new BatchDocument { Path = DocumentPath };
					_Documents.Add(Document);
				}
				if (!Document.Views.Exists(x => x.Type == Type && x.Name == ViewName))
				{
					Document.Views.Add(new BatchView { Type = Type, Name = ViewName });
				}
				int NextID = 1;
				foreach (BatchTask Other in _Tasks)
				{
					NextID = Math.Max(NextID, Other.ID + 1);
				}
				Task.ID = NextID;
				Task.Document = DocumentPath;
				Task.ViewType = Type;
				Task.ViewName = ViewName;
				Task.RenderType = RenderType;
				Task.OutputPath = Path.GetDirectoryName(FilePath);
				Task.OutputName = Path.GetFileNameWithoutExtension(FilePath);
				Task.OutputExtension = Extension;
				Task.Width = Width > 0 ? Width : Task.Width;
				Task.Height = Height > 0 ? Height : Task.Height;
				Task.Checked = true;
				Task.State = WCBatchTaskData.WEBatchTaskState.kWaiting;
				Task.Date = DateTime.Now.ToString("g");
				_Tasks.Add(Task);
			}
			Save();
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kNewElement, Task);
		}

		/// <summary>
		/// Changes the output of the selected tasks (their name, extension or folder) and tells it.
		/// </summary>
		internal void ChangeOutput(WCBatchTaskMgr.WEBatchManagerMsg Msg, Action<BatchTask> Change)
		{
			List<BatchTask> Selected;
			lock (Sync)
			{
				Selected = _Tasks.FindAll(x => x.Selected && x.State != WCBatchTaskData.WEBatchTaskState.kRunning);
				foreach (BatchTask Task in Selected)
				{
					Change(Task);
				}
			}
			Save();
			Notify(Msg, Selected);
		}

		#endregion

		#region Run

		/// <summary>
		/// The first checked task, in queue order, that waits to be rendered.
		/// </summary>
		internal BatchTask NextToRender()
		{
			lock (Sync)
			{
				return _Tasks.Find(x => x.Checked && x.State == WCBatchTaskData.WEBatchTaskState.kWaiting);
			}
		}

		internal void SetState(BatchTask Task, WCBatchTaskData.WEBatchTaskState State)
		{
			lock (Sync)
			{
				Task.State = State;
			}
			Notify(WCBatchTaskMgr.WEBatchManagerMsg.kStatusChanged, Task);
		}

		#endregion

		#region To the wrapper

		internal void Notify(WCBatchTaskMgr.WEBatchManagerMsg Msg, BatchTask Task)
		{
			Send(Task, (ABData) => WCBatchTaskMgr.Instance.RefreshBatchTaskData(Msg, ABData));
		}

		private void Notify(WCBatchTaskMgr.WEBatchManagerMsg Msg, List<BatchTask> Tasks)
		{
			foreach (BatchTask Task in Tasks)
			{
				Notify(Msg, Task);
			}
		}

		private delegate void SendHandler(AB_BatchTaskWrapper.XCBatchTaskData* ABData);

		/// <summary>
		/// Builds the native record of a task, hands it to the wrapper and frees it.
		/// </summary>
		private void Send(BatchTask Task, SendHandler Handler)
		{
			List<IntPtr> Strings = new List<IntPtr>();
			Func<string, IntPtr> Text = (Value) =>
			{
				IntPtr Pointer = Marshal.StringToHGlobalUni(Value ?? string.Empty);
				Strings.Add(Pointer);
				return Pointer;
			};

			AB_BatchTaskWrapper.XCBatchTaskData ABData = new AB_BatchTaskWrapper.XCBatchTaskData();
			lock (Sync)
			{
				int Index = _Tasks.IndexOf(Task);
				bool Running = Task.State == WCBatchTaskData.WEBatchTaskState.kRunning;
				WCBatchTaskData.WEFontColorAndStyle Font = Running ? WCBatchTaskData.WEFontColorAndStyle.eFontWhiteBold
					: (Task.Checked ? WCBatchTaskData.WEFontColorAndStyle.eFontWhite : WCBatchTaskData.WEFontColorAndStyle.eFontGreyItalic);

				ABData.mID = Task.ID;
				ABData.mSelected = Task.Selected;
				ABData.mName = (char*)Text(string.Format("{0} - {1}", Path.GetFileNameWithoutExtension(Task.Document), Task.ViewName));
				ABData.mIsBold = Running;
				ABData.mFontColorAndStyle = (int)Font;
				ABData.mParentID = 0;
				ABData.mExpanded = false;
				ABData.mViewChangedWhat = (int)WCBatchTaskData.WEBatchTaskAction.kChangeAll;
				ABData.mViewType = (int)Task.ViewType;
				ABData.mRenderType = (int)Task.RenderType;
				ABData.mState = (int)Task.State;
				ABData.mResult = (int)Task.Result;
				ABData.mNamingRules = (AB_BatchTaskWrapper.XCBatchEnum.ENamingRules)Task.NamingRule;
				ABData.mEnabled = !Running;
				ABData.mChecked = Task.Checked;
				ABData.mRenderTime = Task.RenderTime;
				ABData.mIndex = Index + 1;
				ABData.mIndexPosition = Index;
				ABData.mDate = (char*)Text(Task.Date);
				ABData.mViewTypeString = (char*)Text(ViewTypeString(Task.ViewType));
				ABData.mViewName = (char*)Text(Task.ViewName);
				ABData.mOutputExtension = (char*)Text(Task.OutputExtension);
				ABData.mOutputName = (char*)Text(Task.OutputName);
				ABData.mOutputPath = (char*)Text(Task.OutputPath);
				ABData.mDocumentPath = (char*)Text(Path.GetDirectoryName(Task.Document));
				ABData.mDocumentName = (char*)Text(Path.GetFileName(Task.Document));
				ABData.mDocumentFull = (char*)Text(Task.Document);
				ABData.mOutputFileLocation = (char*)Text(Task.OutputFileLocation);
				ABData.mReportMessage = (char*)Text(Task.ReportMessage);
				ABData.mRenderTimeSpan = Task.RenderTicks;
			}

			try
			{
				Handler(&ABData);
			}
			finally
			{
				foreach (IntPtr Pointer in Strings)
				{
					Marshal.FreeHGlobal(Pointer);
				}
			}
		}

		private static string ViewTypeString(WCBatchTaskData.WETypeView Type)
		{
			switch (Type)
			{
				case WCBatchTaskData.WETypeView.ePerspective: return "Perspective";
				case WCBatchTaskData.WETypeView.eParallel: return "Parallel view";
				case WCBatchTaskData.WETypeView.eAnimation: return "Animation";
				case WCBatchTaskData.WETypeView.eViewObject: return "VR object";
				case WCBatchTaskData.WETypeView.ePanoramaV2: return "Panorama";
				case WCBatchTaskData.WETypeView.eInsertion: return "Insertion";
				default: return string.Empty;
			}
		}

		#endregion
	}
}
