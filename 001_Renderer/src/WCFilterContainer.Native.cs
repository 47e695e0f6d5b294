/*
 * Keeps a managed copy of the filter settings in step with a native XCFilterData block. ToManaged
 * has to run first: it stores the native pointer in DataBase and reads every field into Data,
 * including the ranges, the state fields and the path strings. After Data has been edited,
 * ValidateChange writes back only the fields tied to the given action, then hands that action as
 * an int to the native inspector and returns the inspector's answer. Min, Max and State fields
 * only travel from native to managed; no action writes them back.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCFilterContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCFilterData* Source)
		{
			// The pointer is kept rather than copied, so later ValidateChange calls write into
			// this same native block. The block has to stay valid for as long as ValidateChange
			// may be called on this container.
			DataBase = Source;
			Data.mDofFlag = Source->mDofFlag;
			Data.mDofSliderMin = Source->mDofSliderMin;
			Data.mDofSliderMax = Source->mDofSliderMax;
			Data.mDofSliderValue = Source->mDofSliderValue;
			Data.mDofPickingFlag = Source->mDofPickingFlag;
			Data.mDofState = Source->mDofState;
			Data.mSaturationFlag = Source->mSaturationFlag;
			Data.mSaturationMin = Source->mSaturationMin;
			Data.mSaturationMax = Source->mSaturationMax;
			Data.mSaturationValue = Source->mSaturationValue;
			Data.mContrastMin = Source->mContrastMin;
			Data.mContrastMax = Source->mContrastMax;
			Data.mContrastValue = Source->mContrastValue;
			Data.mBrightnessMin = Source->mBrightnessMin;
			Data.mBrightnessMax = Source->mBrightnessMax;
			Data.mBrightnessValue = Source->mBrightnessValue;
			Data.mMixColorFlag = Source->mMixColorFlag;
			Data.mMixColorRed = Source->mMixColorRed;
			Data.mMixColorGreen = Source->mMixColorGreen;
			Data.mMixColorBlue = Source->mMixColorBlue;
			Data.mImageSettingsState = Source->mImageSettingsState;
			Data.mExposureFlag = Source->mExposureFlag;
			Data.mExposureMin = Source->mExposureMin;
			Data.mExposureMax = Source->mExposureMax;
			Data.mExposureValue = Source->mExposureValue;
			Data.mExposureSizeMin = Source->mExposureSizeMin;
			Data.mExposureSizeMax = Source->mExposureSizeMax;
			Data.mExposureSizeValue = Source->mExposureSizeValue;
			Data.mExposureState = Source->mExposureState;
			Data.mVignettingFlag = Source->mVignettingFlag;
			Data.mVignettingMin = Source->mVignettingMin;
			Data.mVignettingMax = Source->mVignettingMax;
			Data.mVignettingValue = Source->mVignettingValue;
			Data.mVignettingState = Source->mVignettingState;
			Data.mHatchingFlag = Source->mHatchingFlag;
			Data.mHatchingLineMin = Source->mHatchingLineMin;
			Data.mHatchingLineMax = Source->mHatchingLineMax;
			Data.mHatchingLineValue = Source->mHatchingLineValue;
			Data.mHatchingTresholdMin = Source->mHatchingTresholdMin;
			Data.mHatchingTresholdMax = Source->mHatchingTresholdMax;
			Data.mHatchingTresholdValue = Source->mHatchingTresholdValue;
			Data.mHatchingTransparencyMin = Source->mHatchingTransparencyMin;
			Data.mHatchingTransparencyMax = Source->mHatchingTransparencyMax;
			Data.mHatchingTransparencyValue = Source->mHatchingTransparencyValue;
			Data.mHatchingState = Source->mHatchingState;
			Data.mLUTIndex = Source->mLUTIndex;
			Data.mLUTMin = Source->mLUTMin;
			Data.mLUTMax = Source->mLUTMax;
			Data.mLUTValue = Source->mLUTValue;
			// The path fields are native string holders: Get() yields the managed value here, and
			// ValidateChange uses Set() for the way back. mLUTPreviewPaths is read in this method,
			// but no action in ValidateChange writes it back.
			Data.mLUTFilePath = Source->mLUTFilePath.Get();
			Data.mLUTPreviewPath = Source->mLUTPreviewPath.Get();
			Data.mTooltipLUTPath = Source->mTooltipLUTPath.Get();
			Data.mLUTPreviewPaths = Source->mLUTPreviewPaths.Get();
			Data.mLUTEnabled = Source->mLUTEnabled;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(FilterData.WEChangedWhat Action)
		{
			// If ToManaged has not yet run there is nowhere to write, so the method returns false
			// without calling the native inspector.
			if (DataBase == null) { return false; }
			// The switch has no default. An action it does not list copies nothing, but it still
			// reaches the inspector call at the end.
			switch (Action)
			{
				// kChangeAll writes back every user-editable value and flag, mDofPickingFlag and
				// three of the LUT path strings. It does not write the Min, Max and State fields
				// or mLUTPreviewPaths, so the native block keeps its own copies of those.
				case FilterData.WEChangedWhat.kChangeAll:
					DataBase->mDofFlag = Data.mDofFlag;
					DataBase->mDofSliderValue = Data.mDofSliderValue;
					DataBase->mDofPickingFlag = Data.mDofPickingFlag;
					DataBase->mSaturationFlag = Data.mSaturationFlag;
					DataBase->mSaturationValue = Data.mSaturationValue;
					DataBase->mContrastValue = Data.mContrastValue;
					DataBase->mBrightnessValue = Data.mBrightnessValue;
					DataBase->mMixColorFlag = Data.mMixColorFlag;
					DataBase->mMixColorRed = Data.mMixColorRed;
					DataBase->mMixColorGreen = Data.mMixColorGreen;
					DataBase->mMixColorBlue = Data.mMixColorBlue;
					DataBase->mExposureFlag = Data.mExposureFlag;
					DataBase->mExposureValue = Data.mExposureValue;
					DataBase->mExposureSizeValue = Data.mExposureSizeValue;
					DataBase->mVignettingFlag = Data.mVignettingFlag;
					DataBase->mVignettingValue = Data.mVignettingValue;
					DataBase->mHatchingFlag = Data.mHatchingFlag;
					DataBase->mHatchingLineValue = Data.mHatchingLineValue;
					DataBase->mHatchingTresholdValue = Data.mHatchingTresholdValue;
					DataBase->mHatchingTransparencyValue = Data.mHatchingTransparencyValue;
					DataBase->mLUTIndex = Data.mLUTIndex;
					DataBase->mLUTValue = Data.mLUTValue;
					DataBase->mLUTFilePath.Set(Data.mLUTFilePath);
					DataBase->mLUTPreviewPath.Set(Data.mLUTPreviewPath);
					DataBase->mTooltipLUTPath.Set(Data.mTooltipLUTPath);
					DataBase->mLUTEnabled = Data.mLUTEnabled;
					break;
				// The edit-box and slider actions for one setting write the same single field. For
				// example, whether 1.5 is typed or dragged, either glow exposure action leaves
				// native mExposureValue at 1.5 and touches nothing else.
				case FilterData.WEChangedWhat.kChangeFilterGlowExposureEdit:
					DataBase->mExposureValue = Data.mExposureValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterGlowExposureSlider:
					DataBase->mExposureValue = Data.mExposureValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterGlowFlag:
					DataBase->mExposureFlag = Data.mExposureFlag;
					break;
				case FilterData.WEChangedWhat.kChangeFilterGlowSizeEdit:
					DataBase->mExposureSizeValue = Data.mExposureSizeValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterGlowSizeSlider:
					DataBase->mExposureSizeValue = Data.mExposureSizeValue;
					break;
				// The Easy variants share that field as well: kChangeFilterEasyGlowSize writes
				// mExposureSizeValue, just as the size edit and size slider actions do.
				case FilterData.WEChangedWhat.kChangeFilterEasyGlowSize:
					DataBase->mExposureSizeValue = Data.mExposureSizeValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterVignettingEdit:
					DataBase->mVignettingValue = Data.mVignettingValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyVignetting:
					DataBase->mVignettingValue = Data.mVignettingValue;
					break;
				// Flag actions copy only the on/off field. The matching value keeps whatever the
				// native block last held until a value action or kChangeAll sends it.
				case FilterData.WEChangedWhat.kChangeFilterVignettingFlag:
					DataBase->mVignettingFlag = Data.mVignettingFlag;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingFlag:
					DataBase->mHatchingFlag = Data.mHatchingFlag;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingLineEdit:
					DataBase->mHatchingLineValue = Data.mHatchingLineValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingLineSlider:
					DataBase->mHatchingLineValue = Data.mHatchingLineValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyHatchingLine:
					DataBase->mHatchingLineValue = Data.mHatchingLineValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingTransparencyEdit:
					DataBase->mHatchingTransparencyValue = Data.mHatchingTransparencyValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingTransparencySlider:
					DataBase->mHatchingTransparencyValue = Data.mHatchingTransparencyValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyHatchingTransparency:
					DataBase->mHatchingTransparencyValue = Data.mHatchingTransparencyValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingTresholdEdit:
					DataBase->mHatchingTresholdValue = Data.mHatchingTresholdValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterHatchingTresholdSlider:
					DataBase->mHatchingTresholdValue = Data.mHatchingTresholdValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyHatchingTreshold:
					DataBase->mHatchingTresholdValue = Data.mHatchingTresholdValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageBrightnessEdit:
					DataBase->mBrightnessValue = Data.mBrightnessValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageBrightnessSlider:
					DataBase->mBrightnessValue = Data.mBrightnessValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyImageBrightness:
					DataBase->mBrightnessValue = Data.mBrightnessValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageContrastEdit:
					DataBase->mContrastValue = Data.mContrastValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageContrastSlider:
					DataBase->mContrastValue = Data.mContrastValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyImageContrast:
					DataBase->mContrastValue = Data.mContrastValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageMixColorFlag:
					DataBase->mMixColorFlag = Data.mMixColorFlag;
					break;
				// All three colour channels are written under the one action, so the native red,
				// green and blue always come from the same state of Data.
				case FilterData.WEChangedWhat.kChangeFilterImageMixColor:
					DataBase->mMixColorRed = Data.mMixColorRed;
					DataBase->mMixColorGreen = Data.mMixColorGreen;
					DataBase->mMixColorBlue = Data.mMixColorBlue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageSaturationEdit:
					DataBase->mSaturationValue = Data.mSaturationValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterImageSaturationSlider:
					DataBase->mSaturationValue = Data.mSaturationValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyImageSaturation:
					DataBase->mSaturationValue = Data.mSaturationValue;
					break;
				// kChangeFilterImageFlag carries only mSaturationFlag. Contrast and brightness
				// have no flag action of their own in this switch.
				case FilterData.WEChangedWhat.kChangeFilterImageFlag:
					DataBase->mSaturationFlag = Data.mSaturationFlag;
					break;
				// The DOF flag and the DOF slider value each have their own action.
				// mDofPickingFlag is written back only under kChangeAll.
				case FilterData.WEChangedWhat.kChangeFilterDofFlag:
					DataBase->mDofFlag = Data.mDofFlag;
					break;
				case FilterData.WEChangedWhat.kChangeFilterDofValue:
					DataBase->mDofSliderValue = Data.mDofSliderValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterEasyDof:
					DataBase->mDofSliderValue = Data.mDofSliderValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterLUTEdit:
					DataBase->mLUTValue = Data.mLUTValue;
					break;
				case FilterData.WEChangedWhat.kChangeFilterLUTSlider:
					DataBase->mLUTValue = Data.mLUTValue;
					break;
				// A LUT URL change sends only the file path string. The preview and tooltip paths
				// go back only with kChangeAll.
				case FilterData.WEChangedWhat.kChangeFilterLUTURL:
					DataBase->mLUTFilePath.Set(Data.mLUTFilePath);
					break;
				// Choosing a LUT configuration sends only mLUTIndex. mLUTEnabled reaches the
				// native side only through kChangeAll.
				case FilterData.WEChangedWhat.kChangeFilterLUTConfiguration:
					DataBase->mLUTIndex = Data.mLUTIndex;
					break;
			}
			// The native fields are updated before this call, so the inspector works on the new
			// values. The action crosses as its integer value, and the result comes back as a
			// one-byte bool, as the return attribute states.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
