//  GrassShaderData.cs
//  Alhena
//
namespace Renderer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Plain managed record of grass shader settings, with one private field behind each public
    /// property and no logic in any accessor. Most numeric settings come as Min, Max, Value and a
    /// bool State. Colours are stored as separate red, green and blue bytes for a tint and six
    /// gradient stops. Bool properties carry MarshalAs U1 so they cross to native code as a single
    /// byte. Nothing here clamps or cross-checks values, and the remaining members come from
    /// ShaderData.
    /// </summary>
    public class GrassShaderData : ShaderData
    {
        /// <summary>
        /// Range bounds and current value of the colour tint; the setters accept any double, so
        /// keeping Min &lt;= Value &lt;= Max is up to the caller.
        /// </summary>
        private double mColorTintMin_0;
        private double mColorTintMax_1;
        private double mColorTintValue_2;
        /// <summary>
        /// Flag paired with the tint numbers, held as a managed bool but marshaled as one byte
        /// through the property attributes.
        /// </summary>
        private bool mColorTintState_3;
        /// <summary>
        /// Tint colour channels, each 0 to 255 because they are bytes.
        /// </summary>
        private byte mColorTintColorRed_4;
        private byte mColorTintColorGreen_5;
        private byte mColorTintColorBlue_6;
        /// <summary>
        /// First of six gradient stops, each kept as three independent bytes rather than one packed
        /// colour value.
        /// </summary>
        private byte mGradientColor1Red_7;
        private byte mGradientColor1Green_8;
        private byte mGradientColor1Blue_9;
        private byte mGradientColor2Red_10;
        private byte mGradientColor2Green_11;
        private byte mGradientColor2Blue_12;
        private byte mGradientColor3Red_13;
        private byte mGradientColor3Green_14;
        private byte mGradientColor3Blue_15;
        private byte mGradientColor4Red_16;
        private byte mGradientColor4Green_17;
        private byte mGradientColor4Blue_18;
        private byte mGradientColor5Red_19;
        private byte mGradientColor5Green_20;
        private byte mGradientColor5Blue_21;
        private byte mGradientColor6Red_22;
        private byte mGradientColor6Green_23;
        private byte mGradientColor6Blue_24;
        /// <summary>
        /// Fall-off has only a value and a flag, with no Min or Max pair to bound it.
        /// </summary>
        private double mFallOffValue_25;
        private bool mFallOffState_26;
        /// <summary>
        /// Blade length follows the same Min, Max, Value, State layout as the tint.
        /// </summary>
        private double mBladeLengthMin_27;
        private double mBladeLengthMax_28;
        private double mBladeLengthValue_29;
        private bool mBladeLengthState_30;
        /// <summary>
        /// Seed is an int, unlike the other numeric settings, and has no range fields.
        /// </summary>
        private int mSeedValue_31;
        private bool mSeedState_32;
        /// <summary>
        /// Density factor uses the same four-part layout; each double reads 0 until assigned.
        /// </summary>
        private double mDensityFactorMin_33;
        private double mDensityFactorMax_34;
        private double mDensityFactorValue_35;
        private bool mDensityFactorState_36;
        /// <summary>
        /// Colour factor is the last four-part group; its fields start at 0 and false.
        /// </summary>
        private double mColorFactorMin_37;
        private double mColorFactorMax_38;
        private double mColorFactorValue_39;
        private bool mColorFactorState_40;

        /// <summary>
        /// Each accessor reads or writes its backing field directly, with no validation, events or
        /// copying.
        /// </summary>
        public double mColorTintMin {
            get { return this.mColorTintMin_0; }
            set { this.mColorTintMin_0 = value; }
        }

        public double mColorTintMax {
            get { return this.mColorTintMax_1; }
            set { this.mColorTintMax_1 = value; }
        }

        public double mColorTintValue {
            get { return this.mColorTintValue_2; }
            set { this.mColorTintValue_2 = value; }
        }

        /// <summary>
        /// U1 on both the return value and the setter parameter makes true and false travel as a
        /// single byte when these accessors are marshaled.
        /// </summary>
        public bool mColorTintState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mColorTintState_3; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mColorTintState_3 = value; }
        }

        /// <summary>
        /// The byte type bounds the tint channels: assigning 300 needs an explicit cast, which
        /// wraps it to 44 in unchecked code.
        /// </summary>
        public byte mColorTintColorRed {
            get { return this.mColorTintColorRed_4; }
            set { this.mColorTintColorRed_4 = value; }
        }

        public byte mColorTintColorGreen {
            get { return this.mColorTintColorGreen_5; }
            set { this.mColorTintColorGreen_5 = value; }
        }

        public byte mColorTintColorBlue {
            get { return this.mColorTintColorBlue_6; }
            set { this.mColorTintColorBlue_6 = value; }
        }

        /// <summary>
        /// Gradient stop 1 channels; stops 2 to 6 below repeat exactly this shape.
        /// </summary>
        public byte mGradientColor1Red {
            get { return this.mGradientColor1Red_7; }
            set { this.mGradientColor1Red_7 = value; }
        }

        public byte mGradientColor1Green {
            get { return this.mGradientColor1Green_8; }
            set { this.mGradientColor1Green_8 = value; }
        }

        public byte mGradientColor1Blue {
            get { return this.mGradientColor1Blue_9; }
            set { this.mGradientColor1Blue_9 = value; }
        }

        public byte mGradientColor2Red {
            get { return this.mGradientColor2Red_10; }
            set { this.mGradientColor2Red_10 = value; }
        }

        public byte mGradientColor2Green {
            get { return this.mGradientColor2Green_11; }
            set { this.mGradientColor2Green_11 = value; }
        }

        public byte mGradientColor2Blue {
            get { return this.mGradientColor2Blue_12; }
            set { this.mGradientColor2Blue_12 = value; }
        }

        public byte mGradientColor3Red {
            get { return this.mGradientColor3Red_13; }
            set { this.mGradientColor3Red_13 = value; }
        }

        public byte mGradientColor3Green {
            get { return this.mGradientColor3Green_14; }
            set { this.mGradientColor3Green_14 = value; }
        }

        public byte mGradientColor3Blue {
            get { return this.mGradientColor3Blue_15; }
            set { this.mGradientColor3Blue_15 = value; }
        }

        public byte mGradientColor4Red {
            get { return this.mGradientColor4Red_16; }
            set { this.mGradientColor4Red_16 = value; }
        }

        public byte mGradientColor4Green {
            get { return this.mGradientColor4Green_17; }
            set { this.mGradientColor4Green_17 = value; }
        }

        public byte mGradientColor4Blue {
            get { return this.mGradientColor4Blue_18; }
            set { this.mGradientColor4Blue_18 = value; }
        }

        public byte mGradientColor5Red {
            get { return this.mGradientColor5Red_19; }
            set { this.mGradientColor5Red_19 = value; }
        }

        public byte mGradientColor5Green {
            get { return this.mGradientColor5Green_20; }
            set { this.mGradientColor5Green_20 = value; }
        }

        public byte mGradientColor5Blue {
            get { return this.mGradientColor5Blue_21; }
            set { this.mGradientColor5Blue_21 = value; }
        }

        /// <summary>
        /// Sixth and last gradient stop; there is no collection, so adding a stop means adding new
        /// fields and properties.
        /// </summary>
        public byte mGradientColor6Red {
            get { return this.mGradientColor6Red_22; }
            set { this.mGradientColor6Red_22 = value; }
        }

        public byte mGradientColor6Green {
            get { return this.mGradientColor6Green_23; }
            set { this.mGradientColor6Green_23 = value; }
        }

        public byte mGradientColor6Blue {
            get { return this.mGradientColor6Blue_24; }
            set { this.mGradientColor6Blue_24 = value; }
        }

        /// <summary>
        /// Fall-off value is unbounded here: any double, including a negative one or NaN, is stored
        /// as given.
        /// </summary>
        public double mFallOffValue {
            get { return this.mFallOffValue_25; }
            set { this.mFallOffValue_25 = value; }
        }

        /// <summary>
        /// Same one-byte marshaling as the other State flags.
        /// </summary>
        public bool mFallOffState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mFallOffState_26; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mFallOffState_26 = value; }
        }

        /// <summary>
        /// Blade length bounds; changing them never adjusts mBladeLengthValue if it then lies
        /// outside.
        /// </summary>
        public double mBladeLengthMin {
            get { return this.mBladeLengthMin_27; }
            set { this.mBladeLengthMin_27 = value; }
        }

        public double mBladeLengthMax {
            get { return this.mBladeLengthMax_28; }
            set { this.mBladeLengthMax_28 = value; }
        }

        public double mBladeLengthValue {
            get { return this.mBladeLengthValue_29; }
            set { this.mBladeLengthValue_29 = value; }
        }

        public bool mBladeLengthState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mBladeLengthState_30; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mBladeLengthState_30 = value; }
        }

        /// <summary>
        /// Seed is stored as a 32-bit int, so any value from int.MinValue to int.MaxValue is kept
        /// unchanged.
        /// </summary>
        public int mSeedValue {
            get { return this.mSeedValue_31; }
            set { this.mSeedValue_31 = value; }
        }

        public bool mSeedState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mSeedState_32; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mSeedState_32 = value; }
        }

        /// <summary>
        /// Density bounds are independent doubles; setting Min above Max is accepted without error.
        /// </summary>
        public double mDensityFactorMin {
            get { return this.mDensityFactorMin_33; }
            set { this.mDensityFactorMin_33 = value; }
        }

        public double mDensityFactorMax {
            get { return this.mDensityFactorMax_34; }
            set { this.mDensityFactorMax_34 = value; }
        }

        /// <summary>
        /// Current density value, not clamped to mDensityFactorMin or mDensityFactorMax.
        /// </summary>
        public double mDensityFactorValue {
            get { return this.mDensityFactorValue_35; }
            set { this.mDensityFactorValue_35 = value; }
        }

        public bool mDensityFactorState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mDensityFactorState_36; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mDensityFactorState_36 = value; }
        }

        /// <summary>
        /// Colour factor bounds, stored like the density bounds with no ordering check.
        /// </summary>
        public double mColorFactorMin {
            get { return this.mColorFactorMin_37; }
            set { this.mColorFactorMin_37 = value; }
        }

        public double mColorFactorMax {
            get { return this.mColorFactorMax_38; }
            set { this.mColorFactorMax_38 = value; }
        }

        /// <summary>
        /// Current colour factor value; for example Min 0, Max 1 and Value 2 can all be stored
        /// together.
        /// </summary>
        public double mColorFactorValue {
            get { return this.mColorFactorValue_39; }
            set { this.mColorFactorValue_39 = value; }
        }

        /// <summary>
        /// Last flag of the record, marshaled as one byte like the rest.
        /// </summary>
        public bool mColorFactorState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mColorFactorState_40; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mColorFactorState_40 = value; }
        }
    }
}
