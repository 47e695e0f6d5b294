using System;

namespace BATCH_BatchWrapper
{
	public partial class WCEngine
	{
		/// <summary>
		/// Starts the batch application once: the task manager gets its inspector and the
		/// key-server container its dialog, as the native application created them.
		/// </summary>
		public unsafe void Init()
		{
			if (this.IsInitialized)
			{
				return;
			}
			XCBaseApplication4* lApplication = (XCBaseApplication4*)Module1.ewt();
			WCBatchTaskMgr.Instance.Init(AB_BatchTaskWrapper.ABW_Application_GetBatchTaskInspector(lApplication));
			this.KeyServerContainer = new WCKeyServerContainer();
			this.KeyServerContainer.InitInspector(AB_BatchTaskWrapper.ABW_Application_GetKeyServerDialog(lApplication), new KeyServerData());
			this.IsInitialized = true;
		}

		/// <summary>
		/// Called by the native licence check to ask the user what to do without a licence.
		/// </summary>
		public WCEngine.WELicenseAnswer ShowLicenseChoiceDialog(bool DemoAvailable, string Message)
		{
			return raise_UIShowLicenseChoiceDialog(DemoAvailable, Message);
		}
	}
}
