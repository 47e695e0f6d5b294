namespace Renderer
{
	public partial class WCInsertionContainer
	{
		/// <summary>
		/// Starts the calculation of the insertion, which the engine carries on while idle.
		/// </summary>
		public void ClicCalculateButton()
		{
			XCScene.InsertionRunning = true;
			XCScene.InsertionPasses = 0;
		}

		public void ClicStopCalculateButton()
		{
			XCScene.InsertionRunning = false;
		}

		/// <summary>
		/// Gives the engine its time: a pass of the calculation while it runs.
		/// </summary>
		public void Idle()
		{
			if (XCScene.InsertionRunning)
			{
				XCScene.InsertionPasses++;
			}
		}

		/// <summary>
		/// The insertion's settings go back to what they were when the dialog opened.
		/// </summary>
		public unsafe void ResetInsertionParameters()
		{
			XCScene.ResetDialog((XCDialog*)Inspector);
		}
	}
}
