/*
 * Holds the values of a shader-creation form as plain get/set pairs: texture and preview
 * locations, two preview byte arrays, checkbox flags, and a bump-or-normal choice. For the bump,
 * normal, reflection, specular, shininess and relief channels it keeps a slider range and value,
 * plus edit-box numbers. No property checks, clamps or links one value to another. So keeping
 * slider and edit values in step, and each min below its max, is left to whoever writes them.
 * WECreateShaderAction names which control changed, and that tag is recorded in mViewChangedWhat.
 */
namespace Renderer
{
	public class CreateShaderData
	{

		/// <summary>
		/// Explicit values 0 and 1. A new instance starts at eBump, because an unset enum field
		/// holds 0.
		/// </summary>
		public enum WEBumpType
		{
			eBump = 0x0,
			eNormalMap = 0x1
		};


		/// <summary>
		/// Values follow declaration order, from kChangeCSNothing = 0 up to kChangeCSReliefSlider =
		/// 37. Inserting a member therefore renumbers every member after it, for any code that
		/// stores or compares the numbers. Being 0, kChangeCSNothing is also what a fresh
		/// instance's mViewChangedWhat holds.
		/// </summary>
		public enum WECreateShaderAction
		{
			kChangeCSNothing,
			kChangeCSTitle,
			kChangeCSBumpSlider,
			kChangeCSNormalSlider,
			kChangeCSReflectionSlider,
			kChangeCSShininessSlider,
			kChangeCSMirrorVBox,
			kChangeCSMirrorHBox,
			kChangeCSFlipHBox,
			kChangeCSFlipVBox,
			kChangeCSUVMappingBox,
			kChangeCSMainWidthEdit,
			kChangeCSDiffuseWidthEdit,
			kChangeCSBumpMinEdit,
			kChangeCSBumpMaxEdit,
			kChangeCSBumpValueEdit,
			kChangeCSNormalMinEdit,
			kChangeCSNormalMaxEdit,
			kChangeCSNormalValueEdit,
			kChangeCSReflectionMinEdit,
			kChangeCSReflectionMaxEdit,
			kChangeCSReflectionValueEdit,
			kChangeCSShininessMinEdit,
			kChangeCSShininessMaxEdit,
			kChangeCSShininessValueEdit,
			kChangeCSMainPreview,
			kChangeCSDiffusePreview,
			kChangeCSBumpPreview,
			kChangeCSNormalPreview,
			kChangeCSReflectionPreview,
			kChangeCSShininessPreview,
			kChangeCSReliefPreview,
			kChangeCSAlphaPreview,
			kChangeCSAddFresnelEffect,
			kChangeCSReliefMinEdit,
			kChangeCSReliefMaxEdit,
			kChangeCSReliefValueEdit,
			kChangeCSReliefSlider
		} ;


			/// <summary>
			/// Like every field here, this starts at its type default until set: false for flags, 0
			/// for numbers, null for strings and arrays.
			/// </summary>
			private bool saveState;

			/// <summary>
			/// Location strings are kept exactly as given; nothing here checks that they are
			/// non-empty or name anything that exists.
			/// </summary>
			private string shaderURL;

			private string shaderPath;

			/// <summary>
			/// Two separate text slots; nothing in this class joins them or orders them.
			/// </summary>
			private string shaderTextOne;

			private string shaderTextTwo;

			private string mainPreviewURL;

			/// <summary>
			/// Raw bytes held by reference. The property hands back and stores the same array, so a
			/// caller that edits its contents changes what this object holds.
			/// </summary>
			private byte[] mainPreview;

			/// <summary>
			/// Kept apart from mMainPreview and mMainPreviewURL. Assigning those does not raise
			/// this flag, so writers must set it themselves.
			/// </summary>
			private bool previewHasChanged;

			/// <summary>
			/// The diffuse preview keeps a string here and its bytes in mainDiffuse. The channel
			/// previews below have only a string each.
			/// </summary>
			private string diffusePreview;

			private byte[] mainDiffuse;

			private string bumpPreview;

			private string normalPreview;

			private string reflectionPreview;

			private string shininessPreview;

			private string alphaPreview;

			private string reliefPreview;

			/// <summary>
			/// Four independent orientation flags. Nothing stops mirror and flip on the same axis
			/// from being set together.
			/// </summary>
			private bool mirrorVBox;

			private bool mirrorHBox;

			private bool flipVBox;

			private bool flipHBox;

			/// <summary>
			/// uvMappingBox and uvMappingBoxState are two separate flags; setting one leaves the
			/// other unchanged.
			/// </summary>
			private bool uvMappingBox;

			private bool uvMappingBoxState;

