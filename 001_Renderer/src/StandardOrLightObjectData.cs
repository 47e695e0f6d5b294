/*
 * Adds a byte array and a string to the object base data, storing each exactly as assigned with no
 * checks; the array is kept by reference.
 */
namespace Renderer
{
	public class StandardOrLightObjectData : ObjectBaseData 
	{
		private byte[] manufacturerLogo;
		public byte[] mManufacturerLogo
		{
			get
			{
				return manufacturerLogo;
			}
			set
			{
				manufacturerLogo = value;
			}
		}
		
		private string manufacturerURL;
		public string mManufacturerURL
		{
			get
			{
				return manufacturerURL;
			}
			set
			{
				manufacturerURL = value;
			}
		}
	}
}
