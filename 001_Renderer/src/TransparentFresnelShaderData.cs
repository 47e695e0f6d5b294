using System;
using System.Collections;
namespace Renderer
{
	/// <summary>
	/// Settings of the transparent Fresnel shader: reflection, shininess, transparency and
	/// refraction, laid out as the Diffus Fresnel settings without the diffuse colour.
	/// </summary>
	public class TransparentFresnelShaderData : ShaderData
	{
	// Attribute

		// Reflection
		public byte mReflectionColorRed { get; set; }
		public byte mReflectionColorGreen { get; set; }
		public byte mReflectionColorBlue { get; set; }
		public double mReflectionLimit { get; set; }
		public bool mReflectionState { get; set; }

		// Shininess
		public double mShininessMin { get; set; }
		public double mShininessMax { get; set; }
		public double mShininessValue { get; set; }
		public double mShininessSliderValue { get; set; }
		public bool mShininessState { get; set; }

		// Transparency
		public byte mTransparencyColorRed { get; set; }
		public byte mTransparencyColorGreen { get; set; }
		public byte mTransparencyColorBlue { get; set; }
		public bool mTransparencyState { get; set; }

		// Refraction
		public ArrayList mRefractionPopup { get; set; }
		public int mRefractionIndex { get; set; }
		public double mRefractionValue { get; set; }
		public bool mRefractionState { get; set; }
	}
}