			/// <summary>
			/// Records the bump-or-normal choice. Both the bump numbers and the normal numbers stay
			/// stored, whichever one is chosen.
			/// </summary>
			private Renderer.CreateShaderData.WEBumpType bumpNormalRadioBox;

			/// <summary>
			/// Each channel has two triples: slider min, max and value, and edit min, max and
			/// value. All six are stored as given, so a value outside its range is kept unchanged.
			/// For example, min 0, max 1, value 5 stays 5, and min 2 with max 1 is accepted too.
			/// </summary>
			private double bumpSliderMin;

			private double bumpSliderMax;

			private double bumpSliderValue;

			private double bumpMinEdit;

			private double bumpMaxEdit;

			private double bumpValueEdit;

			private double normalSliderMin;

			private double normalSliderMax;

			private double normalSliderValue;

			private double normalMinEdit;

			private double normalMaxEdit;

			private double normalValueEdit;

			private double reflectionSliderMin;

			private double reflectionSliderMax;

			private double reflectionSliderValue;

			private double reflectionMinEdit;

			private double reflectionMaxEdit;

			private double reflectionValueEdit;

			/// <summary>
			/// Specular has the same six numbers as the other channels, with no link to shininess.
			/// </summary>
			private double specularSliderMin;

			private double specularSliderMax;

			private double specularSliderValue;

			private double specularMinEdit;

			private double specularMaxEdit;

			private double specularValueEdit;

			private double shininessSliderMin;

			private double shininessSliderMax;

			private double shininessSliderValue;

			private double shininessMinEdit;

			private double shininessMaxEdit;

			private double shininessValueEdit;

			/// <summary>
			/// Single numbers with no slider or min/max counterpart in this class.
			/// </summary>
			private double mainWidthEdit;

			private double diffuseWidthEdit;

			private double reflectionLimitEdit;

			/// <summary>
			/// A plain flag; setting it does not touch the reflection numbers.
			/// </summary>
			private bool addFresnelEffect;

			private double reliefSliderMin;

			private double reliefSliderMax;

			private double reliefSliderValue;

			private double reliefMinEdit;

			private double reliefMaxEdit;

			private double reliefValueEdit;

			/// <summary>
			/// Held beside the relief numbers. Setting it does not alter them, and setting them
			/// does not alter it.
			/// </summary>
			private bool reliefState;

			/// <summary>
			/// Only one tag is held, so each write replaces the previous one rather than
			/// accumulating changes.
			/// </summary>
			private Renderer.CreateShaderData.WECreateShaderAction viewChangedWhat;



        public bool mSaveState {
            // U1 makes interop marshalling pass this bool as one byte, 0 or 1, instead of the
            // default four-byte form. The same attribute sits on each bool property in this class.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return saveState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                saveState = value;
            }
        }

        public string mShaderURL { get => shaderURL; set => shaderURL = value; }

        public string mShaderPath { get => shaderPath; set => shaderPath = value; }

        public string mShaderTextOne { get => shaderTextOne; set => shaderTextOne = value; }

        public string mShaderTextTwo { get => shaderTextTwo; set => shaderTextTwo = value; }

        public string mMainPreviewURL { get => mainPreviewURL; set => mainPreviewURL = value; }

        public byte[] mMainPreview { get => mainPreview; set => mainPreview = value; }

