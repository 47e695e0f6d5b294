/*
 * Holds the data common to shader kinds: an undo flag, the current shader message, display names,
 * a preview image, user-texture navigation flags and manufacturer branding, each behind a plain
 * get/set property. It also declares two nested enums: WEListItemType, which ShaderNode uses to
 * tag list entries, and WEShaderAction, which inspectors receive in ValidateChange.
 * AltitudeShaderData derives from this class and adds its own settings on top.
 */
using System.Runtime.InteropServices;
using Renderer;

namespace Renderer
{
    /// <summary>
    /// No field is initialised and the constructor is empty, so strings and arrays start null,
    /// bools false and the logo header 0 until assigned.
    /// </summary>
    public class ShaderData
    {
        private bool undoable;
        private WEUISubMessage actualShader;
        private string shaderRealName;
        private string materialName;
        private string textureName;
        /// <summary>
        /// Kept as a raw byte array with no format or size recorded here; the getter hands back the
        /// same array, not a copy, so writing into it changes the stored image.
        /// </summary>
        private byte[] previewImage;
        private bool previewState;
        /// <summary>
        /// The previous and next flags are independent; setting one does not set or clear the
        /// other.
        /// </summary>
        private bool previousUserTextureState;
        private bool nextUserTextureState;
        private byte[] manufacturerLogo;
        private string manufacturerUrl;
        /// <summary>
        /// Stored beside the logo bytes, but this class never reads it or checks it against the
        /// array.
        /// </summary>
        private int manufacturerLogoHeader;

