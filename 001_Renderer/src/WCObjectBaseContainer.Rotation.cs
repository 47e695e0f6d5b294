namespace Renderer
{
	public partial class WCObjectBaseContainer
	{
		/// <summary>
		/// While the object is turned with the rotation controls, the preview draws it in its
		/// rotation mode.
		/// </summary>
		public unsafe void ActivateModeRendererForObjectRotation()
		{
			RenderWindow.Wrap.Application->Preview.ObjectRotation = true;
		}

		public unsafe void DeactivateModeRendererForObjectRotation()
		{
			RenderWindow.Wrap.Application->Preview.ObjectRotation = false;
		}
	}
}
