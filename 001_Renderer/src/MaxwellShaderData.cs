//  MaxwellShaderData.cs
//  Alhena
//
namespace Renderer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed record for Maxwell shader settings: a shader name, three RGB colours each with an
    /// on/off flag, three ranged settings and an attenuation distance. Every property just reads or
    /// writes its private field. The ranged settings keep Min, Max, Value, a separate SliderValue
    /// and a State flag, and nothing in the class links SliderValue to Value or keeps either
    /// between the bounds. Bool properties are marshaled as one byte; the remaining members come
    /// from ShaderData.
    /// </summary>
    public class MaxwellShaderData : ShaderData
    {
        /// <summary>
        /// Name starts as null until assigned; no trimming or check is applied.
        /// </summary>
        private string mShaderName_0;
        /// <summary>
        /// Diffuse colour as three bytes, 0 to 255 each, with mDiffuseState as its paired flag.
        /// </summary>
        private byte mDiffuseColorRed_1;
        private byte mDiffuseColorGreen_2;
        private byte mDiffuseColorBlue_3;
        private bool mDiffuseState_4;
        /// <summary>
        /// Reflexion colour bytes and flag, laid out like the diffuse colour.
        /// </summary>
        private byte mReflexionColorRed_5;
        private byte mReflexionColorGreen_6;
        private byte mReflexionColorBlue_7;
        private bool mReflexionState_8;
        /// <summary>
        /// Transparency colour bytes and flag; the flag is separate, so turning it off leaves the
        /// stored channels as they were.
        /// </summary>
        private byte mTransparencyColorRed_9;
        private byte mTransparencyColorGreen_10;
        private byte mTransparencyColorBlue_11;
        private bool mTransparencyState_12;
        /// <summary>
        /// Metallicity keeps both a Value and a SliderValue, and setting one never updates the
        /// other.
        /// </summary>
        private double mMetallicityMin_13;
        private double mMetallicityMax_14;
        private double mMetallicityValue_15;
        private double mMetallicitySliderValue_16;
        private bool mMetallicityState_17;
        /// <summary>
        /// The glossy group uses the same five fields as metallicity.
        /// </summary>
        private double mGlossyMin_18;
        private double mGlossyMax_19;
        private double mGlossyValue_20;
        private double mGlossySliderValue_21;
        private bool mGlossyState_22;
        /// <summary>
        /// Reflexion percent group, again Min, Max, Value, SliderValue and State; despite the name,
        /// no 0 to 100 limit is enforced.
        /// </summary>
        private double mReflexionPercentMin_23;
        private double mReflexionPercentMax_24;
        private double mReflexionPercentValue_25;
        private double mReflexionPercentSliderValue_26;
        private bool mReflexionPercentState_27;
        /// <summary>
        /// Attenuation distance has only a value and a flag, with no bounds or slider field.
        /// </summary>
        private double mAttenuationDistanceValue_28;
        private bool mAttenuationDistanceState_29;

        /// <summary>
        /// Pass-through accessors with no validation or change notification.
        /// </summary>
        public string mShaderName {
            get { return this.mShaderName_0; }
            set {  this.mShaderName_0=value;}
        }

        /// <summary>
        /// Byte channels cap at 255; a caller converting an int such as 256 with an unchecked cast
        /// stores 0.
        /// </summary>
        public byte mDiffuseColorRed {
            get { return this.mDiffuseColorRed_1; }
            set { this.mDiffuseColorRed_1 = value; }
        }

        public byte mDiffuseColorGreen {
            get { return this.mDiffuseColorGreen_2; }
            set { this.mDiffuseColorGreen_2 = value; }
        }

        public byte mDiffuseColorBlue {
            get { return this.mDiffuseColorBlue_3; }
            set { this.mDiffuseColorBlue_3 = value; }
        }

        /// <summary>
        /// Flag marshaled as one byte via U1 on both getter and setter.
        /// </summary>
        public bool mDiffuseState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mDiffuseState_4; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mDiffuseState_4 = value; }
        }

        public byte mReflexionColorRed {
            get { return this.mReflexionColorRed_5; }
            set { this.mReflexionColorRed_5 = value; }
        }

        public byte mReflexionColorGreen {
            get { return this.mReflexionColorGreen_6; }
            set { this.mReflexionColorGreen_6 = value; }
        }

        public byte mReflexionColorBlue {
            get { return this.mReflexionColorBlue_7; }
            set { this.mReflexionColorBlue_7= value; }
        }

        /// <summary>
        /// Reflexion flag, independent of mReflexionPercentState below.
        /// </summary>
        public bool mReflexionState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mReflexionState_8; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mReflexionState_8 = value; }
        }

        public byte mTransparencyColorRed {
            get { return this.mTransparencyColorRed_9; }
            set { this.mTransparencyColorRed_9 = value; }
        }

        public byte mTransparencyColorGreen {
            get { return this.mTransparencyColorGreen_10; }
            set { this.mTransparencyColorGreen_10 = value; }
        }

        public byte mTransparencyColorBlue {
            get { return this.mTransparencyColorBlue_11; }
            set { this.mTransparencyColorBlue_11 = value; }
        }

        /// <summary>
        /// Transparency flag, marshaled like the other flags.
        /// </summary>
        public bool mTransparencyState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mTransparencyState_12; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mTransparencyState_12 = value; }
        }

        /// <summary>
        /// Metallicity bounds; Min greater than Max is accepted as is.
        /// </summary>
        public double mMetallicityMin {
            get { return this.mMetallicityMin_13; }
            set { this.mMetallicityMin_13 = value; }
        }

        public double mMetallicityMax {
            get { return this.mMetallicityMax_14; }
            set { this.mMetallicityMax_14 = value; }
        }

        public double mMetallicityValue {
            get { return this.mMetallicityValue_15; }
            set { this.mMetallicityValue_15 = value; }
        }

        /// <summary>
        /// Slider position stored apart from mMetallicityValue; for example Value 0.5 and
        /// SliderValue 80 can coexist, since no code here relates them.
        /// </summary>
        public double mMetallicitySliderValue {
            get { return this.mMetallicitySliderValue_16; }
            set { this.mMetallicitySliderValue_16 = value; }
        }

        public bool mMetallicityState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mMetallicityState_17; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mMetallicityState_17 = value; }
        }

        /// <summary>
        /// Glossy bounds, unchecked against each other or against the value.
        /// </summary>
        public double mGlossyMin {
            get { return this.mGlossyMin_18; }
            set { this.mGlossyMin_18 = value; }
        }

        public double mGlossyMax {
            get { return this.mGlossyMax_19; }
            set { this.mGlossyMax_19 = value; }
        }

        public double mGlossyValue {
            get { return this.mGlossyValue_20; }
            set { this.mGlossyValue_20 = value; }
        }

        /// <summary>
        /// Glossy slider value, independent of mGlossyValue.
        /// </summary>
        public double mGlossySliderValue {
            get { return this.mGlossySliderValue_21; }
            set { this.mGlossySliderValue_21 = value; }
        }

        public bool mGlossyState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mGlossyState_22; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mGlossyState_22 = value; }
        }

        /// <summary>
        /// Reflexion percent bounds; values outside 0 to 100 are stored unchanged.
        /// </summary>
        public double mReflexionPercentMin {
            get { return this.mReflexionPercentMin_23; }
            set { this.mReflexionPercentMin_23 = value; }
        }

        public double mReflexionPercentMax {
            get { return this.mReflexionPercentMax_24; }
            set { this.mReflexionPercentMax_24 = value; }
        }

        public double mReflexionPercentValue {
            get { return this.mReflexionPercentValue_25; }
            set { this.mReflexionPercentValue_25 = value; }
        }

        /// <summary>
        /// Slider value for reflexion percent, not derived from mReflexionPercentValue.
        /// </summary>
        public double mReflexionPercentSliderValue {
            get { return this.mReflexionPercentSliderValue_26; }
            set { this.mReflexionPercentSliderValue_26 = value; }
        }

        public bool mReflexionPercentState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mReflexionPercentState_27; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mReflexionPercentState_27 = value; }
        }

        /// <summary>
        /// Attenuation distance accepts any double, including a negative one; no lower limit is
        /// applied.
        /// </summary>
        public double mAttenuationDistanceValue {
            get { return this.mAttenuationDistanceValue_28; }
            set { this.mAttenuationDistanceValue_28 = value; }
        }

        /// <summary>
        /// Last flag in the record, marshaled as one byte.
        /// </summary>
        public bool mAttenuationDistanceState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mAttenuationDistanceState_29; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mAttenuationDistanceState_29 = value; }
        }
    }
}
