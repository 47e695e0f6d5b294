namespace Renderer
{
	public partial class Camera
	{
		/// <summary>
		/// The 3D preview of the application, as the engine makes it at start.
		/// </summary>
		internal unsafe Camera(WCApplication4* inApplication)
		{
			Application = inApplication;
		}
	}
}
