namespace BATCH_BatchWrapper
{
	public partial class WCBatchRendererWrapper
	{
		/// <summary>
		/// Starts rendering the checked tasks, after Init; false when nothing can start. IsWorking
		/// is set first, so a run that ends at once still finds it set, and the end of the run
		/// (WCEngine.UIEndProcess) is where the caller clears it.
		/// </summary>
		public unsafe bool Start()
		{
			if (this.Renderer == null || this.IsWorking)
			{
				return false;
			}
			this.IsWorking = true;
			if (!Module1.BatchRendererStart((XCBatchRendererView*)this.Renderer))
			{
				this.IsWorking = false;
				return false;
			}
			return true;
		}
	}
}