        public bool mPreviewHasChanged {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return previewHasChanged;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                previewHasChanged = value;
            }
        }

        public string mDiffusePreview { get => diffusePreview; set => diffusePreview = value; }

        public byte[] mMainDiffuse { get => mainDiffuse; set => mainDiffuse = value; }

        public string mBumpPreview { get => bumpPreview; set => bumpPreview = value; }

        public string mNormalPreview { get => normalPreview; set => normalPreview = value; }

        public string mReflectionPreview { get => reflectionPreview; set => reflectionPreview = value; }

        public string mShininessPreview { get => shininessPreview; set => shininessPreview = value; }

        public string mAlphaPreview { get => alphaPreview; set => alphaPreview = value; }

        public string mReliefPreview { get => reliefPreview; set => reliefPreview = value; }

        public bool mMirrorVBox {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return mirrorVBox;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                mirrorVBox = value;
            }
        }

        public bool mMirrorHBox {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return mirrorHBox;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                mirrorHBox = value;
            }
        }

        public bool mFlipVBox {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return flipVBox;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                flipVBox = value;
            }
        }

        public bool mFlipHBox {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return flipHBox;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                flipHBox = value;
            }
        }

        public bool mUVMappingBox {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return uvMappingBox;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                uvMappingBox = value;
            }
        }

        public bool mUVMappingBoxState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return uvMappingBoxState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                uvMappingBoxState = value;
            }
        }

        /// <summary>
        /// Accepts any WEBumpType value, including an undeclared number cast to the enum, since
        /// there is no range check.
        /// </summary>
        public Renderer.CreateShaderData.WEBumpType mBumpNormalRadioBox { get => bumpNormalRadioBox; set => bumpNormalRadioBox = value; }

        /// <summary>
        /// A pure pass-through like its neighbours. A value set here reads back unchanged and
        /// affects no other property.
        /// </summary>
        public double mBumpSliderMin { get => bumpSliderMin; set => bumpSliderMin = value; }

        public double mBumpSliderMax { get => bumpSliderMax; set => bumpSliderMax = value; }

        public double mBumpSliderValue { get => bumpSliderValue; set => bumpSliderValue = value; }

        public double mBumpMinEdit { get => bumpMinEdit; set => bumpMinEdit = value; }

        public double mBumpMaxEdit { get => bumpMaxEdit; set => bumpMaxEdit = value; }

        public double mBumpValueEdit { get => bumpValueEdit; set => bumpValueEdit = value; }

        public double mNormalSliderMin { get => normalSliderMin; set => normalSliderMin = value; }

        public double mNormalSliderMax { get => normalSliderMax; set => normalSliderMax = value; }

        public double mNormalSliderValue { get => normalSliderValue; set => normalSliderValue = value; }

        public double mNormalMinEdit { get => normalMinEdit; set => normalMinEdit = value; }

        public double mNormalMaxEdit { get => normalMaxEdit; set => normalMaxEdit = value; }

        public double mNormalValueEdit { get => normalValueEdit; set => normalValueEdit = value; }

        public double mReflectionSliderMin { get => reflectionSliderMin; set => reflectionSliderMin = value; }

        public double mReflectionSliderMax { get => reflectionSliderMax; set => reflectionSliderMax = value; }

        public double mReflectionSliderValue { get => reflectionSliderValue; set => reflectionSliderValue = value; }

        public double mReflectionMinEdit { get => reflectionMinEdit; set => reflectionMinEdit = value; }

        public double mReflectionMaxEdit { get => reflectionMaxEdit; set => reflectionMaxEdit = value; }

        public double mReflectionValueEdit { get => reflectionValueEdit; set => reflectionValueEdit = value; }

        public double mSpecularSliderMin { get => specularSliderMin; set => specularSliderMin = value; }

        public double mSpecularSliderMax { get => specularSliderMax; set => specularSliderMax = value; }

        public double mSpecularSliderValue { get => specularSliderValue; set => specularSliderValue = value; }

        public double mSpecularMinEdit { get => specularMinEdit; set => specularMinEdit = value; }

        public double mSpecularMaxEdit { get => specularMaxEdit; set => specularMaxEdit = value; }

        public double mSpecularValueEdit { get => specularValueEdit; set => specularValueEdit = value; }

        public double mShininessSliderMin { get => shininessSliderMin; set => shininessSliderMin = value; }

        public double mShininessSliderMax { get => shininessSliderMax; set => shininessSliderMax = value; }

        public double mShininessSliderValue { get => shininessSliderValue; set => shininessSliderValue = value; }

        public double mShininessMinEdit { get => shininessMinEdit; set => shininessMinEdit = value; }

        public double mShininessMaxEdit { get => shininessMaxEdit; set => shininessMaxEdit = value; }

        public double mShininessValueEdit { get => shininessValueEdit; set => shininessValueEdit = value; }

        public double mMainWidthEdit { get => mainWidthEdit; set => mainWidthEdit = value; }

        public double mDiffuseWidthEdit { get => diffuseWidthEdit; set => diffuseWidthEdit = value; }

        public double mReflectionLimitEdit { get => reflectionLimitEdit; set => reflectionLimitEdit = value; }

        public bool mAddFresnelEffect {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return addFresnelEffect;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                addFresnelEffect = value;
            }
        }

        public double mReliefSliderMin { get => reliefSliderMin; set => reliefSliderMin = value; }

        public double mReliefSliderMax { get => reliefSliderMax; set => reliefSliderMax = value; }

        public double mReliefSliderValue { get => reliefSliderValue; set => reliefSliderValue = value; }

        public double mReliefMinEdit { get => reliefMinEdit; set => reliefMinEdit = value; }

        public double mReliefMaxEdit { get => reliefMaxEdit; set => reliefMaxEdit = value; }

        public double mReliefValueEdit { get => reliefValueEdit; set => reliefValueEdit = value; }

        public bool mReliefState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return reliefState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                reliefState = value;
            }
        }

        /// <summary>
        /// Like mBumpNormalRadioBox, this stores any cast number without checking it against the
        /// declared members.
        /// </summary>
        public Renderer.CreateShaderData.WECreateShaderAction mViewChangedWhat { get => viewChangedWhat; set => viewChangedWhat = value; }
    }
}
