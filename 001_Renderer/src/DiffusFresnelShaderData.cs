/*
 * Settings record, extending ShaderData, that holds a diffuse-Fresnel shader's values as
 * auto-properties grouped by feature: diffuse and reflection RGB bytes, shininess range and slider
 * values, refraction and simplified popup lists with their selected indices, and on-off State
 * flags.
 */
using System;
using System.Collections;
namespace Renderer
{
	public class DiffusFresnelShaderData : ShaderData
	{
	// Attribute

		// Diffuse
		public byte mDiffuseColorRed { get; set; }
		public byte mDiffuseColorGreen { get; set; }
		public byte mDiffuseColorBlue { get; set; }
		public bool mDiffuseColorState { get; set; }

		// Reflection
		public byte mReflectionColorRed { get; set; }
		public byte mReflectionColorGreen { get; set; }
		public byte mReflectionColorBlue { get; set; }
		public double mReflectionLimit { get; set; }
		public bool mReflectionState { get; set; }

		// ShininessPar
		public double mShininessMin { get; set; }
		public double mShininessMax { get; set; }
		/// <summary>
		/// Nothing here clamps mShininessValue to the range from mShininessMin to mShininessMax.
		/// </summary>
		public double mShininessValue { get; set; }
		public double mShininessSliderValue { get; set; }
		public bool mShininessState { get; set; }

		// Refraction
		public ArrayList mRefractionPopup { get; set; }
		/// <summary>
		/// Selected position in mRefractionPopup, set independently of the list, so no bounds check
		/// against it happens here.
		/// </summary>
		public int mRefractionIndex { get; set; }
		public double mRefractionValue { get; set; }
		public bool mRefractionState { get; set; }

		// EasyReflectionColor
		public ArrayList mEasyReflectionColorPopup { get; set; }
		public int mEasyReflectionColorPopupIndex { get; set; }
		public int mEasyReflectionColor { get; set; }

		// EasyShininess
		public ArrayList mEasyShininessPopup { get; set; }
		public int mEasyShininessPopupIndex { get; set; }
	}
}
