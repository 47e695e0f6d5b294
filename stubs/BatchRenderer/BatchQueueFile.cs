// Stand-in for the native batch renderer's queue store: the batch file that the main program
// fills (documents with their views, and tasks) and the batch program renders, kept as XML.
using System.Collections.Generic;
using BATCH_BatchWrapper;

namespace BatchRenderer
{
	public class BatchQueueFile
	{
		public List<BatchDocument> Documents = new List<BatchDocument>();
		public List<BatchTask> Tasks = new List<BatchTask>();
	}

	/// <summary>
	/// A document and its views, as the main program lists them; AddAllViews queues from these.
	/// </summary>
	public class BatchDocument
	{
		public string Path;
		public List<BatchView> Views = new List<BatchView>();
	}

	public class BatchView
	{
		public WCBatchTaskData.WETypeView Type;
		public string Name;
	}

	public class BatchTask
	{
		public int ID;
		public string Document;
		public WCBatchTaskData.WETypeView ViewType;
		public string ViewName;
		public WCBatchTaskData.WEBatchTaskRenderType RenderType = WCBatchTaskData.WEBatchTaskRenderType.kPhysical;
		public string OutputPath;
		public string OutputName;
		public string OutputExtension = "jpg";
		public WCBatchTaskData.WEBatchTaskNamingRules NamingRule;
		public int Width = 640;
		public int Height = 480;
		public bool Checked;
		public bool Selected;
		public WCBatchTaskData.WEBatchTaskState State = WCBatchTaskData.WEBatchTaskState.kNotToRender;
		public WCBatchTaskData.WEBatchTaskResult Result;
		public int RenderTime;
		public long RenderTicks;
		public string Date;
		public string OutputFileLocation;
		public string ReportMessage;
	}
}
