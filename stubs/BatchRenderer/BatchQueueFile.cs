// Stand-in for the native batch renderer's queue store: the batch file that the main program
// fills (documents with their views, and tasks) and the batch program renders, kept as XML; the
// views of a document are also read from its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BATCH_BatchWrapper;

namespace BatchRenderer
{
	public class BatchQueueFile
	{
		public List<BatchDocument> Documents = new List<BatchDocument>();
		public List<BatchTask> Tasks = new List<BatchTask>();
	}

	/// <summary>
	/// A document and its views, as the main program lists them and as its file holds them;
	/// AddAllViews queues from these.
	/// </summary>
	public class BatchDocument
	{
		public string Path;
		public List<BatchView> Views = new List<BatchView>();

		/// <summary>
		/// Adds to the views those that the document's file holds (the render engine's document:
		/// its items that name their kind of view); a file that can't be read adds none.
		/// </summary>
		public void ReadViews()
		{
			XmlDocument File = new XmlDocument();
			try
			{
				using (FileStream Stream = System.IO.File.OpenRead(Path))
				{
					File.Load(Stream);
				}
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException || E is NotSupportedException || E is XmlException)
			{
				return;
			}
			foreach (XmlElement Item in File.SelectNodes("/Document/List/Item[@View]"))
			{
				WCBatchTaskData.WETypeView Type;
				string Name = Item.GetAttribute("Name");
				if (Enum.TryParse(Item.GetAttribute("View"), out Type) && !Views.Exists(x => x.Type == Type && x.Name == Name))
				{
					Views.Add(new BatchView { Type = Type, Name = Name });
				}
			}
		}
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
