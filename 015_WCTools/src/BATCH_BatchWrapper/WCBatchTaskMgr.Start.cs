namespace BATCH_BatchWrapper
{
    public partial class WCBatchTaskMgr
    {
        /// <summary>
        /// Receives the native queue's inspector, which every call to the native side goes through.
        /// </summary>
        internal unsafe void Init(WCBatchTaskInspector* Inspector)
        {
            WCBTInspector = Inspector;
        }
    }
}
