/*
 * Holds a snapshot of batch render progress: a caption, an enabled flag and a sub-caption for each
 * of four passes, plus an overall percentage and an elapsed-time string, all as plain settable
 * properties.
 */
namespace BATCH_BatchWrapper
{
	public class RenderProgress
	{
		public string mPass1Text{ get; set; }
		public string mPass2Text{ get; set; }
		public string mPass3Text{ get; set; }
		public string mPass4Text{ get; set; }
		public bool mPass1Enabled{ get; set; }
		public bool mPass2Enabled{ get; set; }
		public bool mPass3Enabled{ get; set; }
		public bool mPass4Enabled{ get; set; }
		public string mPass1SubText{ get; set; }
		public string mPass2SubText{ get; set; }
		public string mPass3SubText{ get; set; }
		public string mPass4SubText{ get; set; }
		public float mRenderPercentage{ get; set; }
		public string mElapsedTime{ get; set; }
	}
}
