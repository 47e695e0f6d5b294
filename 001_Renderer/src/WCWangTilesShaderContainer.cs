/*
 * Holds the editable settings of a Wang tiles shader in a managed object and connects it to a
 * native inspector. WangTilesShaderData is a set of plain fields behind get/set properties.
 * WangTilesShaderContainerBase pairs one data object with raw pointers to a native data block and
 * an inspector, and leaves ToManaged and ValidateChange to subclasses.
 * WCWangTilesShaderContainer's InitInspector sets the inspector and data, then creates a
 * WCShaderContainer and initializes it with the same inspector address and data object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Renderer
{
    /// <summary>
    /// Accessors perform no checks or side effects, so bounds, values and state flags can hold any
    /// combination a caller writes.
    /// </summary>
    public class WangTilesShaderData : ShaderData
    {
        private bool useColorMerging;

        /// <summary>
        /// Channels are bytes, so each is restricted to 0..255. An unchecked cast from a larger int
        /// wraps: (byte)256 becomes 0.
        /// </summary>
        private byte colorRed;

        private byte colorGreen;

        private byte colorBlue;

        private bool colorMergingState;

        /// <summary>
        /// rotation and rotationDegree are separate doubles, and neither is recomputed when the
        /// other changes.
        /// </summary>
        private double rotation;
        private double rotationDegree;
        private bool rotationState;
        private double sizeMin;
        private double sizeMax;
        private double sizeValue;
        /// <summary>
        /// Assigning sizeValue through its property leaves this flag untouched. Callers must set
        /// and clear it themselves.
        /// </summary>
        private bool sizeValueChanged;
        private double sizeSliderValue;
        private bool sizeState;

        /// <summary>
        /// Each group below holds bounds, a value, sometimes a slider value, and a State flag. None
        /// of these fields are linked by code here.
        /// </summary>
        private double reflectionMin;
        private double reflectionMax;
        private double reflectionSliderValue;
        private double reflectionValue;
        private bool reflectionState;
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

        /// <summary>
        /// The transparency flag is named transparencyValueState, unlike the plain State names used
        /// by the other groups, and its property is mTransparencyValueState.
        /// </summary>
        private double transparencyMin;
        private double transparencyMax;
        private double transparencyValue;
        private bool transparencyValueState;

        private double ambientMin;
        private double ambientMax;
        private double ambientValue;
        private bool ambientState;

        /// <summary>
        /// projectionState, projection and projectionIndex are independent. projectionIndex is not
        /// checked against the list, and the State flag does not depend on the list being null or
        /// empty.
        /// </summary>
        private bool projectionState;
        private System.Collections.ArrayList projection;
        private int projectionIndex;

        private double randomSeedValue;
        private double randomSeedMin;
        private double randomSeedMax;

        /// <summary>
        /// Popup lists with their selected indices. An index is stored even when the list is null
        /// or shorter than the index, so readers must check before indexing.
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
            // UnmanagedType.U1 marshals this bool as one byte rather than the four-byte BOOL
            // default when the accessor is called across interop. All bool accessors in the class
            // use the same attributes.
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

        public double mReflectionSliderValue
        {
            get { return reflectionSliderValue; }
            set { reflectionSliderValue = value; }
        }

        public double mReflectionValue
        {
            get { return reflectionValue; }
            set { reflectionValue = value; }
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

        public double mTransparencyMin
        {
            get { return transparencyMin; }
            set { transparencyMin = value; }
        }

        public double mTransparencyMax
        {
            get { return transparencyMax; }
            set { transparencyMax = value; }
        }

        public double mTransparencyValue
        {
            get { return transparencyValue; }
            set { transparencyValue = value; }
        }

        public bool mTransparencyValueState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return transparencyValueState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { transparencyValueState = value; }
        }

        public double mAmbientMin
        {
            get { return ambientMin; }
            set { ambientMin = value; }
        }

        public double mAmbientMax
        {
            get { return ambientMax; }
            set { ambientMax = value; }
        }

        public double mAmbientValue
        {
            get { return ambientValue; }
            set { ambientValue = value; }
        }

        public bool mAmbientState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return ambientState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { ambientState = value; }
        }

        public bool mProjectionState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return projectionState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { projectionState = value; }
        }

        /// <summary>
        /// Exposes the stored list itself, so items changed through the returned reference change
        /// this object's data. The setter accepts null.
        /// </summary>
        public System.Collections.ArrayList mProjection
        {
            get { return projection; }
            set { projection = value; }
        }

        /// <summary>
        /// For example, an index of 2 into a list holding 2 items throws
        /// ArgumentOutOfRangeException when read through the ArrayList indexer.
        /// </summary>
        public int mProjectionIndex
        {
            get { return projectionIndex; }
            set { projectionIndex = value; }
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
    /// Holds one WangTilesShaderData plus native data and inspector pointers. The pointers are
    /// stored only; this class neither allocates nor frees them.
    /// </summary>
    public abstract class WangTilesShaderContainerBase
    {
        private WangTilesShaderData shaderData;

        /// <summary>
        /// Untracked by the garbage collector, so the native block it addresses must stay valid
        /// while anything reads DataBase.
        /// </summary>
        private unsafe Renderer.XCWangTilesShaderData* dataBase;

        private unsafe WCWangTilesShaderInspector* inspector;



        public abstract unsafe void ToManaged(Renderer.XCWangTilesShaderData* Source);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ShaderData.WEShaderAction Action);

        /// <summary>
        /// Same field as Data. Being non-virtual, it lets subclasses bypass an overridden Data.
        /// </summary>
        protected WangTilesShaderData data
        {
            get { return shaderData; }
            set { shaderData = value; }
        }

        public virtual WangTilesShaderData Data
        {
            get { return shaderData; }
            set { shaderData = value; }
        }

        public unsafe Renderer.XCWangTilesShaderData* DataBase
        {
            get { return dataBase; }
            set { dataBase = value; }
        }

        public unsafe WCWangTilesShaderInspector* Inspector
        {
            get { return inspector; }
            set { inspector = value; }
        }

        /// <summary>
        /// Writes the inspector field directly but data through the virtual Data setter. Repeated
        /// calls overwrite the previous values.
        /// </summary>
        public virtual unsafe void InitInspector(WCWangTilesShaderInspector* Inspector, WangTilesShaderData Data)
        {
            this.inspector = Inspector;
            this.Data = Data;
        }

        public WangTilesShaderContainerBase()
        {
        }
    }

    public partial class WCWangTilesShaderContainer : WangTilesShaderContainerBase
    { 
        private WCShaderContainer shaderContainer;

        private WCShaderContainer ShaderContainer
        {
            get { return shaderContainer; }
            set { shaderContainer = value; }
        }

        /// <summary>
        /// Only the getter is overridden, and it reads through data. Assignments use the inherited
        /// base setter and reach the same field.
        /// </summary>
        public override WangTilesShaderData Data
        {
            get { return data; }
        }

        /// <summary>
        /// Duplicates the base assignments rather than calling base.InitInspector. Each call
        /// allocates a fresh WCShaderContainer and drops the previous one.
        /// </summary>
        public override unsafe void InitInspector(WCWangTilesShaderInspector* Inspector, WangTilesShaderData Data)
        {
            this.Inspector = Inspector;
            this.Data = Data;
            var container = new WCShaderContainer();
            // The field is assigned before the inner initialization, so an exception there leaves
            // an uninitialized container stored. The next line reinterprets the Wang tiles
            // inspector pointer as XCShaderSubInspector*, so both containers refer to the same
            // native address.
            this.shaderContainer = container;
            ((ShaderInspectorBase)container).InitInspector((XCShaderSubInspector*)Inspector, Data);
        }
    }
}
