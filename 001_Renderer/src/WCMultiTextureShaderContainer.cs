/*
 * Holds the editable settings of a multi-texture shader in a managed object and links that object
 * to a native inspector. MultiTextureShaderData is a set of private fields behind get/set
 * properties with no logic of its own. MultiTextureShaderContainerBase keeps one such object with
 * raw pointers to a native data block and a native inspector, and leaves conversion from native
 * data (ToManaged) and change approval (ValidateChange) to subclasses.
 * WCMultiTextureShaderContainer's InitInspector records the inspector and data, then creates a
 * WCShaderContainer and initializes it with the same inspector address and data object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Renderer
{
    /// <summary>
    /// Every accessor stores or returns its field unchanged, with no clamping, validation or change
    /// notification. For example, mSizeValue can be set to 5 while mSizeMax is 2, and nothing here
    /// notices.
    /// </summary>
    public class MultiTextureShaderData : ShaderData
    {
        private bool useColorMerging;

        /// <summary>
        /// Each color channel is a byte, so the type limits it to 0..255. Converting a larger int
        /// needs an explicit cast, which wraps in an unchecked context: (byte)300 gives 44.
        /// </summary>
        private byte colorRed;

        private byte colorGreen;

        private byte colorBlue;

        private bool colorMergingState;

        /// <summary>
        /// rotation and rotationDegree are stored separately, and nothing here converts one into
        /// the other. Writing one leaves the other at its old value.
        /// </summary>
        private double rotation;
        private double rotationDegree;
        private bool rotationState;
        private double sizeMin;
        private double sizeMax;
        private double sizeValue;
        /// <summary>
        /// A plain flag. Assigning mSizeValue does not set it, and reading it does not clear it, so
        /// whoever changes the size must raise and reset it explicitly.
        /// </summary>
        private bool sizeValueChanged;
        private double sizeSliderValue;
        private bool sizeState;

        /// <summary>
        /// Most features from here on share one shape: Min and Max bounds, a Value, sometimes a
        /// SliderValue, and a bool State. The fields in a group are independent, so a Value is
        /// neither kept inside its bounds nor kept in step with its SliderValue.
        /// </summary>
        private double reflectionMin;
        private double reflectionMax;
        private double reflectionValue;
        private double reflectionSliderValue;
        private bool reflectionState;

        /// <summary>
        /// reflectionLimit is a separate number, and no code here compares it with reflectionMin or
        /// reflectionMax.
        /// </summary>
        private double reflectionLimit;
        private double shininessMin;
        private double shininessMax;
        private double shininessSliderValue;
        private double shininessValue;
        private bool shininessState;

        private double bumpMin;
        private double bumpMax;
        private double bumpValue;

        private bool bumpState;

        private double normalMin;
        private double normalMax;
        private double normalValue;
        private bool normalState;

        private double threshold1Value;
        private double threshold1Min;
        private double threshold1Max;
        private bool threshold1State;

        private double threshold2Value;
        private double threshold2Min;
        private double threshold2Max;
        private bool threshold2State;

        /// <summary>
        /// The random seed is held as a double with its own bounds. No integer conversion or range
        /// check happens here.
        /// </summary>
        private double randomSeedValue;
        private double randomSeedMin;
        private double randomSeedMax;
        private double scaleValue;
        private double scaleMin;
        private double scaleMax;
        private double transitionValue;
        private double transitionMin;
        private double transitionMax;
        private bool transitionState;

        /// <summary>
        /// An untyped ArrayList, so any object can be added. projectionIndex is not checked against
        /// the list's Count.
        /// </summary>
        private System.Collections.ArrayList projection;
        private int projectionIndex;
        /// <summary>
        /// Each easy popup is a list plus a selected index, like projection. An index of -1, or one
        /// past the end, is stored without complaint.
        /// </summary>
        private int easyReflectionPopupIndex;
        private System.Collections.ArrayList easyReflectionPopup;
        private int easyShininessPopupIndex;
        private System.Collections.ArrayList easyShininessPopup;
        private int easyReliefPopupIndex;
        private System.Collections.ArrayList easyReliefPopup;

        private bool easyReliefPositif;
        private bool easyReliefState;

        public bool mUseColorMerging
        {
            // MarshalAs(UnmanagedType.U1) passes this bool across interop as a single byte instead
            // of the default four-byte BOOL. Every bool accessor in this class carries the same
            // pair of attributes.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return useColorMerging; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { useColorMerging = value; }
        }

        public byte mColorRed
        {
            get { return colorRed; }
            set { colorRed = value; }
        }

        public byte mColorGreen
        {
            get { return colorGreen; }
            set { colorGreen = value; }
        }

        public byte mColorBlue
        {
            get { return colorBlue; }
            set { colorBlue = value; }
        }

        public bool mColorMergingState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return colorMergingState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { colorMergingState = value; }
        }

        public double mRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public double mRotationDegree
        {
            get { return rotationDegree; }
            set { rotationDegree = value; }
        }

        public bool mRotationState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return rotationState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { rotationState = value; }
        }

        public double mSizeMin
        {
            get { return sizeMin; }
            set { sizeMin = value; }
        }

        public double mSizeMax
        {
            get { return sizeMax; }
            set { sizeMax = value; }
        }

        public double mSizeValue
        {
            get { return sizeValue; }
            set { sizeValue = value; }
        }

        public bool mSizeValueChanged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return sizeValueChanged; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { sizeValueChanged = value; }
        }

        public double mSizeSliderValue
        {
            get { return sizeSliderValue; }
            set { sizeSliderValue = value; }
        }

        public bool mSizeState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return sizeState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { sizeState = value; }
        }

        public double mReflectionMin
        {
            get { return reflectionMin; }
            set { reflectionMin = value; }
        }

        public double mReflectionMax
        {
            get { return reflectionMax; }
            set { reflectionMax = value; }
        }

        public double mReflectionValue
        {
            get { return reflectionValue; }
            set { reflectionValue = value; }
        }

        public double mReflectionSliderValue
        {
            get { return reflectionSliderValue; }
            set { reflectionSliderValue = value; }
        }

        public bool mReflectionState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return reflectionState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { reflectionState = value; }
        }

        public double mReflectionLimit
        {
            get { return reflectionLimit; }
            set { reflectionLimit = value; }
        }


        public double mShininessMin
        {
            get { return shininessMin; }
            set { shininessMin = value; }
        }

        public double mShininessMax
        {
            get { return shininessMax; }
            set { shininessMax = value; }
        }

        public double mShininessSliderValue
        {
            get { return shininessSliderValue; }
            set { shininessSliderValue = value; }
        }

        public double mShininessValue
        {
            get { return shininessValue; }
            set { shininessValue = value; }
        }

        public bool mShininessState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return shininessState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { shininessState = value; }
        }


        public double mBumpMin
        {
            get { return bumpMin; }
            set { bumpMin = value; }
        }

        public double mBumpMax
        {
            get { return bumpMax; }
            set { bumpMax = value; }
        }

        public double mBumpValue
        {
            get { return bumpValue; }
            set { bumpValue = value; }
        }

        public bool mBumpState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return bumpState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { bumpState = value; }
        }


        public double mNormalMin
        {
            get { return normalMin; }
            set { normalMin = value; }
        }

        public double mNormalMax
        {
            get { return normalMax; }
            set { normalMax = value; }
        }

        public double mNormalValue
        {
            get { return normalValue; }
            set { normalValue = value; }
        }

        public bool mNormalState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return normalState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { normalState = value; }
        }


        public double mThreshold1Value
        {
            get { return threshold1Value; }
            set { threshold1Value = value; }
        }

        public double mThreshold1Min
        {
            get { return threshold1Min; }
            set { threshold1Min = value; }
        }

        public double mThreshold1Max
        {
            get { return threshold1Max; }
            set { threshold1Max = value; }
        }

        public bool mThreshold1State
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return threshold1State; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { threshold1State = value; }
        }

        public double mThreshold2Value
        {
            get { return threshold2Value; }
            set { threshold2Value = value; }
        }

        public double mThreshold2Min
        {
            get { return threshold2Min; }
            set { threshold2Min = value; }
        }

        public double mThreshold2Max
        {
            get { return threshold2Max; }
            set { threshold2Max = value; }
        }

        public bool mThreshold2State
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return threshold2State; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { threshold2State = value; }
        }

        public double mRandomSeedValue
        {
            get { return randomSeedValue; }
            set { randomSeedValue = value; }
        }

        public double mRandomSeedMin
        {
            get { return randomSeedMin; }
            set { randomSeedMin = value; }
        }

        public double mRandomSeedMax
        {
            get { return randomSeedMax; }
            set { randomSeedMax = value; }
        }

        public double mScaleValue
        {
            get { return scaleValue; }
            set { scaleValue = value; }
        }

        public double mScaleMin
        {
            get { return scaleMin; }
            set { scaleMin = value; }
        }

        public double mScaleMax
        {
            get { return scaleMax; }
            set { scaleMax = value; }
        }

        public double mTransitionValue
        {
            get { return transitionValue; }
            set { transitionValue = value; }
        }

        public double mTransitionMin
        {
            get { return transitionMin; }
            set { transitionMin = value; }
        }

        public double mTransitionMax
        {
            get { return transitionMax; }
            set { transitionMax = value; }
        }

        public bool mTransitionState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return transitionState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { transitionState = value; }
        }

        /// <summary>
        /// Returns and accepts the list reference itself, not a copy. A caller that adds or removes
        /// items changes this object's list and can leave mProjectionIndex past the end, such as
        /// index 3 in a 3-item list. Null is also accepted.
        /// </summary>
        public System.Collections.ArrayList mProjection
        {
            get { return projection; }
            set { projection = value; }
        }

        /// <summary>
        /// Reading mProjection[mProjectionIndex] with an out-of-range index throws
        /// ArgumentOutOfRangeException, because this setter accepts any int.
        /// </summary>
        public int mProjectionIndex
        {
            get { return projectionIndex; }
            set { projectionIndex = value; }
        }

        public int mEasyReflectionPopupIndex
        {
            get { return easyReflectionPopupIndex; }
            set { easyReflectionPopupIndex = value; }
        }

        public System.Collections.ArrayList mEasyReflectionPopup
        {
            get { return easyReflectionPopup; }
            set { easyReflectionPopup = value; }
        }

        public int mEasyShininessPopupIndex
        {
            get { return easyShininessPopupIndex; }
            set { easyShininessPopupIndex = value; }
        }

        public System.Collections.ArrayList mEasyShininessPopup
        {
            get { return easyShininessPopup; }
            set { easyShininessPopup = value; }
        }

        public int mEasyReliefPopupIndex
        {
            get { return easyReliefPopupIndex; }
            set { easyReliefPopupIndex = value; }
        }

        public System.Collections.ArrayList mEasyReliefPopup
        {
            get { return easyReliefPopup; }
            set { easyReliefPopup = value; }
        }

        public bool mEasyReliefPositif
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return easyReliefPositif; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { easyReliefPositif = value; }
        }

        public bool mEasyReliefState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return easyReliefState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { easyReliefState = value; }
        }
    }

    /// <summary>
    /// Ties one MultiTextureShaderData to two native pointers. The pointers are only stored and
    /// handed back, never freed, and nothing in this base calls ToManaged or ValidateChange.
    /// </summary>
    public abstract class MultiTextureShaderContainerBase
    {
        private MultiTextureShaderData shaderData;

        /// <summary>
        /// Raw pointer to a native data block. The garbage collector does not track it, so the
        /// block must outlive any use of DataBase.
        /// </summary>
        private unsafe Renderer.XCMultiTextureShaderData* dataBase;

        private unsafe WCMultiTextureShaderInspector* inspector;



        public abstract unsafe void ToManaged(Renderer.XCMultiTextureShaderData* Source);
        /// <summary>
        /// The bool result is marshaled as one byte, as with the data class's accessors. Each
        /// implementation defines what true and false mean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);

        /// <summary>
        /// data and Data read and write the same field. data is not virtual, so a subclass that
        /// overrides Data can still reach the field without going through its own override.
        /// </summary>
        protected MultiTextureShaderData data
        {
            get { return shaderData; }
            set { shaderData = value; }
        }

        public virtual MultiTextureShaderData Data
        {
            get { return shaderData; }
            set { shaderData = value; }
        }

        public unsafe Renderer.XCMultiTextureShaderData* DataBase
        {
            get { return dataBase; }
            set { dataBase = value; }
        }

        public unsafe WCMultiTextureShaderInspector* Inspector
        {
            get { return inspector; }
            set { inspector = value; }
        }

        /// <summary>
        /// Stores the inspector directly in the field but assigns data through the virtual Data
        /// property, so a subclass's Data setter would run here. A second call overwrites both
        /// values.
        /// </summary>
        public virtual unsafe void InitInspector(WCMultiTextureShaderInspector* Inspector, MultiTextureShaderData Data)
        {
            this.inspector = Inspector;
            this.Data = Data;
        }

        public MultiTextureShaderContainerBase()
        {
        }
    }

    public partial class WCMultiTextureShaderContainer : MultiTextureShaderContainerBase
    { 
        private WCShaderContainer shaderContainer;

        private WCShaderContainer ShaderContainer
        {
            get { return shaderContainer; }
            set { shaderContainer = value; }
        }

        /// <summary>
        /// Overrides only the getter. The inherited base setter still handles assignments, so
        /// this.Data = x in InitInspector writes the same field this getter reads through data.
        /// </summary>
        public override MultiTextureShaderData Data
        {
            get { return data; }
        }

        /// <summary>
        /// Repeats the base assignments instead of calling base.InitInspector, then builds a new
        /// inner WCShaderContainer on each call, replacing any earlier one.
        /// </summary>
        public override unsafe void InitInspector(WCMultiTextureShaderInspector* Inspector, MultiTextureShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            var container = new WCShaderContainer();
            // Stored before it is initialized, so if the following call throws, shaderContainer
            // still holds an uninitialized instance. That call casts the same inspector address to
            // XCShaderSubInspector*; the cast copies the address without converting anything, so
            // both containers refer to one native inspector.
            this.shaderContainer = container;
            ((ShaderInspectorBase)container).InitInspector((XCShaderSubInspector*)Inspector, Data);
        }
    }
}
