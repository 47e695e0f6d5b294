/*
 * Defines the managed state of a settings dialog with twelve range sliders, four check boxes, four
 * text fields and four RGB colours, along with the codes that say which control changed. TestData
 * keeps every value in its own field behind a plain property and makes no checks across fields.
 * TestDataInspectorBase pairs one TestData with pointers to native data and to the dialog.
 * Subclasses must supply ToManaged to read native data in and ValidateChange to judge a change by
 * its action code. WCTestContainer adds an open flag and reads Data through the protected field.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Renderer
{
	public class TestData
	{                
		/// <summary>
		/// Reference-type fields such as this name and the text field strings stay null until they
		/// are set, so readers must handle null.
		/// </summary>
		private string configName;
		/// <summary>
		/// Slider n keeps its current value in sliderValueN and its bounds in sliderMinN and
		/// sliderMaxN. The setters store whatever they are given, so min &lt;= value &lt;= max is
		/// not enforced here.
		/// </summary>
		private double sliderValue1;
		private double sliderValue2;
		private double sliderValue3;
		private double sliderValue4;
		private double sliderValue5;
		private double sliderValue6;
		private double sliderValue7;
		private double sliderValue8;
		private double sliderValue9;
		private double sliderValue10;
		private double sliderValue11;
		private double sliderValue12;
		private double sliderMin1;
		private double sliderMax1;
		private double sliderMin2;
		private double sliderMax2;
		private double sliderMin3;
		private double sliderMax3;
		private double sliderMin4;
		private double sliderMax4;
		private double sliderMin5;
		private double sliderMax5;
		private double sliderMin6;
		private double sliderMax6;
		private double sliderMin7;
		private double sliderMax7;
		private double sliderMin8;
		private double sliderMax8;
		private double sliderMin9;
		private double sliderMax9;
		private double sliderMin10;
		private double sliderMax10;
		private double sliderMin11;
		private double sliderMax11;
		private double sliderMin12;
		private double sliderMax12;
		/// <summary>
		/// Check box flags. Their property accessors carry MarshalAs U1, so each bool crosses to
		/// native code as one byte instead of the four-byte default.
		/// </summary>
		private bool checkBoxValue1;
		private bool checkBoxValue2;
		private bool checkBoxValue3;
		private bool checkBoxValue4;
		private string textFieldStringValue1;
		private string textFieldStringValue2;
		private string textFieldStringValue3;
		private string textFieldStringValue4;
		/// <summary>
		/// Each colour is split into three byte channels, so the type limits every component to
		/// 0-255. Colour n uses colorNRed, colorNGreen and colorNBlue.
		/// </summary>
		private byte color1Red;
		private byte color1Green;
		private byte color1Blue;
		private byte color2Red;
		private byte color2Green;
		private byte color2Blue;
		private byte color3Red;
		private byte color3Green;
		private byte color3Blue;
		private byte color4Red;
		private byte color4Green;
		private byte color4Blue;

		public string mConfigName
		{
			get { return configName; }
			set { configName = value; }
		}

		public double mSliderValue1
		{
			get { return sliderValue1; }
			set { sliderValue1 = value; }
		}

		public double mSliderValue2
		{
			get { return sliderValue2; }
			set { sliderValue2 = value; }
		}

		public double mSliderValue3
		{
			get { return sliderValue3; }
			set { sliderValue3 = value; }
		}

		public double mSliderValue4
		{
			get { return sliderValue4; }
			set { sliderValue4 = value; }
		}

		public double mSliderValue5
		{
			get { return sliderValue5; }
			set { sliderValue5 = value; }
		}

		public double mSliderValue6
		{
			get { return sliderValue6; }
			set { sliderValue6 = value; }
		}

		public double mSliderValue7
		{
			get { return sliderValue7; }
			set { sliderValue7 = value; }
		}

		public double mSliderValue8
		{
			get { return sliderValue8; }
			set { sliderValue8 = value; }
		}

		public double mSliderValue9
		{
			get { return sliderValue9; }
			set { sliderValue9 = value; }
		}

		public double mSliderValue10
		{
			get { return sliderValue10; }
			set { sliderValue10 = value; }
		}

		public double mSliderValue11
		{
			get { return sliderValue11; }
			set { sliderValue11 = value; }
		}

		public double mSliderValue12
		{
			get { return sliderValue12; }
			set { sliderValue12 = value; }
		}

		public double mSliderMin1
		{
			get { return sliderMin1; }
			set { sliderMin1 = value; }
		}

		public double mSliderMax1
		{
			get { return sliderMax1; }
			set { sliderMax1 = value; }
		}

		public double mSliderMin2
		{
			get { return sliderMin2; }
			set { sliderMin2 = value; }
		}

		public double mSliderMax2
		{
			get { return sliderMax2; }
			set { sliderMax2 = value; }
		}

		public double mSliderMin3
		{
			get { return sliderMin3; }
			set { sliderMin3 = value; }
		}

		public double mSliderMax3
		{
			get { return sliderMax3; }
			set { sliderMax3 = value; }
		}

		public double mSliderMin4
		{
			get { return sliderMin4; }
			set { sliderMin4 = value; }
		}

		public double mSliderMax4
		{
			get { return sliderMax4; }
			set { sliderMax4 = value; }
		}

		public double mSliderMin5
		{
			get { return sliderMin5; }
			set { sliderMin5 = value; }
		}

		public double mSliderMax5
		{
			get { return sliderMax5; }
			set { sliderMax5 = value; }
		}

		public double mSliderMin6
		{
			get { return sliderMin6; }
			set { sliderMin6 = value; }
		}

		public double mSliderMax6
		{
			get { return sliderMax6; }
			set { sliderMax6 = value; }
		}

		public double mSliderMin7
		{
			get { return sliderMin7; }
			set { sliderMin7 = value; }
		}

		public double mSliderMax7
		{
			get { return sliderMax7; }
			set { sliderMax7 = value; }
		}

		public double mSliderMin8
		{
			get { return sliderMin8; }
			set { sliderMin8 = value; }
		}

		public double mSliderMax8
		{
			get { return sliderMax8; }
			set { sliderMax8 = value; }
		}

		public double mSliderMin9
		{
			get { return sliderMin9; }
			set { sliderMin9 = value; }
		}

		public double mSliderMax9
		{
			get { return sliderMax9; }
			set { sliderMax9 = value; }
		}

		public double mSliderMin10
		{
			get { return sliderMin10; }
			set { sliderMin10 = value; }
		}

		public double mSliderMax10
		{
			get { return sliderMax10; }
			set { sliderMax10 = value; }
		}

		public double mSliderMin11
		{
			get { return sliderMin11; }
			set { sliderMin11 = value; }
		}

		public double mSliderMax11
		{
			get { return sliderMax11; }
			set { sliderMax11 = value; }
		}

		public double mSliderMin12
		{
			get { return sliderMin12; }
			set { sliderMin12 = value; }
		}

		public double mSliderMax12
		{
			get { return sliderMax12; }
			set { sliderMax12 = value; }
		}

		public bool mCheckBoxValue1
		{
			// U1 marshals the returned bool as a single byte. The same pair of return and param
			// attributes is repeated on every bool property below.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return checkBoxValue1; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { checkBoxValue1 = value; }
		}

		public bool mCheckBoxValue2
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return checkBoxValue2; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { checkBoxValue2 = value; }
		}

		public bool mCheckBoxValue3
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return checkBoxValue3; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { checkBoxValue3 = value; }
		}

		public bool mCheckBoxValue4
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return checkBoxValue4; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { checkBoxValue4 = value; }
		}
		
		public string mTextFieldStringValue1
		{
			get { return textFieldStringValue1; }
			set { textFieldStringValue1 = value; }
		}

		public string mTextFieldStringValue2
		{
			get { return textFieldStringValue2; }
			set { textFieldStringValue2 = value; }
		}

		public string mTextFieldStringValue3
		{
			get { return textFieldStringValue3; }
			set { textFieldStringValue3 = value; }
		}

		public string mTextFieldStringValue4
		{
			get { return textFieldStringValue4; }
			set { textFieldStringValue4 = value; }
		}

		public byte mColor1Red
		{
			get { return color1Red; }
			set { color1Red = value; }
		}

		public byte mColor1Green
		{
			get { return color1Green; }
			set { color1Green = value; }
		}

		public byte mColor1Blue
		{
			get { return color1Blue; }
			set { color1Blue = value; }
		}

		public byte mColor2Red
		{
			get { return color2Red; }
			set { color2Red = value; }
		}

		public byte mColor2Green
		{
			get { return color2Green; }
			set { color2Green = value; }
		}

		public byte mColor2Blue
		{
			get { return color2Blue; }
			set { color2Blue = value; }
		}

		public byte mColor3Red
		{
			get { return color3Red; }
			set { color3Red = value; }
		}

		public byte mColor3Green
		{
			get { return color3Green; }
			set { color3Green = value; }
		}

		public byte mColor3Blue
		{
			get { return color3Blue; }
			set { color3Blue = value; }
		}

		public byte mColor4Red
		{
			get { return color4Red; }
			set { color4Red = value; }
		}

		public byte mColor4Green
        {
            get { return color4Green; }
            set { color4Green = value; }
        }

        public byte mColor4Blue
        {
            get { return color4Blue; }
            set { color4Blue = value; }
        }

        /// <summary>
        /// Action codes for ValidateChange. Here 0 means change all and 1 means change nothing,
        /// which is the reverse of the tone dialog's codes, so raw numbers must not be mixed
        /// between dialogs. Sliders follow n + 1 (kSlider9 = 9 + 1 = 0xa), check boxes 13 + n, text
        /// fields 17 + n and colour wells 21 + n (kColorWell4 = 21 + 4 = 0x19).
        /// </summary>
        public enum WETestAction {
		    kChangeAll = 0,
		    kChangeNothing = 1,
		    kSlider1 = 2,
		    kSlider2 = 3,
		    kSlider3 = 4,
		    kSlider4 = 5,
		    kSlider5 = 6,
		    kSlider6 = 7,
		    kSlider7 = 8,
		    kSlider8 = 9,
		    kSlider9 = 0xa,
		    kSlider10 = 0xb,
		    kSlider11 = 0xc,
		    kSlider12 = 0xd,
		    /// <summary>
		    /// The codes continue with no gap after kSlider12 = 0xd, so kCheckBox1 is 0xe = 14.
		    /// </summary>
		    kCheckBox1 = 0xe,
		    kCheckBox2 = 0xf,
		    kCheckBox3 = 0x10,
		    kCheckBox4 = 0x11,
		    kTextField1 = 0x12,
		    kTextField2 = 0x13,
		    kTextField3 = 0x14,
		    kTextField4 = 0x15,
		    kColorWell1 = 0x16,
		    kColorWell2 = 0x17,
		    kColorWell3 = 0x18,
		    kColorWell4 = 0x19
		};
	};

	public abstract class TestDataInspectorBase
	{
		private TestData dataObject;
		/// <summary>
		/// Raw pointers are stored as given. This class neither allocates nor frees what they point
		/// to.
		/// </summary>
		private unsafe XCTestData* dataBasePointer;
		private unsafe WCTestDialog* inspectorPointer;

		protected TestData data
		{
			get { return dataObject; }
			set { dataObject = value; }
		}

		/// <summary>
		/// Virtual so that a subclass can change how Data is read. The base setter writes the same
		/// field that the protected data property exposes.
		/// </summary>
		public virtual TestData Data
		{
			get { return dataObject; }
			set { dataObject = value; }
		}

		public unsafe XCTestData* DataBase
		{
			get { return dataBasePointer; }
			set { dataBasePointer = value; }
		}

		public unsafe WCTestDialog* Inspector
		{
			get { return inspectorPointer; }
			set { inspectorPointer = value; }
		}

		/// <summary>
		/// Sets the dialog pointer first, then assigns Data through the virtual property so that
		/// overrides take part. DataBase is not touched and must be set on its own.
		/// </summary>
		public virtual unsafe void InitInspector(WCTestDialog* Inspector, TestData Data)
		{
			inspectorPointer = Inspector;
			this.Data = Data;
		}

		/// <summary>
		/// Subclasses implement this to fill managed state from the native record at Source.
		/// </summary>
		public abstract unsafe void ToManaged(XCTestData* Source);

		/// <summary>
		/// Takes the action code of the control that changed. The bool result is marshalled as one
		/// byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(TestData.WETestAction Action);
	};
	
	public partial class WCTestContainer : TestDataInspectorBase
    {
        private bool isOpen;

        /// <summary>
        /// Open flag kept per container. Nothing in this class reads or changes it apart from the
        /// accessors.
        /// </summary>
        public bool mIsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isOpen; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { isOpen = value; }
        }

        /// <summary>
        /// Only the getter is overridden. Assignments such as the one in InitInspector still use
        /// the inherited base setter, which writes the same field this getter reads through data.
        /// </summary>
        public override TestData Data
        {
            get { return data; }
        }
    }
}
