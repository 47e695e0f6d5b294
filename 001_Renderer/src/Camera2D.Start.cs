namespace Renderer
{
	public partial class Camera2D
	{
		/// <summary>
		/// The 2D view of the application, as the engine makes it at start.
		/// </summary>
		internal unsafe Camera2D(WCApplication4* inApplication)
		{
			Application = inApplication;
		}
	}
}
