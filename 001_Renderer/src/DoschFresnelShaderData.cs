/*
 * Settings record, extending ShaderData, for a Dosch-Fresnel shader: colour merging, rotation, and
 * min/max/value groups for size, reflection, shininess, bump, normal, transparency, ambient and
 * relief, plus popup lists with selected indices for refraction, projection and the simplified
 * settings. Most groups carry their own State flag, and no setter validates or links values.
 */
using System;
using System.Collections;
using System.Drawing;
namespace Renderer
{
	public class DoschFresnelShaderData : ShaderData
	{
	// Attribute

		// ColorMerging
		public bool mUseColorMerging { get; set; }
		public byte mColorRed { get; set; }
		public byte mColorGreen { get; set; }
		public byte mColorBlue { get; set; }
		public bool mColorMergingState { get; set; }

		// Rotation
		public double mRotation { get; set; }
		/// <summary>
		/// Stored separately from mRotation, and no code here converts between the two or keeps
		/// them in step.
		/// </summary>
		public double mRotationDegree { get; set; }
		public bool mRotationState { get; set; }

		// Size
		public double mSizeMin { get; set; }
		public double mSizeMax { get; set; }
		public double mSizeValue { get; set; }
		/// <summary>
		/// Assigning mSizeValue does not set this flag, since both are plain auto-properties.
		/// </summary>
		public bool mSizeValueChanged { get; set; }
		public double mSizeSliderValue { get; set; }
		public bool mSizeState { get; set; }

		// Reflection
		public double mReflectionMin { get; set; }
		public double mReflectionMax { get; set; }
		public double mReflectionValue { get; set; }
		public double mReflectionSliderValue { get; set; }
		public bool mReflectionState { get; set; }
		/// <summary>
		/// Held beside the reflection range but not used here to bound mReflectionValue.
		/// </summary>
		public double mReflectionLimit { get; set; }

		public double mShininessMin { get; set; }
		public double mShininessMax { get; set; }
		public double mShininessSliderValue { get; set; }
		public double mShininessValue { get; set; }
		public bool mShininessState { get; set; }

		// Bump
		public double mBumpMin { get; set; }
		public double mBumpMax { get; set; }
		public double mBumpValue { get; set; }
		public bool mBumpState { get; set; }

		// Normal
		public double mNormalMin { get; set; }
		public double mNormalMax { get; set; }
		public double mNormalValue { get; set; }
		public bool mNormalState { get; set; }

		// Transparency
		public double mTransparencyMin { get; set; }
		public double mTransparencyMax { get; set; }
		public double mTransparencyValue { get; set; }
		public bool mTransparencyValueState { get; set; }

		// Refraction
		public ArrayList mRefractionPopup { get; set; }
		/// <summary>
		/// Selected position in mRefractionPopup, and no bounds check against the list happens
		/// here.
		/// </summary>
		public int mRefractionIndex { get; set; }
		public double mRefractionValue { get; set; }
		public bool mRefractionState { get; set; }

		// Ambient
		public double mAmbientMin { get; set; }
		public double mAmbientMax { get; set; }
		public double mAmbientValue { get; set; }
		public bool mAmbientState { get; set; }

		// Projection
		public bool mProjectionState { get; set; }
		public ArrayList mProjection { get; set; }
		/// <summary>
		/// Selected position in mProjection. The list and the index are set independently, so an
		/// out-of-range index is not caught here.
		/// </summary>
		public int mProjectionIndex { get; set; }

		// UVProjection
		public int mUVProjectionIndex { get; set; }
		public bool mUVProjectionState { get; set; }

		// Relief
		public double mReliefMin { get; set; }
		public double mReliefMax { get; set; }
		public double mReliefValue { get; set; }
		public bool mReliefState { get; set; }

		// EasyReflection
		public int mEasyReflectionPopupIndex { get; set; }
		public ArrayList mEasyReflectionPopup { get; set; }

		// EasyShininess
		public int mEasyShininessPopupIndex { get; set; }
		public ArrayList mEasyShininessPopup { get; set; }

		// EasyRelief
		public int mEasyReliefPopupIndex { get; set; }
		public ArrayList mEasyReliefPopup { get; set; }
		public bool mEasyReliefPositif { get; set; }
		public bool mEasyReliefState { get; set; }
	}
}
