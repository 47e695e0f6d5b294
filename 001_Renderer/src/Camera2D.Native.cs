namespace Renderer
{
	public partial class Camera2D
	{
		/// <summary>
		/// Sends a key to the overlay of the 2D view (the duplicator spread points).
		/// </summary>
		public unsafe void KeyDownOverlay(int Key)
		{
			if (Application != null)
			{
				Application->KeyDownOverlay(Key);
			}
		}
	}
}
