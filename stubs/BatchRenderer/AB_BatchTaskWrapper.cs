// Stand-in for the native batch queue's entry points (AB_BatchTaskWrapper): the task record sent
// to the wrapper, the naming rules, and the edits the wrapper asks for, applied to the queue that
// BatchRenderer.BatchApplication keeps.
using System.Runtime.InteropServices;
using BatchRenderer;

public static unsafe class AB_BatchTaskWrapper
{
	public struct XCBatchEnum
	{
		/// <summary>
		/// Same order as WCBatchTaskData.WEBatchTaskNamingRules, which is cast to this.
		/// </summary>
		public enum ENamingRules
		{
			eIndexed,
			eReplace
		}
	}

	/// <summary>
	/// One queued task, field for field as WCBatchTaskData; the enums travel as their numbers,
	/// the strings as zero-terminated UTF-16 and the render time span as ticks.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCBatchTaskData
	{
		public int mID;
		public bool mSelected;
		public char* mName;
		public bool mIsBold;
		public int mFontColorAndStyle;
		public int mParentID;
		public bool mExpanded;
		public int mViewChangedWhat;
		public int mViewType;
		public int mRenderType;
		public int mState;
		public int mResult;
		public XCBatchEnum.ENamingRules mNamingRules;
		public bool mEnabled;
		public bool mChecked;
		public int mRenderTime;
		public int mIndex;
		public int mIndexPosition;
		public char* mDate;
		public char* mViewTypeString;
		public char* mViewName;
		public char* mOutputExtension;
		public char* mOutputName;
		public char* mOutputPath;
		public char* mDocumentPath;
		public char* mDocumentName;
		public char* mDocumentFull;
		public char* mOutputFileLocation;
		public char* mReportMessage;
		public long mRenderTimeSpan;
	}

	internal static XCBaseApplication4* ABW_GetApplication()
	{
		return BatchApplication.Current.Native;
	}

	internal static void* ABW_Application_GetDLLContainerOfBatch(XCBaseApplication4* Application)
	{
		return Application;
	}

	internal static void* ABW_Application_GetDLLResources(XCBaseApplication4* Application)
	{
		return Application;
	}

	internal static WCBatchTaskInspector* ABW_Application_GetBatchTaskInspector(XCBaseApplication4* Application)
	{
		return &Application->mInspector;
	}

	internal static WCKeyServerDialog* ABW_Application_GetKeyServerDialog(XCBaseApplication4* Application)
	{
		return &Application->mKeyServerDialog;
	}

	internal static void AWS_BATCH_Refresh(WCBatchTaskInspector* Inspector)
	{
		BatchApplication.Current.Refresh();
	}

	internal static void AWS_BATCH_Reset(WCBatchTaskInspector* Inspector)
	{
		BatchApplication.Current.Reset();
	}

	internal static void AWS_BATCH_Delete(WCBatchTaskInspector* Inspector)
	{
		BatchApplication.Current.Delete();
	}

	internal static void AWS_BATCH_ChangePosition(WCBatchTaskInspector* Inspector, uint Position)
	{
		BatchApplication.Current.ChangePosition(Position);
	}

	internal static void AWS_BATCH_SelectBatchTask(WCBatchTaskInspector* Inspector, int ID, bool Value)
	{
		BatchApplication.Current.SelectBatchTask(ID, Value);
	}

	internal static void AWS_BATCH_CheckBatchTask(WCBatchTaskInspector* Inspector, int ID, bool Value)
	{
		BatchApplication.Current.CheckBatchTask(ID, Value);
	}

	internal static void AWS_BATCH_ChangeNamingRules(WCBatchTaskInspector* Inspector, XCBatchEnum.ENamingRules Rule)
	{
		BatchApplication.Current.ChangeNamingRules((BATCH_BatchWrapper.WCBatchTaskData.WEBatchTaskNamingRules)Rule);
	}

	internal static bool IsSelectionHomogeneous(WCBatchTaskInspector* Inspector)
	{
		return BatchApplication.Current.IsSelectionHomogeneous();
	}

	/// <summary>
	/// The container and resources are the batch application's own: the documents are those of
	/// the queue file.
	/// </summary>
	internal static void AWS_BATCH_AddAllViews(WCBatchTaskInspector* Inspector, void* Container, void* Resources, Melravan.Alhena.XCAutoViewData.ETypeView Type)
	{
		BatchApplication.Current.AddAllViews((BATCH_BatchWrapper.WCBatchTaskData.WETypeView)Type);
	}

	/// <summary>
	/// Queues the view that the main program names for rendering into FilePath.
	/// </summary>
	internal static void AWS_BATCH_AddTask(WCBatchTaskInspector* Inspector, Melravan.Alhena.XCAutoViewData* View, string FilePath, string Extension, BATCH_BatchWrapper.WCBatchTaskData.WEBatchTaskRenderType RenderType)
	{
		BatchApplication.Current.AddTask((BATCH_BatchWrapper.WCBatchTaskData.WETypeView)View->mType, Marshal.PtrToStringUni(View->mViewName), Marshal.PtrToStringUni(View->mDocumentPath), View->mWidth, View->mHeight, FilePath, Extension, RenderType);
	}

	internal static void AWS_BATCH_ChangeOutputName(WCBatchTaskInspector* Inspector, string Name)
	{
		BatchApplication.Current.ChangeOutput(BATCH_BatchWrapper.WCBatchTaskMgr.WEBatchManagerMsg.kNameChanged, Task => Task.OutputName = Name);
	}

	internal static void AWS_BATCH_ChangeOutputExtension(WCBatchTaskInspector* Inspector, string Extension)
	{
		BatchApplication.Current.ChangeOutput(BATCH_BatchWrapper.WCBatchTaskMgr.WEBatchManagerMsg.kExtensionChanged, Task => Task.OutputExtension = Extension);
	}

	internal static void AWS_BATCH_ChangeOutputPath(WCBatchTaskInspector* Inspector, string FolderPath)
	{
		BatchApplication.Current.ChangeOutput(BATCH_BatchWrapper.WCBatchTaskMgr.WEBatchManagerMsg.kOutputPathChanged, Task => Task.OutputPath = FolderPath);
	}
}
