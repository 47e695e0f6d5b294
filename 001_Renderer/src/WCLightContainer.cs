namespace Renderer
{
	/// <summary>
	/// ToManaged and ValidateChange are overridden in the other half of this class
	/// (WCLightContainer.Native.cs).
	/// </summary>
	public partial class WCLightContainer : LightEditorBase
	{
		/// <summary>
		/// Overriding only get leaves the base setter in place, so the value can still be assigned.
		/// </summary>
		public override LightData Data
		{
			get { return data; }
		}
	}
}