        /// <summary>
        /// One-byte marshalling on both accessors keeps native reads and writes of this flag the
        /// same width.
        /// </summary>
        public bool mUndoable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.undoable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.undoable = value;
            }
        }

        public WEUISubMessage mActualShader
        {
            get
            {
                return this.actualShader;
            }
            set
            {
                this.actualShader = value;
            }
        }

        public string mShaderRealName
        {
            get
            {
                return this.shaderRealName;
            }
            set
            {
                this.shaderRealName = value;
            }
        }

        public string mMaterialName
        {
            get
            {
                return this.materialName;
            }
            set
            {
                this.materialName = value;
            }
        }

        public string mTextureName
        {
            get
            {
                return this.textureName;
            }
            set
            {
                this.textureName = value;
            }
        }

        public byte[] mPreviewImage
        {
            get
            {
                return this.previewImage;
            }
            set
            {
                this.previewImage = value;
            }
        }
      
        public bool mPreviewState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.previewState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.previewState = value;
            }
        }

        public bool mPreviousUserTextureState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.previousUserTextureState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.previousUserTextureState = value;
            }
        }

        public bool mNextUserTextureState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.nextUserTextureState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.nextUserTextureState = value;
            }
        }

        /// <summary>
        /// As with the preview image, the array reference itself is stored and returned, so the
        /// caller and this object share one buffer.
        /// </summary>
        public byte[] mManufacturerLogo
        {
            get
            {
                return this.manufacturerLogo;
            }
            set
            {
                this.manufacturerLogo = value;
            }
        }

        /// <summary>
        /// Stored as given, with no format check; null is accepted.
        /// </summary>
        public string mManufacturerURL
        {
            get
            {
                return this.manufacturerUrl;
            }
            set
            {
                this.manufacturerUrl = value;
            }
        }

        public int mManufacturerLogoHeader
        {
            get
            {
                return this.manufacturerLogoHeader;
            }
            set
            {
                this.manufacturerLogoHeader = value;
            }
        }

        public ShaderData()
        {
        }
   
        /// <summary>
        /// Members count from 0 in order, so eInstance is 0 and eDefinition 3; eInstance is also
        /// what any unassigned WEListItemType field holds.
        /// </summary>
        public enum WEListItemType
        {
            eInstance,
            eTexture,
            eProperty,
            eDefinition
        }

        /// <summary>
        /// Values are implicit and sequential from 0: kChangeAll is 0, kChangeNothing 1,
        /// kChangeAmbientValue 2. Inserting or reordering a member renumbers every later one, which
        /// changes the meaning of any integer already stored or exchanged for these actions, so new
        /// members belong at the end.
        /// </summary>
        public enum WEShaderAction
        {
            kChangeAll,
            kChangeNothing,
            kChangeAmbientValue,
            kChangeAmbientSlider,
            kChangeAngle,
            kChangeAngleSlider,
            kChangeBumpSlider,
            kChangeBumpValue,
            kChangeDiffuseColor,
            kChangeDistorsionSizeSlider,
            kChangeDistorsionSizeValue,
            kChangeFlatnessSlider,
            kChangeFlatnessValue,
            kChangeFresnelTransitionSlider,
            kChangeFresnelTransitionValue,
            kChangeLightingColor,
            kChangeLightingPowerSlider,
            kChangeLightingPowerValue,
            kChangeMaterialCastShadows,
            kChangeItemExpanded,
            kChangeMaterialName,
            kChangeMaterialProjectionType,
            kChangeMaterialReceiveShadows,
            kChangeMaterialSmoothness,
            kChangeMaterialBevel,
            kChangeMaterialVisible,
            kChangeMixColor,
            kChangeNeonColor,
            kChangeNeonPowerSlider,
            kChangeNeonPowerValue,
            kChangeNormalSlider,
            kChangeNormalValue,
            kChangeReflectionColor,
            kChangeReflectionLimit,
            kChangeReflectionSlider,
            kChangeReflectionValue,
            kChangeRefractionPopup,
            kChangeRefractionValue,
            kChangeShininessSlider,
            kChangeShininessValue,
            kChangeShininessEnabled,
            kChangeRoughnessSlider,
            kChangeRoughnessValue,
            kChangeSpecularPowerSlider,
            kChangeSpecularPowerValue,
            kChangeSizeSlider,
            kChangeSizeValue,
            kChangeTransparencyValue,
            kChangeTransparencyColor,
            kChangeUseMixColor,
            kChangeWaterAnimBox,
            kChangeWaterAnimSlider,
            kChangeWaterAnimValue,
            kChangeWindowPaneAutodetection,
            kChangeXYProportionValue,
            kChangeXYProportionSlider,
            kChangeAltitudeMedStartValue,
            kChangeAltitudeHighStartValue,
            kChangeAltitudeSmoothnessValue,
            kChangeAltitudeSlopeValue,
            kChangeAltitudeTexturesSizeValue,
            kChangeAltitudeSlopeAmplifyValue,
            kChangeAltitudeContrastValue,
            kChangeRandomSeedValue,
            kChangeThreshod1Value,
            kChangeThreshod2Value,
            kChangeMultiTextureScaleValue,
            kChangeMultiTextureRandomSeedValue,
            kChangeMultiTextureTransitionValue,
            kChangeReflectionShininessSlider,
            kChangeReflectionShininessValue,
            kChangeReflectionSamplesSlider,
            kChangeReflectionSamplesValue,
            kChangeRefractionShininessValue,
            kChangeRefractionShininessSlider,
            kChangeRefractionSamplesValue,
            kChangeRefractionSamplesSlider,
            kSelectNextUserTexture,
            kSelectPreviousUserTexture,
            kChangeMaxwellMetallicity,
            kChangeMaxwellMetallicitySlider,
            kChangeMaxwellReflexionPercent,
            kChangeMaxwellReflexionPercentSlider,
            kChangeMaxwellAttenuationDistance,
            kChangeReliefSlider,
            kChangeReliefValue,
            kChangeMatteShadowTransparencyValue,
            kChangeGrassColorTintValue,
            kChangeGrassFallOffValue,
            kChangeGrassBladeLengthValue,
            kChangeGrassSeed,
            kChangeGrassSeedValue,
            kChangeGrassDensityFactorValue,
            kChangeGrassColorFactorValue,
            kChangeMaterialIsPortal,
            kChangeEasyReflectionColorSetup,
            kChangeEasyReflectionSetup,
            kChangeEasyReflectionColor,
            kChangeEasyRefractionShininessSetup,
            kChangeEasyShininessSetup,
            kChangeEasyReliefSetup,
            /// <summary>
            /// Last member; a value appended after it takes the next number without shifting the
            /// others.
            /// </summary>
            kChangeEasyReliefPositif
        }
    }
 }
