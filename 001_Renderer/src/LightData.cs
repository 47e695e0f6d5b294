namespace Renderer
{
	using System.Collections;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains the data of one light.
	/// </summary>
	public class LightData
	{
		#region Properties

		/// <summary>
		/// Index of the chosen entry in mEasyLensFlareSizeSetup; kept beside the list so the editor
		/// can show the current choice.
		/// </summary>
		public int mEasyLensFlareSizeSetupIndex { get; set; }

		/// <summary>
		/// Entries offered for the easy-mode lens flare size choice.
		/// </summary>
		public ArrayList mEasyLensFlareSizeSetup { get; set; }

		/// <summary>
		/// Index of the chosen entry in mEasyPowerSetup; WEPowerSetup names the positions, with
		/// eEasyLightPowerCustom last.
		/// </summary>
		public int mEasyPowerSetupIndex { get; set; }

		/// <summary>
		/// Entries offered for the easy-mode power choice, in WEPowerSetup order.
		/// </summary>
		public ArrayList mEasyPowerSetup { get; set; }

		/// <summary>
		/// Index of the chosen entry in mEasyColorSetup; WEColorSetup names the positions, with
		/// eEasyLightColorCustom last.
		/// </summary>
		public int mEasyColorSetupIndex { get; set; }

		/// <summary>
		/// Entries offered for the easy-mode colour choice, in WEColorSetup order.
		/// </summary>
		public ArrayList mEasyColorSetup { get; set; }

		/// <summary>
		/// Index of the chosen entry in mEasyShadowsSetup; WEShadowsSetup names the positions, from
		/// eEasyLightShadowsNone at 0 to eEasyLightShadowsCustom at 5.
		/// </summary>
		public int mEasyShadowsSetupIndex { get; set; }

		/// <summary>
		/// Entries offered for the easy-mode shadow choice, in WEShadowsSetup order.
		/// </summary>
		public ArrayList mEasyShadowsSetup { get; set; }


		/// <summary>
		/// Gets or sets whether the data can be undone.
		/// </summary>
		public bool mUndoable { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Caption text for the position fields.
		/// </summary>
		public string mPositionLabel { get; set; }

		/// <summary>
		/// Caption text for the transition fields.
		/// </summary>
		public string mTransitionLabel { get; set; }
		#endregion

		#region Properties: Name
		/// <summary>
		/// The light name.
		/// </summary>
		public string mName { get; set; }


		/// <summary>
		/// Checks if the name should be disabled.
		/// </summary>
		public bool mNameState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
		#endregion

		#region Properties: On/Off
		/// <summary>
		/// Checks if the on/off switch should be disabled.
		/// </summary>
		public bool mOnOffState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Checks if the light is turned on.
		/// </summary>
		public bool mOnOff { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
		#endregion

		#region Properties: Light Color
		/// <summary>
		/// Checks if the light color should be disabled.
		/// </summary>
		public bool mLightColorState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the light color's red component.
		/// </summary>
		public byte mLightColorRed { get; set; }

		/// <summary>
		/// Gets or sets the light color's green component.
		/// </summary>
		public byte mLightColorGreen { get; set; }

		/// <summary>
		/// Gets or sets the light color's blue component.
		/// </summary>
		public byte mLightColorBlue { get; set; }
		#endregion

		#region Properties: Power
		/// <summary>
		/// Checks if the power value should be disabled.
		/// </summary>
		public bool mPowerState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the minimal power value.
		/// </summary>
		public double mPowerMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal power value.
		/// </summary>
		public double mPowerMax { get; set; }

		/// <summary>
		/// Gets or sets the current power value.
		/// </summary>
		public double mPowerValue { get; set; }


		/// <summary>
		/// Gets or sets the current power slider value.
		/// </summary>
		public double mPowerSliderValue { get; set; }

		/// <summary>
		/// Gets or sets the minimal power slider value.
		/// </summary>
		public double mPowerSliderMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal power slider value.
		/// </summary>
		public double mPowerSliderMax { get; set; }
		#endregion

		#region Properties: Shadows
		/// <summary>
		/// Checks if the shadow box should be disabled.
		/// </summary>
		public bool mShadowBoxState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Checks if the light has shadows.
		/// </summary>
		public bool mShadowBox { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Checks if the shadow density should be disabled.
		/// </summary>
		public bool mShadowDensityState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the minimal shadow density.
		/// </summary>
		public double mShadowDensityMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal shadow density.
		/// </summary>
		public double mShadowDensityMax { get; set; }

		/// <summary>
		/// Gets or sets the current shadow density.
		/// </summary>
		public double mShadowDensityValue { get; set; }
		#endregion

		#region Properties: Spot Angle
		/// <summary>
		/// Checks if the spot angle slider should be disabled.
		/// </summary>
		public bool mSpotAngleState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the current spot angle slider value.
		/// </summary>
		public double mSpotAngleSlider { get; set; }

		/// <summary>
		/// Gets or sets the minimal spot angle slider value.
		/// </summary>
		public double mSpotAngleSliderMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal spot angle slider value.
		/// </summary>
		public double mSpotAngleSliderMax { get; set; }


		/// <summary>
		/// Gets or sets the current spot angle's edit value.
		/// </summary>
		public double mSpotAngleValue { get; set; }
		#endregion

		#region Properties: Falloff
		/// <summary>
		/// Checks if the falloff should be disabled.
		/// </summary>
		public bool mFallofState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the minimal falloff value.
		/// </summary>
		public double mFallofMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal falloff value.
		/// </summary>
		public double mFallofMax { get; set; }

		/// <summary>
		/// Gets or sets the current falloff value.
		/// </summary>
		public double mFallofValue { get; set; }
		#endregion

		#region Properties: Lens Flare
		/// <summary>
		/// Checks if the lens flare flag should be disabled.
		/// </summary>
		public bool mLensflareFlagState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Checks if the light has a lens flare.
		/// </summary>
		public bool mLensflareFlag { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the lens flare type.
		/// </summary>
		public WELensFlareType mLensflareType { get; set; }


		/// <summary>
		/// Checks if the lens flare should be disabled.
		/// </summary>
		public bool mLensflareState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the minimal lens flare value.
		/// </summary>
		public double mLensflareSizeMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal lens flare value.
		/// </summary>
		public double mLensflareSizeMax { get; set; }

		/// <summary>
		/// Gets or sets the current lens flare value.
		/// </summary>
		public double mLensflareSizeValue { get; set; }
		#endregion

		#region Properties: Position
		/// <summary>
		/// Checks if the light position should be disabled.
		/// </summary>
		public bool mPositionState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the light's x position coordinate.
		/// </summary>
		public double mPositionX { get; set; }

		/// <summary>
		/// Gets or sets the light's y position coordinate.
		/// </summary>
		public double mPositionY { get; set; }

		/// <summary>
		/// Gets or sets the light's z position coordinate.
		/// </summary>
		public double mPositionZ { get; set; }
		#endregion

		#region Properties: Target
		/// <summary>
		/// Gets or sets the target popup list.
		/// </summary>
		public ArrayList mTargetPopup { get; set; }

		/// <summary>
		/// Gets or sets the index inside the target popup list.
		/// </summary>
		public int mTargetPopupIndex { get; set; }

		/// <summary>
		/// Gets or sets the target type.
		/// </summary>
		public WETargetType mTargetType { get; set; }


		/// <summary>
		/// Checks if the target should be disabled.
		/// </summary>
		public bool mTargetState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the target's x position coordinate.
		/// </summary>
		public double mTargetX { get; set; }

		/// <summary>
		/// Gets or sets the target's y position coordinate.
		/// </summary>
		public double mTargetY { get; set; }

		/// <summary>
		/// Gets or sets the target's z position coordinate.
		/// </summary>
		public double mTargetZ { get; set; }
		#endregion

		#region Properties: Lock Coordinates
		/// <summary>
		/// Checks if the locker should be disabled.
		/// </summary>
		public bool mLockerState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Checks if the light direction coordinates should be locked.
		/// </summary>
		public bool mLockCoordinates { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
		#endregion

		#region Properties: Near Far/Distance
		/// <summary>
		/// Checks if the near far distance should be disabled.
		/// </summary>
		public bool mNearFarDistanceState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the far clipping plane distance.
		/// </summary>
		public double mFarDistance { get; set; }

		/// <summary>
		/// Gets or sets the near clipping plane distance.
		/// </summary>
		public double mNearDistance { get; set; }
		#endregion

		#region Properties: Light Cone
		/// <summary>
		/// Checks if the light has a light cone.
		/// </summary>
		public bool mLightConeFlag { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the minimal light cone value.
		/// </summary>
		public double mLightConeMin { get; set; }

		/// <summary>
		/// Gets or sets the maximal light cone value.
		/// </summary>
		public double mLightConeMax { get; set; }

		/// <summary>
		/// Gets or sets the current light cone value.
		/// </summary>
		public double mLightConeValue { get; set; }


		/// <summary>
		/// Checks if the light cone should be disabled.
		/// </summary>
		public bool mLightConeState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

		/// <summary>
		/// Checks if the light cone box should be disabled.
		/// </summary>
		public bool mLightConeBoxState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
		#endregion

		#region Properties: IES Parameters
		/// <summary>
		/// Checks if the AIES configuration should be disabled.
		/// </summary>
		public bool mAIESConfigurationState { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


		/// <summary>
		/// Gets or sets the current AIES entry index.
		/// </summary>
		public uint mAIESIndex { get; set; }


		/// <summary>
		/// Gets or sets the IES configuration name.
		/// </summary>
		public string mIESName { get; set; }

		/// <summary>
		/// Gets or sets the IES file's path.
		/// </summary>
		public string mIESPath { get; set; }


		/// <summary>
		/// Gets or sets the AIES preview image data.
		/// </summary>
		public byte[] mAIESPreviewImage { get; set; }

		/// <summary>
		/// List of AIES preview images, set alongside the single mAIESPreviewImage.
		/// </summary>
		public ArrayList mAIESPreviewImages { get; set; }
		#endregion

		#region Other Properties
		/// <summary>
		/// Gets or sets the target object list's change counter.
		/// </summary>
		public int mTargetObjectListChangeCounter { get; set; }

		/// <summary>
		/// One flag per value, used when a value cannot be shown as one number.
		/// </summary>
		public bool[] mUseUndefinedValue { get; set; }


		/// <summary>
		/// Gets or sets whether multiple lights are selected.
		/// </summary>
		public bool mMultipleLightsSelected { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
		#endregion

		/// <summary>
		/// Defines the setup used for the light color in easy mode.
		/// </summary>
		public enum WEColorSetup : int
		{
			/// <summary>
			/// Values are ints in declaration order, so 2000K is 0 and Custom is 5; reordering
			/// changes every stored index.
			/// </summary>
			eEasyLightColor2000K,
			eEasyLightColor2700K,
			eEasyLightColor3500K,
			eEasyLightColor5000K,
			eEasyLightColor6500K,
			eEasyLightColorCustom
		}

		/// <summary>
		/// Holds a single member, so its value is always 0.
		/// </summary>
		public enum WEFallofType
		{
			EFALLOFTYPE
		}

		/// <summary>
		/// Defines the setup used for the lens flare size in easy mode.
		/// </summary>
		public enum WELensFlareSizeSetup
		{
			/// <summary>
			/// Holds a single member, so its value is always 0.
			/// </summary>
			EEASYLIGHTLENSFLARESIZE
		}

		/// <summary>
		/// The four flare kinds map to 0 through 3, matching the int stored in mLensflareType.
		/// </summary>
		public enum WELensFlareType : int
		{
			eLensFlare1,
			eLensFlare2,
			eLensFlare3,
			eLensFlare4
		}

		/// <summary>
		/// Names which single field an edit touched so ValidateChange can check just that field;
		/// kLastLightAction counts the real actions and must stay last.
		/// </summary>
		public enum WELightAction : int
		{
			/// <summary>
			/// Value 0, meaning no field changed.
			/// </summary>
			kChangeNothing,
			kChangeAIESConfiguration,
			kChangeIESPath,
			/// <summary>
			/// Value 3; covers every field at once rather than one.
			/// </summary>
			kChangeAll,
			kChangeOnOff,
			kChangeColor,
			kChangePower,
			kChangePowerSlider,
			kChangeShadowOnOff,
			kChangeShadowDensity,
			kChangeSpotAngleSlider,
			kChangeSpotAngleEdit,
			kChangeFallofValue,
			kChangeLensflareOnOff,
			kChangeLensflareKind,
			kChangeLensflareValue,
			kChangePositionX,
			kChangePositionY,
			kChangePositionZ,
			kChangeTargetX,
			kChangeTargetY,
			kChangeTargetZ,
			kChangeLockCoordinates,
			kChangeNearDistance,
			kChangeName,
			kChangeTargetKind,
			kChangeGroupName,
			kChangeItemExpanded,
			kChangeLightConeFlag,
			kChangeLightConeSlider,
			kChangeLightConeEdit,
			kChangeTranslationX,
			kChangeTranslationY,
			kChangeTranslationZ,
			kChangeEasyColorSetup,
			kChangeEasyPowerSetup,
			kChangeEasyShadowsSetup,
			kChangeEasyLensFlareSizeSetup,
			/// <summary>
			/// Equals the number of actions before it; add new actions above this member.
			/// </summary>
			kLastLightAction
		}

		/// <summary>
		/// Holds a single member, so its value is always 0.
		/// </summary>
		public enum WELightSwitch
		{
			ELIGHTSWITCH
		}

		/// <summary>
		/// Tells a list row whether it is a group (0) or a single light (1).
		/// </summary>
		public enum WEListItemType
		{
			eLightGroup,
			eLight
		}

		/// <summary>
		/// Defines the setup used for light power in easy mode.
		/// </summary>
		public enum WEPowerSetup : int
		{
			/// <summary>
			/// Presets map to 0 through 7 in rising lumen order, with Custom at 8.
			/// </summary>
			eEasyLightPower130lm,
			eEasyLightPower240lm,
			eEasyLightPower440lm,
			eEasyLightPower750lm,
			eEasyLightPower990lm,
			eEasyLightPower1420lm,
			eEasyLightPower2290lm,
			eEasyLightPower3220lm,
			eEasyLightPowerCustom
		}

		/// <summary>
		/// Defines the setup used for shadows in easy mode.
		/// </summary>
		public enum WEShadowsSetup : int
		{
			/// <summary>
			/// Presets map to 0 through 4, with Custom at 5.
			/// </summary>
			eEasyLightShadowsNone,
			eEasyLightShadowsHard,
			eEasyLightShadowsRealistic,
			eEasyLightShadowsSoft,
			eEasyLightShadowsSofter,
			eEasyLightShadowsCustom
		}

		/// <summary>
		/// kFixedVertex (0) aims the light at the mTargetX/Y/Z point; kOnObject (1) aims it at an
		/// object picked from mTargetPopup.
		/// </summary>
		public enum WETargetType : int
		{
			kFixedVertex,
			kOnObject
		}
	}
}
