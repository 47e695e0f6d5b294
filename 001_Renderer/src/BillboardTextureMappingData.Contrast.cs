namespace Renderer
{
	public partial class BillboardTextureMappingData
	{
		/// <summary>
		/// The range of the brightness slider.
		/// </summary>
		public double mBrightnessSliderMin { get; set; }

		public double mBrightnessSliderMax { get; set; }

		/// <summary>
		/// The contrast of the image, and the range of its slider.
		/// </summary>
		public double mContrastValue { get; set; }

		public double mContrastSliderMin { get; set; }

		public double mContrastSliderMax { get; set; }
	}
}
