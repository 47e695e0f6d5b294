/*
 * Moves the background and foreground settings of a view between the engine's native record and
 * the managed Data object. ToManaged copies every field, bounds, button states and original sizes
 * included, and keeps the native pointer in DataBase. ValidateChange, called after the managed
 * values are edited, copies back only the fields the action names, then passes the action's
 * integer code to the native inspector and returns its answer. The two methods share DataBase, so
 * ToManaged must have run for a change to reach the engine.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCBackForegroundContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCBackForegroundData* Source)
		{
			// Keeping the pointer lets ValidateChange later write into this same native record
			// instead of a copy.
			DataBase = Source;
			Data.mRenderingWidth = Source->mRenderingWidth;
			Data.mRenderingHeight = Source->mRenderingHeight;
			// The four gradient colours A to D arrive as separate red, green and blue channels,
			// each copied on its own.
			Data.mGradientColorARed = Source->mGradientColorARed;
			Data.mGradientColorAGreen = Source->mGradientColorAGreen;
			Data.mGradientColorABlue = Source->mGradientColorABlue;
			Data.mGradientColorBRed = Source->mGradientColorBRed;
			Data.mGradientColorBGreen = Source->mGradientColorBGreen;
			Data.mGradientColorBBlue = Source->mGradientColorBBlue;
			Data.mGradientColorCRed = Source->mGradientColorCRed;
			Data.mGradientColorCGreen = Source->mGradientColorCGreen;
			Data.mGradientColorCBlue = Source->mGradientColorCBlue;
			Data.mGradientColorDRed = Source->mGradientColorDRed;
			Data.mGradientColorDGreen = Source->mGradientColorDGreen;
			Data.mGradientColorDBlue = Source->mGradientColorDBlue;
			Data.mGradientHorizonRoll = Source->mGradientHorizonRoll;
			Data.mBackgroundAdvancedMode = Source->mBackgroundAdvancedMode;
			// URL strings are read from native string holders through Get; the numeric fields are
			// plain assignments.
			Data.mBackgroundUrl = Source->mBackgroundUrl.Get();
			Data.mBackgroundPositionState = Source->mBackgroundPositionState;
			// Position comes with a position state; only the position itself is written back, by
			// kChangeAll or kChangeViewBackgroundImagePosition.
			Data.mBackgroundPosition = Source->mBackgroundPosition;
			Data.mBackgroundWidth = Source->mBackgroundWidth;
			Data.mBackgroundHeight = Source->mBackgroundHeight;
			Data.mBackgroundSizeKeepProportions = Source->mBackgroundSizeKeepProportions;
			// The original width and height are copied here and kChangeAll writes them back too,
			// but no single action sets them.
			Data.mBackgroundOriginalWidth = Source->mBackgroundOriginalWidth;
			Data.mBackgroundOriginalHeight = Source->mBackgroundOriginalHeight;
			Data.mBackgroundOriginalSizeButtonState = Source->mBackgroundOriginalSizeButtonState;
			Data.mBackgroundAdjustRenderingSizeButtonState = Source->mBackgroundAdjustRenderingSizeButtonState;
			// The brightness value and its slider come with separate Min and Max pairs; only the
			// two values are ever written back.
			Data.mBackgroundBrightnessMin = Source->mBackgroundBrightnessMin;
			Data.mBackgroundBrightnessMax = Source->mBackgroundBrightnessMax;
			Data.mBackgroundBrightnessValue = Source->mBackgroundBrightnessValue;
			Data.mBackgroundBrightnessSliderMin = Source->mBackgroundBrightnessSliderMin;
			Data.mBackgroundBrightnessSliderMax = Source->mBackgroundBrightnessSliderMax;
			Data.mBackgroundBrightnessSliderValue = Source->mBackgroundBrightnessSliderValue;
			// The horizontal and vertical offsets are separate fields, and each has its own action
			// on the way back.
			Data.mBackgroundHOffset = Source->mBackgroundHOffset;
			Data.mBackgroundVOffset = Source->mBackgroundVOffset;
			// mForegroundSizeState has no counterpart in ValidateChange; it only flows from the
			// engine to the managed side.
			Data.mForegroundSizeState = Source->mForegroundSizeState;
			Data.mForegroundUrl = Source->mForegroundUrl.Get();
			// The foreground carries two URLs; kChangeAll writes both back, but
			// kChangeViewForegroundImage sets only mForegroundUrl.
			Data.mRealForegroundUrl = Source->mRealForegroundUrl.Get();
			Data.mForegroundPositionState = Source->mForegroundPositionState;
			Data.mForegroundPosition = Source->mForegroundPosition;
			Data.mForegroundWidth = Source->mForegroundWidth;
			Data.mForegroundHeight = Source->mForegroundHeight;
			Data.mForegroundSizeKeepProportions = Source->mForegroundSizeKeepProportions;
			Data.mForegroundOriginalWidth = Source->mForegroundOriginalWidth;
			Data.mForegroundOriginalHeight = Source->mForegroundOriginalHeight;
			Data.mForegroundOriginalSizeButtonState = Source->mForegroundOriginalSizeButtonState;
			Data.mForegroundBrightnessMin = Source->mForegroundBrightnessMin;
			Data.mForegroundBrightnessMax = Source->mForegroundBrightnessMax;
			Data.mForegroundBrightnessValue = Source->mForegroundBrightnessValue;
			Data.mForegroundAdjustRenderingSizeButtonState = Source->mForegroundAdjustRenderingSizeButtonState;
			Data.mForegroundHOffset = Source->mForegroundHOffset;
			Data.mForegroundVOffset = Source->mForegroundVOffset;
			// HDRI lighting has a flag, a state and a bounded value; ValidateChange writes back
			// only the flag and the value.
			Data.mUseHDRILighting = Source->mUseHDRILighting;
			Data.mHDRILightingState = Source->mHDRILightingState;
			Data.mHDRILightingMin = Source->mHDRILightingMin;
			Data.mHDRILightingMax = Source->mHDRILightingMax;
			Data.mHDRILightingValue = Source->mHDRILightingValue;
			// kChangeAll writes both the background type and the dialog type, but only the
			// background type has its own action.
			Data.mBackgroundType = Source->mBackgroundType;
			Data.mDialogType = Source->mDialogType;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(BackForegroundData.WEViewAction Action)
		{
			// Without a record from ToManaged the method returns false at once and the inspector
			// is never asked.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// kChangeAll writes back every value the user can edit, rendering size and
				// original sizes included, but skips all Min, Max, State and button-state fields,
				// which keep their native values.
				case BackForegroundData.WEViewAction.kChangeAll:
					// The rendering width and height are written back only here; no single action
					// in this switch touches them.
					DataBase->mRenderingWidth = Data.mRenderingWidth;
					DataBase->mRenderingHeight = Data.mRenderingHeight;
					DataBase->mGradientColorARed = Data.mGradientColorARed;
					DataBase->mGradientColorAGreen = Data.mGradientColorAGreen;
					DataBase->mGradientColorABlue = Data.mGradientColorABlue;
					DataBase->mGradientColorBRed = Data.mGradientColorBRed;
					DataBase->mGradientColorBGreen = Data.mGradientColorBGreen;
					DataBase->mGradientColorBBlue = Data.mGradientColorBBlue;
					DataBase->mGradientColorCRed = Data.mGradientColorCRed;
					DataBase->mGradientColorCGreen = Data.mGradientColorCGreen;
					DataBase->mGradientColorCBlue = Data.mGradientColorCBlue;
					DataBase->mGradientColorDRed = Data.mGradientColorDRed;
					DataBase->mGradientColorDGreen = Data.mGradientColorDGreen;
					DataBase->mGradientColorDBlue = Data.mGradientColorDBlue;
					DataBase->mGradientHorizonRoll = Data.mGradientHorizonRoll;
					DataBase->mBackgroundAdvancedMode = Data.mBackgroundAdvancedMode;
					// Strings are written with Set on the native holders, so the three URL fields
					// differ from the plain assignments around them.
					DataBase->mBackgroundUrl.Set(Data.mBackgroundUrl);
					DataBase->mBackgroundPosition = Data.mBackgroundPosition;
					DataBase->mBackgroundWidth = Data.mBackgroundWidth;
					DataBase->mBackgroundHeight = Data.mBackgroundHeight;
					DataBase->mBackgroundSizeKeepProportions = Data.mBackgroundSizeKeepProportions;
					DataBase->mBackgroundOriginalWidth = Data.mBackgroundOriginalWidth;
					DataBase->mBackgroundOriginalHeight = Data.mBackgroundOriginalHeight;
					DataBase->mBackgroundBrightnessValue = Data.mBackgroundBrightnessValue;
					DataBase->mBackgroundBrightnessSliderValue = Data.mBackgroundBrightnessSliderValue;
					DataBase->mBackgroundHOffset = Data.mBackgroundHOffset;
					DataBase->mBackgroundVOffset = Data.mBackgroundVOffset;
					DataBase->mForegroundUrl.Set(Data.mForegroundUrl);
					DataBase->mRealForegroundUrl.Set(Data.mRealForegroundUrl);
					DataBase->mForegroundPosition = Data.mForegroundPosition;
					DataBase->mForegroundWidth = Data.mForegroundWidth;
					DataBase->mForegroundHeight = Data.mForegroundHeight;
					DataBase->mForegroundSizeKeepProportions = Data.mForegroundSizeKeepProportions;
					DataBase->mForegroundOriginalWidth = Data.mForegroundOriginalWidth;
					DataBase->mForegroundOriginalHeight = Data.mForegroundOriginalHeight;
					DataBase->mForegroundBrightnessValue = Data.mForegroundBrightnessValue;
					DataBase->mForegroundHOffset = Data.mForegroundHOffset;
					DataBase->mForegroundVOffset = Data.mForegroundVOffset;
					DataBase->mUseHDRILighting = Data.mUseHDRILighting;
					DataBase->mHDRILightingValue = Data.mHDRILightingValue;
					DataBase->mBackgroundType = Data.mBackgroundType;
					DataBase->mDialogType = Data.mDialogType;
					break;
				// Each remaining action copies just the one field or colour triple it names, so a
				// gradient action such as kChangeViewGradientB moves all three channels of B
				// together.
				case BackForegroundData.WEViewAction.kChangeViewBackgroundImageType:
					DataBase->mBackgroundType = Data.mBackgroundType;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundImage:
					DataBase->mBackgroundUrl.Set(Data.mBackgroundUrl);
					break;
				case BackForegroundData.WEViewAction.kChangeViewGradientA:
					DataBase->mGradientColorARed = Data.mGradientColorARed;
					DataBase->mGradientColorAGreen = Data.mGradientColorAGreen;
					DataBase->mGradientColorABlue = Data.mGradientColorABlue;
					break;
				case BackForegroundData.WEViewAction.kChangeViewGradientB:
					DataBase->mGradientColorBRed = Data.mGradientColorBRed;
					DataBase->mGradientColorBGreen = Data.mGradientColorBGreen;
					DataBase->mGradientColorBBlue = Data.mGradientColorBBlue;
					break;
				case BackForegroundData.WEViewAction.kChangeViewGradientC:
					DataBase->mGradientColorCRed = Data.mGradientColorCRed;
					DataBase->mGradientColorCGreen = Data.mGradientColorCGreen;
					DataBase->mGradientColorCBlue = Data.mGradientColorCBlue;
					break;
				case BackForegroundData.WEViewAction.kChangeViewGradientD:
					DataBase->mGradientColorDRed = Data.mGradientColorDRed;
					DataBase->mGradientColorDGreen = Data.mGradientColorDGreen;
					DataBase->mGradientColorDBlue = Data.mGradientColorDBlue;
					break;
				case BackForegroundData.WEViewAction.kChangeViewGradientHorizonRoll:
					DataBase->mGradientHorizonRoll = Data.mGradientHorizonRoll;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundImagePosition:
					DataBase->mBackgroundPosition = Data.mBackgroundPosition;
					break;
				// Width and height have separate actions; a width change writes only
				// mBackgroundWidth and leaves mBackgroundHeight in the record as it was.
				case BackForegroundData.WEViewAction.kChangeViewBackgroundWidth:
					DataBase->mBackgroundWidth = Data.mBackgroundWidth;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundHeight:
					DataBase->mBackgroundHeight = Data.mBackgroundHeight;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundHOffset:
					DataBase->mBackgroundHOffset = Data.mBackgroundHOffset;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundVOffset:
					DataBase->mBackgroundVOffset = Data.mBackgroundVOffset;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundKeepProportions:
					DataBase->mBackgroundSizeKeepProportions = Data.mBackgroundSizeKeepProportions;
					break;
				// The brightness value and the brightness slider are separate actions, each
				// copying only its own field.
				case BackForegroundData.WEViewAction.kChangeViewBackgroundBrightness:
					DataBase->mBackgroundBrightnessValue = Data.mBackgroundBrightnessValue;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundBrightnessSlider:
					DataBase->mBackgroundBrightnessSliderValue = Data.mBackgroundBrightnessSliderValue;
					break;
				// The background HDRI settings are written only by these two actions and by
				// kChangeAll.
				case BackForegroundData.WEViewAction.kChangeViewBackgroundUseHDRILighting:
					DataBase->mUseHDRILighting = Data.mUseHDRILighting;
					break;
				case BackForegroundData.WEViewAction.kChangeViewBackgroundHDRILightingValue:
					DataBase->mHDRILightingValue = Data.mHDRILightingValue;
					break;
				// The foreground actions mirror the background ones above, minus the brightness
				// slider, the image type and HDRI lighting.
				case BackForegroundData.WEViewAction.kChangeViewForegroundImage:
					DataBase->mForegroundUrl.Set(Data.mForegroundUrl);
					break;
				case BackForegroundData.WEViewAction.kChangeViewForegroundImagePosition:
					DataBase->mForegroundPosition = Data.mForegroundPosition;
					break;
				case BackForegroundData.WEViewAction.kChangeViewForegroundWidth:
					DataBase->mForegroundWidth = Data.mForegroundWidth;
					break;
				case BackForegroundData.WEViewAction.kChangeViewForegroundHeight:
					DataBase->mForegroundHeight = Data.mForegroundHeight;
					break;
				case BackForegroundData.WEViewAction.kChangeViewForegroundHOffset:
					DataBase->mForegroundHOffset = Data.mForegroundHOffset;
					break;
				case BackForegroundData.WEViewAction.kChangeViewForegroundVOffset:
					DataBase->mForegroundVOffset = Data.mForegroundVOffset;
					break;
				// The keep-proportions flag is copied as its own action; this method changes
				// neither width nor height when it is set.
				case BackForegroundData.WEViewAction.kChangeViewForegroundKeepProportions:
					DataBase->mForegroundSizeKeepProportions = Data.mForegroundSizeKeepProportions;
					break;
				case BackForegroundData.WEViewAction.kChangeViewForegroundBrightness:
					DataBase->mForegroundBrightnessValue = Data.mForegroundBrightnessValue;
					break;
			}
			// Actions the switch does not list copy nothing, yet their integer code still reaches
			// the native inspector, whose answer is the method's result.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
