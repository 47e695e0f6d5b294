/*
 * Holds the editable settings of an altitude-based shader, extending ShaderData so the shared
 * names, preview image and manufacturer data come with them. Most numeric settings come as a Value
 * with its own Min and Max, and several groups add a bool State, all stored side by side with no
 * link between them. Every property is a direct get/set over one private field: nothing is
 * clamped, validated, converted or announced, so a caller that sets a value must keep its range
 * and flags consistent itself. Bool properties carry MarshalAs(U1) so they cross interop as one
 * byte.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
    /// <summary>
    /// No constructor is declared, so every field starts at its default (false for bools, 0 for
    /// bytes and doubles) until a caller assigns it through the m-prefixed properties.
    /// </summary>
    public class AltitudeShaderData : ShaderData
    {
        private bool useColorMerging;
        /// <summary>
        /// The colour is three separate bytes, each 0 to 255, so setting a full colour takes three
        /// assignments, and a reader between them can see a mix of old and new channels.
        /// </summary>
        private byte colorRed;
        private byte colorGreen;
        private byte colorBlue;
        private bool colorMergingState;
        /// <summary>
        /// Rotation and rotationDegree are stored as given, and the class never derives one from
        /// the other, so setting one leaves the other unchanged.
        /// </summary>
        private double rotation;
        private double rotationDegree;
        private bool rotationState;
        /// <summary>
        /// The medium and high start settings each keep a value beside two bounds, and nothing here
        /// orders them or keeps the value between its bounds.
        /// </summary>
        private double medStartValue;
        private double medStartMin;
        private double medStartMax;
        private double highStartValue;
        private double highStartMin;
        private double highStartMax;
        private double sizeMin;
        private double sizeMax;
        private double sizeValue;
        /// <summary>
        /// Nothing in this class sets this flag when sizeValue changes; it only changes when a
        /// caller assigns it, so whoever sets it must also clear it.
        /// </summary>
        private bool sizeValueChanged;
        /// <summary>
        /// Kept apart from sizeValue with no conversion between them; updating one does not move
        /// the other.
        /// </summary>
        private double sizeSliderValue;
        private bool sizeState;
        private double smoothnessValue;
        private double smoothnessMin;
        private double smoothnessMax;
        private double slopeValue;
        private double slopeMin;
        private double slopeMax;
        private double slopeAmplifyValue;
        private double slopeAmplifyMin;
        private double slopeAmplifyMax;
        private double randomSeedValue;
        private double randomSeedMin;
        private double randomSeedMax;
        private double contrastValue;
        private double contrastMin;
        private double contrastMax;
        private double bumpMin;
        private double bumpMax;
        private double bumpValue;
        private bool bumpState;
        private double normalMin;
        private double normalMax;
        private double normalValue;
        private bool normalState;

        public bool mUseColorMerging
        {
            // MarshalAs(UnmanagedType.U1) makes the bool cross interop as a single byte, 0 or 1,
            // instead of the default four-byte Win32 BOOL; the getter's return and the setter's
            // parameter both carry it so reads and writes use the same size.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.useColorMerging;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.useColorMerging = value;
            }
        }

        /// <summary>
        /// Any byte is accepted and stored unchanged; setting red to 255 leaves green and blue at
        /// whatever they held, 0 by default.
        /// </summary>
        public byte mColorRed
        {
            get
            {
                return this.colorRed;
            }
            set
            {
                this.colorRed = value;
            }
        }

        public byte mColorGreen
        {
            get
            {
                return this.colorGreen;
            }
            set
            {
                this.colorGreen = value;
            }
        }

        public byte mColorBlue
        {
            get
            {
                return this.colorBlue;
            }
            set
            {
                this.colorBlue = value;
            }
        }

        /// <summary>
        /// Stored apart from mUseColorMerging; setting either leaves the other as it was.
        /// </summary>
        public bool mColorMergingState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.colorMergingState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.colorMergingState = value;
            }
        }

        /// <summary>
        /// The value is not wrapped into any range: 370 stays 370, and -10 stays -10.
        /// </summary>
        public double mRotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                this.rotation = value;
            }
        }

        public double mRotationDegree
        {
            get
            {
                return this.rotationDegree;
            }
            set
            {
                this.rotationDegree = value;
            }
        }

        public bool mRotationState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.rotationState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.rotationState = value;
            }
        }

        /// <summary>
        /// The setter accepts any double, even outside mMedStartMin..mMedStartMax: with min 0 and
        /// max 100, assigning 150 stores 150, so range checks must happen before the assignment.
        /// </summary>
        public double mMedStartValue
        {
            get
            {
                return this.medStartValue;
            }
            set
            {
                this.medStartValue = value;
            }
        }

        public double mMedStartMin
        {
            get
            {
                return this.medStartMin;
            }
            set
            {
                this.medStartMin = value;
            }
        }

        public double mMedStartMax
        {
            get
            {
                return this.medStartMax;
            }
            set
            {
                this.medStartMax = value;
            }
        }

        public double mHighStartValue
        {
            get
            {
                return this.highStartValue;
            }
            set
            {
                this.highStartValue = value;
            }
        }

        public double mHighStartMin
        {
            get
            {
                return this.highStartMin;
            }
            set
            {
                this.highStartMin = value;
            }
        }

        public double mHighStartMax
        {
            get
            {
                return this.highStartMax;
            }
            set
            {
                this.highStartMax = value;
            }
        }

        public double mSizeMin
        {
            get
            {
                return this.sizeMin;
            }
            set
            {
                this.sizeMin = value;
            }
        }

        public double mSizeMax
        {
            get
            {
                return this.sizeMax;
            }
            set
            {
                this.sizeMax = value;
            }
        }

        public double mSizeValue
        {
            get
            {
                return this.sizeValue;
            }
            set
            {
                this.sizeValue = value;
            }
        }


        /// <summary>
        /// Setting this to false is the only way it goes back down; changing mSizeValue or
        /// mSizeSliderValue does not touch it.
        /// </summary>
        public bool mSizeValueChanged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.sizeValueChanged;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.sizeValueChanged = value;
            }
        }

        public double mSizeSliderValue
        {
            get
            {
                return this.sizeSliderValue;
            }
            set
            {
                this.sizeSliderValue = value;
            }
        }

        /// <summary>
        /// Separate from the size numbers; changing this flag leaves them untouched and changing
        /// them leaves it untouched.
        /// </summary>
        public bool mSizeState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.sizeState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.sizeState = value;
            }
        }

        /// <summary>
        /// Same Value/Min/Max layout as the other sliders, with no ordering enforced among the
        /// three; setting Min above Max is stored as is.
        /// </summary>
        public double mSmoothnessValue
        {
            get
            {
                return this.smoothnessValue;
            }
            set
            {
                this.smoothnessValue = value;
            }
        }

        public double mSmoothnessMin
        {
            get
            {
                return this.smoothnessMin;
            }
            set
            {
                this.smoothnessMin = value;
            }
        }

        public double mSmoothnessMax
        {
            get
            {
                return this.smoothnessMax;
            }
            set
            {
                this.smoothnessMax = value;
            }
        }

        public double mSlopeValue
        {
            get
            {
                return this.slopeValue;
            }
            set
            {
                this.slopeValue = value;
            }
        }

        public double mSlopeMin
        {
            get
            {
                return this.slopeMin;
            }
            set
            {
                this.slopeMin = value;
            }
        }

        public double mSlopeMax
        {
            get
            {
                return this.slopeMax;
            }
            set
            {
                this.slopeMax = value;
            }
        }

        /// <summary>
        /// Slope amplify has its own bounds, separate from mSlopeMin and mSlopeMax; one range does
        /// not constrain the other.
        /// </summary>
        public double mSlopeAmplifyValue
        {
            get
            {
                return this.slopeAmplifyValue;
            }
            set
            {
                this.slopeAmplifyValue = value;
            }
        }

        public double mSlopeAmplifyMin
        {
            get
            {
                return this.slopeAmplifyMin;
            }
            set
            {
                this.slopeAmplifyMin = value;
            }
        }

        public double mSlopeAmplifyMax
        {
            get
            {
                return this.slopeAmplifyMax;
            }
            set
            {
                this.slopeAmplifyMax = value;
            }
        }

        /// <summary>
        /// The seed is held as a double and never rounded here, so 3.7 stays 3.7.
        /// </summary>
        public double mRandomSeedValue
        {
            get
            {
                return this.randomSeedValue;
            }
            set
            {
                this.randomSeedValue = value;
            }
        }

        public double mRandomSeedMin
        {
            get
            {
                return this.randomSeedMin;
            }
            set
            {
                this.randomSeedMin = value;
            }
        }

        public double mRandomSeedMax
        {
            get
            {
                return this.randomSeedMax;
            }
            set
            {
                this.randomSeedMax = value;
            }
        }

        public double mContrastValue
        {
            get
            {
                return this.contrastValue;
            }
            set
            {
                this.contrastValue = value;
            }
        }

        public double mContrastMin
        {
            get
            {
                return this.contrastMin;
            }
            set
            {
                this.contrastMin = value;
            }
        }

        public double mContrastMax
        {
            get
            {
                return this.contrastMax;
            }
            set
            {
                this.contrastMax = value;
            }
        }


        /// <summary>
        /// The bump and normal groups each add a State bool beside their Min, Max and Value; as
        /// with size, the bool and the numbers are set independently.
        /// </summary>
        public double mBumpMin
        {
            get
            {
                return this.bumpMin;
            }
            set
            {
                this.bumpMin = value;
            }
        }

        public double mBumpMax
        {
            get
            {
                return this.bumpMax;
            }
            set
            {
                this.bumpMax = value;
            }
        }

        public double mBumpValue
        {
            get
            {
                return this.bumpValue;
            }
            set
            {
                this.bumpValue = value;
            }
        }

        public bool mBumpState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.bumpState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.bumpState = value;
            }
        }

        public double mNormalMin
        {
            get
            {
                return this.normalMin;
            }
            set
            {
                this.normalMin = value;
            }
        }

        public double mNormalMax
        {
            get
            {
                return this.normalMax;
            }
            set
            {
                this.normalMax = value;
            }
        }

        public double mNormalValue
        {
            get
            {
                return this.normalValue;
            }
            set
            {
                this.normalValue = value;
            }
        }

        /// <summary>
        /// Like every bool property here it carries MarshalAs(U1) on both accessors; a new bool
        /// setting needs the same pair so its getter and setter marshal the same width.
        /// </summary>
        public bool mNormalState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.normalState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.normalState = value;
            }
        }

    }
}
