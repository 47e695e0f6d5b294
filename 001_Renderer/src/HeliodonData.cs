/*
 * Holds one heliodon's settings as plain auto-properties: placement, sun angles, date and time,
 * sun and sky power and saturation, shadow, clouds, fog, lens flare and god rays. It also holds
 * the enums naming placement modes, sky kinds, cloud types, easy-setup levels and the change
 * actions that controllers receive in ValidateChange. The class has no logic of its own. So the
 * Min/Max/Value triples and the list-plus-index pairs are only stored side by side and are never
 * checked against each other here.
 */
using System;
using System.Collections;

namespace Renderer
{
    /// <summary>
    /// [Serializable] lets the runtime serializers copy an instance; every object placed in the
    /// ArrayList properties must then be serializable too, or serializing the whole instance fails.
    /// </summary>
    [Serializable]
    public class HeliodonData
    {
        public enum HeliodonPlacement
        {
            kManualPosition,
            k45Degree,
            kByDateAndPlace
        };

        /// <summary>
        /// Values are implicit and start at kChangeAll = 0, so kChangeNothing is 1 and
        /// kChangeSunDate is 3. Inserting a member anywhere but the end shifts every later value,
        /// which matters wherever an action is stored or exchanged as an integer.
        /// </summary>
        public enum WEHeliodonAction
        {
            kChangeAll = 0,
            kChangeNothing,
            kChangeSunLocationType,
            kChangeSunDate,
            kChangeSunDateAsString,
            kChangeSunTime,
            kChangeSunTimeAsString,
            kChangeSunTheta,
            kChangeSunPhi,
            kChangeSunNorthAngle,
            kChangeSunPowerEdit,
            kChangeSunPowerSlider,
            kChangeSunColor,
            kChangeSkyPowerSlider,
            kChangeSkyPowerEdit,
            kChangeSkyColor,
            kChangeSunShadowFlag,
            kChangeShadowBlurSlider,
            kChangeShadowBlurValue,
            kChangeCloudFlag,
            kChangeLensFlareFlag,
            kChangeLensFlareType,
            kChangeLensFlareValue,
            kChangeGodRayFlag,
            kChangeGodRaySlider,
            kChangeGodRayEdit,
            kChangeFogFlag,
            kChangeHeliodonName,
            kChangeFogStartDistance,
            kChangeSunThetaValue,
            kChangeSunPhiValue,
            kAutoNameHeliodon,
            kChangeTownPopup,
            kChangeItemExpanded,
            kChangeCurrentView,
            kChangeSunSaturation,
            kChangeSkySaturation,
            kChangeSkyKind,
            kChangeEasyCloudsSetup,
            kChangeEasySunBeamSetup,
            kChangeEasyLensflareSetup,
            kChangeEasyRandomButton
        };

        public enum HeliodonSkyType
        {
            kPhysical,
            kArtlantis5Sky
        };

        public enum WECloudType
        {
            kCirrus = 0,
            kStratus,
            kCumulus,
            kCirroCumulus,
        };

        /// <summary>
        /// Explicit values pin eHeliodonNode to 0 and eViewNode to 1, so reordering these two
        /// members does not change their numbers.
        /// </summary>
        public enum WEHeliodonNodeType
        {
            eHeliodonNode = 0,
            eViewNode = 1,
        }; 

        /// <summary>
        /// Levels run from None = 0 to Custom = 5, so eEasyCloudsOvercast is 4.
        /// </summary>
        public enum WECloudsSetup
        {
            eEasyCloudsNone = 0,
            eEasyCloudsClearSky,
            eEasyCloudsScattered,
            eEasyCloudsBroken,
            eEasyCloudsOvercast,
            eEasyCloudsCustom,
        };

        public enum WESunbeamSetup
        {
            eEasySunbeamNone = 0,
            eEasySunbeamLow,
            eEasySunbeamMedium,
            eEasySunbeamHigh,
            eEasySunbeamCustom,
        };

        public enum WELensflareSetup
        {
            eEasyLensflareNone = 0,
            eEasyLensflareLow,
            eEasyLensflareMedium,
            eEasyLensflareHigh,
            eEasyLensflareCustom,
        };

        public enum WELensFlareType
        {
            eLensFlare1 = 0,
            eLensFlare2,
            eLensFlare3,
            eLensFlare4
        };

