/*
 * Moves the test panel's native XCTestData to and from managed TestData: a configuration name,
 * twelve sliders each with a value and a min/max pair, four check boxes, four text fields and four
 * RGB colours. ToManaged stores the native pointer and reads everything. ValidateChange then
 * writes back the fields that an action names and returns the native inspector's answer for that
 * action. Strings cross through Get and Set on the native string fields; all other values cross by
 * plain assignment.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCTestContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCTestData* Source)
		{
			// Recording the pointer is the precondition for ValidateChange, which refuses every
			// action while DataBase is null.
			DataBase = Source;
			// Get yields a managed string from the native field; ValidateChange sends it back with
			// Set.
			Data.mConfigName = Source->mConfigName.Get();
			// Slider values are copied one by one, and their numbering matches the kSlider1 to
			// kSlider12 actions.
			Data.mSliderValue1 = Source->mSliderValue1;
			Data.mSliderValue2 = Source->mSliderValue2;
			Data.mSliderValue3 = Source->mSliderValue3;
			Data.mSliderValue4 = Source->mSliderValue4;
			Data.mSliderValue5 = Source->mSliderValue5;
			Data.mSliderValue6 = Source->mSliderValue6;
			Data.mSliderValue7 = Source->mSliderValue7;
			Data.mSliderValue8 = Source->mSliderValue8;
			Data.mSliderValue9 = Source->mSliderValue9;
			Data.mSliderValue10 = Source->mSliderValue10;
			Data.mSliderValue11 = Source->mSliderValue11;
			Data.mSliderValue12 = Source->mSliderValue12;
			// Each slider's bounds are read alongside its value. The per-slider actions later send
			// only the value; only kChangeAll writes the bounds back.
			Data.mSliderMin1 = Source->mSliderMin1;
			Data.mSliderMax1 = Source->mSliderMax1;
			Data.mSliderMin2 = Source->mSliderMin2;
			Data.mSliderMax2 = Source->mSliderMax2;
			Data.mSliderMin3 = Source->mSliderMin3;
			Data.mSliderMax3 = Source->mSliderMax3;
			Data.mSliderMin4 = Source->mSliderMin4;
			Data.mSliderMax4 = Source->mSliderMax4;
			Data.mSliderMin5 = Source->mSliderMin5;
			Data.mSliderMax5 = Source->mSliderMax5;
			Data.mSliderMin6 = Source->mSliderMin6;
			Data.mSliderMax6 = Source->mSliderMax6;
			Data.mSliderMin7 = Source->mSliderMin7;
			Data.mSliderMax7 = Source->mSliderMax7;
			Data.mSliderMin8 = Source->mSliderMin8;
			Data.mSliderMax8 = Source->mSliderMax8;
			Data.mSliderMin9 = Source->mSliderMin9;
			Data.mSliderMax9 = Source->mSliderMax9;
			Data.mSliderMin10 = Source->mSliderMin10;
			Data.mSliderMax10 = Source->mSliderMax10;
			Data.mSliderMin11 = Source->mSliderMin11;
			Data.mSliderMax11 = Source->mSliderMax11;
			Data.mSliderMin12 = Source->mSliderMin12;
			Data.mSliderMax12 = Source->mSliderMax12;
			// Check box values are copied as they are, and the numbers match the kCheckBox1 to
			// kCheckBox4 actions.
			Data.mCheckBoxValue1 = Source->mCheckBoxValue1;
			Data.mCheckBoxValue2 = Source->mCheckBoxValue2;
			Data.mCheckBoxValue3 = Source->mCheckBoxValue3;
			Data.mCheckBoxValue4 = Source->mCheckBoxValue4;
			// The four text fields arrive the same way as the configuration name, through Get.
			Data.mTextFieldStringValue1 = Source->mTextFieldStringValue1.Get();
			Data.mTextFieldStringValue2 = Source->mTextFieldStringValue2.Get();
			Data.mTextFieldStringValue3 = Source->mTextFieldStringValue3.Get();
			Data.mTextFieldStringValue4 = Source->mTextFieldStringValue4.Get();
			// Each colour is three separate channel fields; a colour-well action writes all three
			// of its channels together, never a single one.
			Data.mColor1Red = Source->mColor1Red;
			Data.mColor1Green = Source->mColor1Green;
			Data.mColor1Blue = Source->mColor1Blue;
			Data.mColor2Red = Source->mColor2Red;
			Data.mColor2Green = Source->mColor2Green;
			Data.mColor2Blue = Source->mColor2Blue;
			Data.mColor3Red = Source->mColor3Red;
			Data.mColor3Green = Source->mColor3Green;
			Data.mColor3Blue = Source->mColor3Blue;
			Data.mColor4Red = Source->mColor4Red;
			Data.mColor4Green = Source->mColor4Green;
			Data.mColor4Blue = Source->mColor4Blue;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(TestData.WETestAction Action)
		{
			// With no native pointer nothing is written and the inspector is not consulted, so the
			// result is false.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// kChangeAll writes back every field that ToManaged reads, including the
				// configuration name and the slider bounds, so a full edit of Data reaches the
				// native side in one call.
				case TestData.WETestAction.kChangeAll:
					// Strings are written with Set rather than assigned, the counterpart of Get in
					// ToManaged.
					DataBase->mConfigName.Set(Data.mConfigName);
					DataBase->mSliderValue1 = Data.mSliderValue1;
					DataBase->mSliderValue2 = Data.mSliderValue2;
					DataBase->mSliderValue3 = Data.mSliderValue3;
					DataBase->mSliderValue4 = Data.mSliderValue4;
					DataBase->mSliderValue5 = Data.mSliderValue5;
					DataBase->mSliderValue6 = Data.mSliderValue6;
					DataBase->mSliderValue7 = Data.mSliderValue7;
					DataBase->mSliderValue8 = Data.mSliderValue8;
					DataBase->mSliderValue9 = Data.mSliderValue9;
					DataBase->mSliderValue10 = Data.mSliderValue10;
					DataBase->mSliderValue11 = Data.mSliderValue11;
					DataBase->mSliderValue12 = Data.mSliderValue12;
					// The bounds are written back only in this case: a changed mSliderMax3, for
					// example, reaches the native data only through kChangeAll.
					DataBase->mSliderMin1 = Data.mSliderMin1;
					DataBase->mSliderMax1 = Data.mSliderMax1;
					DataBase->mSliderMin2 = Data.mSliderMin2;
					DataBase->mSliderMax2 = Data.mSliderMax2;
					DataBase->mSliderMin3 = Data.mSliderMin3;
					DataBase->mSliderMax3 = Data.mSliderMax3;
					DataBase->mSliderMin4 = Data.mSliderMin4;
					DataBase->mSliderMax4 = Data.mSliderMax4;
					DataBase->mSliderMin5 = Data.mSliderMin5;
					DataBase->mSliderMax5 = Data.mSliderMax5;
					DataBase->mSliderMin6 = Data.mSliderMin6;
					DataBase->mSliderMax6 = Data.mSliderMax6;
					DataBase->mSliderMin7 = Data.mSliderMin7;
					DataBase->mSliderMax7 = Data.mSliderMax7;
					DataBase->mSliderMin8 = Data.mSliderMin8;
					DataBase->mSliderMax8 = Data.mSliderMax8;
					DataBase->mSliderMin9 = Data.mSliderMin9;
					DataBase->mSliderMax9 = Data.mSliderMax9;
					DataBase->mSliderMin10 = Data.mSliderMin10;
					DataBase->mSliderMax10 = Data.mSliderMax10;
					DataBase->mSliderMin11 = Data.mSliderMin11;
					DataBase->mSliderMax11 = Data.mSliderMax11;
					DataBase->mSliderMin12 = Data.mSliderMin12;
					DataBase->mSliderMax12 = Data.mSliderMax12;
					DataBase->mCheckBoxValue1 = Data.mCheckBoxValue1;
					DataBase->mCheckBoxValue2 = Data.mCheckBoxValue2;
					DataBase->mCheckBoxValue3 = Data.mCheckBoxValue3;
					DataBase->mCheckBoxValue4 = Data.mCheckBoxValue4;
					DataBase->mTextFieldStringValue1.Set(Data.mTextFieldStringValue1);
					DataBase->mTextFieldStringValue2.Set(Data.mTextFieldStringValue2);
					DataBase->mTextFieldStringValue3.Set(Data.mTextFieldStringValue3);
					DataBase->mTextFieldStringValue4.Set(Data.mTextFieldStringValue4);
					DataBase->mColor1Red = Data.mColor1Red;
					DataBase->mColor1Green = Data.mColor1Green;
					DataBase->mColor1Blue = Data.mColor1Blue;
					DataBase->mColor2Red = Data.mColor2Red;
					DataBase->mColor2Green = Data.mColor2Green;
					DataBase->mColor2Blue = Data.mColor2Blue;
					DataBase->mColor3Red = Data.mColor3Red;
					DataBase->mColor3Green = Data.mColor3Green;
					DataBase->mColor3Blue = Data.mColor3Blue;
					DataBase->mColor4Red = Data.mColor4Red;
					DataBase->mColor4Green = Data.mColor4Green;
					DataBase->mColor4Blue = Data.mColor4Blue;
					break;
				// Each numbered slider action copies just that slider's value, and its bounds stay
				// as the native side has them.
				case TestData.WETestAction.kSlider1:
					DataBase->mSliderValue1 = Data.mSliderValue1;
					break;
				case TestData.WETestAction.kSlider2:
					DataBase->mSliderValue2 = Data.mSliderValue2;
					break;
				case TestData.WETestAction.kSlider3:
					DataBase->mSliderValue3 = Data.mSliderValue3;
					break;
				case TestData.WETestAction.kSlider4:
					DataBase->mSliderValue4 = Data.mSliderValue4;
					break;
				case TestData.WETestAction.kSlider5:
					DataBase->mSliderValue5 = Data.mSliderValue5;
					break;
				case TestData.WETestAction.kSlider6:
					DataBase->mSliderValue6 = Data.mSliderValue6;
					break;
				case TestData.WETestAction.kSlider7:
					DataBase->mSliderValue7 = Data.mSliderValue7;
					break;
				case TestData.WETestAction.kSlider8:
					DataBase->mSliderValue8 = Data.mSliderValue8;
					break;
				case TestData.WETestAction.kSlider9:
					DataBase->mSliderValue9 = Data.mSliderValue9;
					break;
				case TestData.WETestAction.kSlider10:
					DataBase->mSliderValue10 = Data.mSliderValue10;
					break;
				case TestData.WETestAction.kSlider11:
					DataBase->mSliderValue11 = Data.mSliderValue11;
					break;
				case TestData.WETestAction.kSlider12:
					DataBase->mSliderValue12 = Data.mSliderValue12;
					break;
				case TestData.WETestAction.kCheckBox1:
					DataBase->mCheckBoxValue1 = Data.mCheckBoxValue1;
					break;
				case TestData.WETestAction.kCheckBox2:
					DataBase->mCheckBoxValue2 = Data.mCheckBoxValue2;
					break;
				case TestData.WETestAction.kCheckBox3:
					DataBase->mCheckBoxValue3 = Data.mCheckBoxValue3;
					break;
				case TestData.WETestAction.kCheckBox4:
					DataBase->mCheckBoxValue4 = Data.mCheckBoxValue4;
					break;
				// Each text field action copies one string through Set.
				case TestData.WETestAction.kTextField1:
					DataBase->mTextFieldStringValue1.Set(Data.mTextFieldStringValue1);
					break;
				case TestData.WETestAction.kTextField2:
					DataBase->mTextFieldStringValue2.Set(Data.mTextFieldStringValue2);
					break;
				case TestData.WETestAction.kTextField3:
					DataBase->mTextFieldStringValue3.Set(Data.mTextFieldStringValue3);
					break;
				case TestData.WETestAction.kTextField4:
					DataBase->mTextFieldStringValue4.Set(Data.mTextFieldStringValue4);
					break;
				// A colour well edits red, green and blue as one colour: kColorWell2, for example,
				// updates mColor2Red, mColor2Green and mColor2Blue together.
				case TestData.WETestAction.kColorWell1:
					DataBase->mColor1Red = Data.mColor1Red;
					DataBase->mColor1Green = Data.mColor1Green;
					DataBase->mColor1Blue = Data.mColor1Blue;
					break;
				case TestData.WETestAction.kColorWell2:
					DataBase->mColor2Red = Data.mColor2Red;
					DataBase->mColor2Green = Data.mColor2Green;
					DataBase->mColor2Blue = Data.mColor2Blue;
					break;
				case TestData.WETestAction.kColorWell3:
					DataBase->mColor3Red = Data.mColor3Red;
					DataBase->mColor3Green = Data.mColor3Green;
					DataBase->mColor3Blue = Data.mColor3Blue;
					break;
				case TestData.WETestAction.kColorWell4:
					DataBase->mColor4Red = Data.mColor4Red;
					DataBase->mColor4Green = Data.mColor4Green;
					DataBase->mColor4Blue = Data.mColor4Blue;
					break;
			}
			// Every action is passed on as its integer value, whether it is handled above or not.
			// An action with no case reaches the inspector with the native data unchanged.
			// Inspector is used without a check, so it must be set before any change is validated.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
