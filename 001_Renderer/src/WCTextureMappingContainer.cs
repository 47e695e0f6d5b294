namespace Renderer
{
	/// <summary>
	/// The texture mapping part of the shaders inspector. Its native data is the same
	/// XCTextureMappingData as the texture dimension dialog's, so it shares TMDimensionData.
	/// </summary>
	public partial class WCTextureMappingContainer
	{
		public TMDimensionData Data { get; set; } = new TMDimensionData();

		public unsafe XCTextureMappingData* DataBase { get; set; }

		/// <summary>
		/// The native dialog that holds the data and applies a change (the dimension dialog's).
		/// </summary>
		public unsafe WCTMDimensionDialog* Inspector { get; set; }
	}
}