        /// <summary>
        /// The list and the index property after it are independent; nothing here keeps
        /// mTownPopupIndex within the list's count or guarantees the list is non-null.
        /// </summary>
        public ArrayList mTownPopup
        {
            get; set;
        }
        public int mTownPopupIndex
        {
            get; set;
        }
        public bool mUndoable
        {
            get; set;
        }
        public string mName
        {
            get; set;
        }
        public HeliodonPlacement mLocationType
        {
            get; set;
        }
        /// <summary>
        /// Each angle is stored twice, under a plain name and a Degree name, as separate
        /// properties; setting one never updates the other, so callers must keep the pair
        /// consistent themselves.
        /// </summary>
        public double mPhiAngle
        {
            get; set;
        }
        public double mPhiAngleDegree
        {
            get; set;
        }
        public double mThetaAngle
        {
            get; set;
        }
        public double mThetaAngleDegree
        {
            get; set;
        }
        /// <summary>
        /// Range properties come as separate Min, Max and Value auto-properties with no clamping,
        /// so a Value outside its range or a Min above its Max is accepted as is.
        /// </summary>
        public int mDateSliderMin
        {
            get; set;
        }
        public int mDateSliderMax
        {
            get; set;
        }
        public int mDateSliderValue
        {
            get; set;
        }
        /// <summary>
        /// The date and time are also kept as strings beside their numeric parts; the class derives
        /// neither form from the other.
        /// </summary>
        public string mDateAsString
        {
            get; set;
        }
        public int mDateDay
        {
            get; set;
        }
        public int mDateMonth
        {
            get; set;
        }
        public int mDateYear
        {
            get; set;
        }
        public int mSecondsFromGMT
        {
            get; set;
        }
        public int mDayTimeMin
        {
            get; set;
        }
        public int mDayTimeMax
        {
            get; set;
        }
        public int mDayTimeValue
        {
            get; set;
        }
        public string mTimeAsString
        {
            get; set;
        }
        public double mSunSaturationMin
        {
            get; set;
        }
        public double mSunSaturationMax
        {
            get; set;
        }
        public double mSunSaturationValue
        {
            get; set;
        }
        public double mSunPowerMin
        {
            get; set;
        }
        public double mSunPowerMax
        {
            get; set;
        }
        public double mSunPowerValue
        {
            get; set;
        }
        public double mSkySaturationMin
        {
            get; set;
        }
        public double mSkySaturationMax
        {
            get; set;
        }
        public double mSkySaturationValue
        {
            get; set;
        }
        public double mSkyPowerMin
        {
            get; set;
        }
        public double mSkyPowerMax
        {
            get; set;
        }
        public double mSkyPowerValue
        {
            get; set;
        }
        public bool mShadowFlag
        {
            get; set;
        }
        /// <summary>
        /// Each easy-setup index sits beside its own list, and the WE*Setup enums number their
        /// levels from 0. Nothing here ties an index to either the list's count or those enum
        /// values.
        /// </summary>
        public int mEasyCloudsSetupIndex
        {
            get; set;
        }
        public ArrayList mEasyCloudsSetup
        {
            get; set;
        }
        public int mEasySunBeamSetupIndex
        {
            get; set;
        }
        public ArrayList mEasySunBeamSetup
        {
            get; set;
        }
        public int mEasyLensflareSetupIndex
        {
            get; set;
        }
        public ArrayList mEasyLensflareSetup
        {
            get; set;
        }
        public bool mShowAnimationButton
        {
            get; set;
        }
        public bool mCloudFlag
        {
            get; set;
        }
        public bool mFogFlag
        {
            get; set;
        }
        public bool mLensflareFlag
        {
            get; set;
        }
        public WELensFlareType mLensflareType
        {
            get; set;
        }
        public double mLensflareSizeMin
        {
            get; set;
        }
        public double mLensflareSizeMax
        {
            get; set;
        }
        public double mLensflareSizeValue
        {
            get; set;
        }
        public bool mGodRayFlag
        {
            get; set;
        }
        /// <summary>
        /// The god-ray range follows the same unchecked Value/Min/Max pattern, though its
        /// properties are declared in the order Value, Max, Min.
        /// </summary>
        public double mGodRayValue
        {
            get; set;
        }
        public double mGodRayMax
        {
            get; set;
        }
        public double mGodRayMin
        {
            get; set;
        }
        public bool mHDRILightingOn
        {
            get; set;
        }
    }
}
