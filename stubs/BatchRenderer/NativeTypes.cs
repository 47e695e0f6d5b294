// Stand-in for the native batch renderer's types that the wrapper handles by pointer (the batch
// application, its render view, the task inspector, the key-server dialog and its data). Each
// block lives in unmanaged memory; the state behind it is kept by BatchRenderer.BatchApplication.
using System.Runtime.InteropServices;

/// <summary>
/// The batch application: one block holding the task inspector and the key-server dialog.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct XCBaseApplication4
{
	internal WCBatchTaskInspector mInspector;
	internal WCKeyServerDialog mKeyServerDialog;
}

/// <summary>
/// The queue's inspector; its only state is the application it belongs to.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct WCBatchTaskInspector
{
	internal int mApplication;
}

/// <summary>
/// Address and port of the key server, field for field as KeyServerData.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct XCKeyServerData
{
	public uint mIPPart1;
	public uint mIPPart2;
	public uint mIPPart3;
	public uint mIPPart4;
	public uint mPort;
}

/// <summary>
/// The key-server dialog and the data it shows.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct WCKeyServerDialog
{
	internal XCKeyServerData mData;
	internal int mOpen;
}

/// <summary>
/// The render view's base; the 1656-byte WCBatchRendererView starts with it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct XCBatchRendererView
{
	internal int mViewID;

	internal enum EBatchErrorType
	{
		eNoError
	}
}

[StructLayout(LayoutKind.Sequential, Size = 1656)]
internal struct WCBatchRendererView
{
	internal XCBatchRendererView mBase;
}

/// <summary>
/// A window handle, only ever held by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct WindowHandleNative
{
	internal int mUnused;
}

namespace Melravan.Alhena
{
	/// <summary>
	/// A view of a document, as the main program names it for a batch task (Document.GetAutoViewData):
	/// its kind, its name, the document's file and the size to render at.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	internal struct XCAutoViewData
	{
		public int mType;
		public System.IntPtr mViewName;
		public System.IntPtr mDocumentPath;
		public int mWidth;
		public int mHeight;

		/// <summary>
		/// Same numbers as WCBatchTaskData.WETypeView, which AddAllViews casts to this.
		/// </summary>
		internal enum ETypeView
		{
			eNoView = 0,
			ePerspective = 1,
			eParallel = 2,
			eAnimation = 3,
			eViewObject = 4,
			ePanoramaV2 = 5,
			eInsertion = 6
		}
	}
}
