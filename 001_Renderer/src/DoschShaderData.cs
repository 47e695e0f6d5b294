/*
 * Holds one shader's editable settings as plain managed fields behind pass-through properties, so
 * they can be exchanged between a managed inspector and native code. Most numeric settings come as
 * a Min, Max and Value group with a bool State flag beside it. A few groups add a slider value,
 * and each popup setting pairs an ArrayList with an int index. No property checks, clamps or links
 * its value to another, so every rule between fields is left to the callers. The bool accessors
 * carry one-byte marshalling attributes, which matter only when the properties are reached across
 * a native boundary.
 */
namespace Renderer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Derives from ShaderData. No constructor and no field initializers are declared, so a new
    /// instance starts with every double at 0.0, every bool false, every int 0 and every ArrayList
    /// null until callers set them.
    /// </summary>
    public class DoschShaderData : ShaderData
    {
        /// <summary>
        /// Kept apart from colorMergingState: setting one leaves the other unchanged, so the two
        /// can disagree.
        /// </summary>
        private bool useColorMerging;
        /// <summary>
        /// The three colour channels are bytes, so each holds 0 to 255. A caller holding 300 must
        /// cast it explicitly, and in an unchecked context that cast wraps it to 44.
        /// </summary>
        private byte colorRed;
        private byte colorGreen;
        private byte colorBlue;
        private bool colorMergingState;
        /// <summary>
        /// rotation and rotationDegree are separate doubles. Nothing here converts one into the
        /// other, so they agree only if the caller writes both.
        /// </summary>
        private double rotation;
        private double rotationDegree;
        private bool rotationState;
        /// <summary>
        /// Size has the widest group: bounds, a value, a slider value, a changed flag and a state
        /// flag, each stored on its own.
        /// </summary>
        private double sizeMin;
        private double sizeMax;
        private double sizeValue;
        /// <summary>
        /// Not touched by the mSizeValue setter. It stays as the last caller left it, so it
        /// reflects a write to mSizeValue only if the writer also sets it.
        /// </summary>
        private bool sizeValueChanged;
        private double sizeSliderValue;
        private bool sizeState;
        private double reflectionMin;
        private double reflectionMax;
        private double reflectionValue;
        private double reflectionSliderValue;
        private bool reflectionState;
        /// <summary>
        /// A separate bound beside reflectionMin and reflectionMax. Nothing here compares it with
        /// them or with reflectionValue.
        /// </summary>
        private double reflectionLimit;
        private double shininessMin;
        private double shininessMax;
        private double shininessSliderValue;
        private double shininessValue;
        private bool shininessState;
        /// <summary>
        /// Bump, normal, transparency, ambient and relief have no slider field, only bounds, one
        /// value and a state flag.
        /// </summary>
        private double bumpMin;
        private double bumpMax;
        private double bumpValue;
        private bool bumpState;
        private double normalMin;
        private double normalMax;
        private double normalValue;
        private bool normalState;
        private double transparencyMin;
        private double transparencyMax;
        private double transparencyValue;
        /// <summary>
        /// The transparency flag is named differently from the other groups' State flags, but it is
        /// the same kind of plain bool with no link to transparencyValue.
        /// </summary>
        private bool transparencyValueState;
        private double ambientMin;
        private double ambientMax;
        private double ambientValue;
        private bool ambientState;
        private bool projectionState;
        /// <summary>
        /// Null until a list is assigned through mProjection, and projectionIndex is never checked
        /// against its Count.
        /// </summary>
        private System.Collections.ArrayList projection;
        private int projectionIndex;
        /// <summary>
        /// Has no list of its own in this class. Like the other indexes, it is a bare int with no
        /// range check.
        /// </summary>
        private int uvProjectionIndex;
        private bool uvProjectionState;
        private double reliefMin;
        private double reliefMax;
        private double reliefValue;
        private bool reliefState;
        /// <summary>
        /// Each easy popup is an ArrayList plus an index into it. The index starts at 0 even while
        /// the list is still null, so looking up the entry at that index fails with a null
        /// reference until a list is set, and with an out-of-range error if the list is empty.
        /// </summary>
        private int easyReflectionPopupIndex;
        private System.Collections.ArrayList easyReflectionPopup;
        private int easyShininessPopupIndex;
        private System.Collections.ArrayList easyShininessPopup;
        private int easyReliefPopupIndex;
        private System.Collections.ArrayList easyReliefPopup;
        /// <summary>
        /// A plain flag. Flipping it changes neither easyReliefPopupIndex nor reliefValue.
        /// </summary>
        private bool easyReliefPositif;
        private bool easyReliefState;

        /// <summary>
        /// A pure pass-through, like every property in this class: the getter returns the field and
        /// the setter stores the value with no check or event. Setting the value it already holds
        /// therefore has no visible effect.
        /// </summary>
        public bool mUseColorMerging
        {
            // U1 makes the bool travel as a single byte when this accessor is reached through
            // native interop. Managed callers see an ordinary bool.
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
        /// Byte-typed, so no MarshalAs attribute is needed. The three channels are written one at a
        /// time, so a reader between two writes can see a mix of old and new channels.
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
        /// Stores any double, including negatives, values past 360 and NaN. No wrapping into a
        /// fixed range happens here.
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

        /// <summary>
        /// Independent of mRotation: writing 90 here leaves mRotation at whatever it held.
        /// </summary>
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
        /// Nothing checks that mSizeMin is at most mSizeMax. A caller can store Min 10 and Max 5,
        /// and both keep those numbers.
        /// </summary>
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

        /// <summary>
        /// Not clamped: with Min 0 and Max 100, storing 150 keeps 150, and mSizeValueChanged stays
        /// as it was.
        /// </summary>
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

        /// <summary>
        /// A second number beside mSizeValue. Writing 40 here leaves mSizeValue unchanged, so any
        /// mapping between slider and value belongs to the caller.
        /// </summary>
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
        /// The reflection group follows the size pattern without a changed flag but with an extra
        /// limit.
        /// </summary>
        public double mReflectionMin
        {
            get
            {
                return this.reflectionMin;
            }
            set
            {
                this.reflectionMin = value;
            }
        }

        public double mReflectionMax
        {
            get
            {
                return this.reflectionMax;
            }
            set
            {
                this.reflectionMax = value;
            }
        }

        public double mReflectionValue
        {
            get
            {
                return this.reflectionValue;
            }
            set
            {
                this.reflectionValue = value;
            }
        }

        public double mReflectionSliderValue
        {
            get
            {
                return this.reflectionSliderValue;
            }
            set
            {
                this.reflectionSliderValue = value;
            }
        }

        public bool mReflectionState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.reflectionState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.reflectionState = value;
            }
        }

        /// <summary>
        /// Stored as given, and mReflectionValue can still be set above it because neither setter
        /// compares the two.
        /// </summary>
        public double mReflectionLimit
        {
            get
            {
                return this.reflectionLimit;
            }
            set
            {
                this.reflectionLimit = value;
            }
        }

        /// <summary>
        /// Shininess keeps bounds, a slider value, a value and a state flag. Its slider and value
        /// properties write separate fields.
        /// </summary>
        public double mShininessMin
        {
            get
            {
                return this.shininessMin;
            }
            set
            {
                this.shininessMin = value;
            }
        }

        public double mShininessMax
        {
            get
            {
                return this.shininessMax;
            }
            set
            {
                this.shininessMax = value;
            }
        }

        public double mShininessSliderValue
        {
            get
            {
                return this.shininessSliderValue;
            }
            set
            {
                this.shininessSliderValue = value;
            }
        }

        public double mShininessValue
        {
            get
            {
                return this.shininessValue;
            }
            set
            {
                this.shininessValue = value;
            }
        }

        public bool mShininessState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.shininessState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.shininessState = value;
            }
        }

        /// <summary>
        /// Bump is the first of the four-field groups: bounds, one value and a state flag.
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

        /// <summary>
        /// Like every State flag in this class, it reads false on a new instance until a caller
        /// sets it.
        /// </summary>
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

        /// <summary>
        /// Normal bounds are stored separately from the bump bounds, and no relation between the
        /// two groups is kept.
        /// </summary>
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

        /// <summary>
        /// Stored as given. Nothing here limits the transparency bounds or value to any range.
        /// </summary>
        public double mTransparencyMin
        {
            get
            {
                return this.transparencyMin;
            }
            set
            {
                this.transparencyMin = value;
            }
        }

        public double mTransparencyMax
        {
            get
            {
                return this.transparencyMax;
            }
            set
            {
                this.transparencyMax = value;
            }
        }

        public double mTransparencyValue
        {
            get
            {
                return this.transparencyValue;
            }
            set
            {
                this.transparencyValue = value;
            }
        }

        /// <summary>
        /// Written only through this property. Setting mTransparencyValue does not change it.
        /// </summary>
        public bool mTransparencyValueState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.transparencyValueState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.transparencyValueState = value;
            }
        }

        /// <summary>
        /// Ambient bounds and value follow the same unchecked pattern as the other four-field
        /// groups.
        /// </summary>
        public double mAmbientMin
        {
            get
            {
                return this.ambientMin;
            }
            set
            {
                this.ambientMin = value;
            }
        }

        public double mAmbientMax
        {
            get
            {
                return this.ambientMax;
            }
            set
            {
                this.ambientMax = value;
            }
        }

        public double mAmbientValue
        {
            get
            {
                return this.ambientValue;
            }
            set
            {
                this.ambientValue = value;
            }
        }

        public bool mAmbientState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.ambientState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.ambientState = value;
            }
        }

        /// <summary>
        /// Independent of mProjection and mProjectionIndex, so it can be true while the list is
        /// still null.
        /// </summary>
        public bool mProjectionState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.projectionState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.projectionState = value;
            }
        }

        /// <summary>
        /// Get and set hand out the same list reference, not a copy. Adding to the list returned
        /// here changes the list this object holds, and a list passed to the setter stays shared
        /// with whoever passed it.
        /// </summary>
        public System.Collections.ArrayList mProjection
        {
            get
            {
                return this.projection;
            }
            set
            {
                this.projection = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including -1 or a value past the list's Count. With three entries,
        /// storing 5 succeeds here, and only a later lookup at 5 throws.
        /// </summary>
        public int mProjectionIndex
        {
            get
            {
                return this.projectionIndex;
            }
            set
            {
                this.projectionIndex = value;
            }
        }

        /// <summary>
        /// Separate from mProjectionIndex and not tied to the length of mProjection.
        /// </summary>
        public int mUVProjectionIndex
        {
            get
            {
                return this.uvProjectionIndex;
            }
            set
            {
                this.uvProjectionIndex = value;
            }
        }

        public bool mUVProjectionState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.uvProjectionState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.uvProjectionState = value;
            }
        }

        /// <summary>
        /// The relief group has its own bounds, value and state, and is unrelated to the easy
        /// relief popup fields below.
        /// </summary>
        public double mReliefMin
        {
            get
            {
                return this.reliefMin;
            }
            set
            {
                this.reliefMin = value;
            }
        }

        public double mReliefMax
        {
            get
            {
                return this.reliefMax;
            }
            set
            {
                this.reliefMax = value;
            }
        }

        public double mReliefValue
        {
            get
            {
                return this.reliefValue;
            }
            set
            {
                this.reliefValue = value;
            }
        }

        public bool mReliefState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.reliefState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.reliefState = value;
            }
        }

        /// <summary>
        /// Not adjusted when mEasyReflectionPopup is replaced or changed.
        /// </summary>
        public int mEasyReflectionPopupIndex
        {
            get
            {
                return this.easyReflectionPopupIndex;
            }
            set
            {
                this.easyReflectionPopupIndex = value;
            }
        }

        /// <summary>
        /// A shared reference, like mProjection. Replacing the list leaves
        /// mEasyReflectionPopupIndex unchanged, so an index of 4 that was valid for a list of five
        /// points past the end of a new list of three.
        /// </summary>
        public System.Collections.ArrayList mEasyReflectionPopup
        {
            get
            {
                return this.easyReflectionPopup;
            }
            set
            {
                this.easyReflectionPopup = value;
            }
        }

        /// <summary>
        /// Same rule as the reflection popup index: any int is stored, with no check against
        /// mEasyShininessPopup.
        /// </summary>
        public int mEasyShininessPopupIndex
        {
            get
            {
                return this.easyShininessPopupIndex;
            }
            set
            {
                this.easyShininessPopupIndex = value;
            }
        }

        public System.Collections.ArrayList mEasyShininessPopup
        {
            get
            {
                return this.easyShininessPopup;
            }
            set
            {
                this.easyShininessPopup = value;
            }
        }

        public int mEasyReliefPopupIndex
        {
            get
            {
                return this.easyReliefPopupIndex;
            }
            set
            {
                this.easyReliefPopupIndex = value;
            }
        }

        /// <summary>
        /// A shared reference. Its index lives in mEasyReliefPopupIndex and is not reset when the
        /// list is replaced.
        /// </summary>
        public System.Collections.ArrayList mEasyReliefPopup
        {
            get
            {
                return this.easyReliefPopup;
            }
            set
            {
                this.easyReliefPopup = value;
            }
        }

        /// <summary>
        /// Read and written independently of mEasyReliefPopupIndex and mReliefValue.
        /// </summary>
        public bool mEasyReliefPositif
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.easyReliefPositif;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.easyReliefPositif = value;
            }
        }

        /// <summary>
        /// A separate flag from mReliefState, so the two can disagree.
        /// </summary>
        public bool mEasyReliefState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.easyReliefState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.easyReliefState = value;
            }
        }
    }
}
