namespace Renderer
{
	public partial class NativeWinModel
	{
		/// <summary>
		/// A space-ball message carries the device's event data in LParam: it is kept as the last event, with its time and the count of events read.
		/// </summary>
		private unsafe void SpaceBallWork(ref System.Windows.Forms.Message m)
		{
			mOldSpaceNavigatorEventData = (Melravan.Alhena.XCExternalDeviceData*)m.LParam.ToPointer();
			mOldSpaceNavigatorEventTime = System.Environment.TickCount;
			mOldSpaceBallRead++;
		}
	}
}
