namespace Renderer
{
	/// <summary>
	/// Abstract ToManaged and ValidateChange are not overridden here, so this type cannot be
	/// instantiated as written.
	/// </summary>
	public class WCLightContainer : LightEditorBase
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
