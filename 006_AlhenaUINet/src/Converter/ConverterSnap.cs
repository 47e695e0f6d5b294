/*
 * Translates between the engine's snap-position enum and the snap-content placement enum used by a
 * WPF control, in both directions of a binding. Convert and ConvertBack hold mirror-image switch
 * tables. A value sent through one and back through the other therefore comes out unchanged for
 * each of the ten listed members. A value that is not the expected enum, or a target type that is
 * not exactly the other enum, passes through as it came.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using WindowsStyle.Controls;
using WindowsStyle.Controls.SnapContent;
using static Renderer.BackForegroundData;

namespace AlhenaUINet.Converter
{
    class ConverterSnap : IValueConverter
    {
        /// <summary>
        /// The target type must equal SnapContentPlace itself, so a binding whose target is
        /// declared as object or a base type gets the input back unconverted.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is WESnapPosition && targetType.Equals(typeof(SnapContentPlace)))
            {
                WESnapPosition SnapIn = (WESnapPosition)value;
                switch (SnapIn)
                {
                    // Top-middle and bottom-middle map to the VIEW placements, as does
                    // kPositionNone; the right column maps to MODEL, the left column to CAMERA,
                    // and middle-middle alone to CENTERCAMERA.
                    case WESnapPosition.kPositionTopMiddle:
                        return SnapContentPlace.VIEW_CLOSERTOCENTER;
                    case WESnapPosition.kPositionBottomMiddle:
                        return SnapContentPlace.VIEW_FARTOCENTER;
                    case WESnapPosition.kPositionNone:
                        return SnapContentPlace.VIEW_INSIDECENTER;

                    case WESnapPosition.kPositionTopRight:
                        return SnapContentPlace.MODEL_TOPRIGHT;
                    case WESnapPosition.kPositionMiddleRight:
                        return SnapContentPlace.MODEL_CENTERRIGHT;
                    case WESnapPosition.kPositionBottomRight:
                        return SnapContentPlace.MODEL_BOTTOMRIGHT;

                    case WESnapPosition.kPositionTopLeft:
                        return SnapContentPlace.CAMERA_TOPLEFT;
                    case WESnapPosition.kPositionMiddleLeft:
                        return SnapContentPlace.CAMERA_CENTERLEFT;
                    case WESnapPosition.kPositionBottomLeft:
                        return SnapContentPlace.CAMERA_BOTTOMLEFT;

                    case WESnapPosition.kPositionMiddleMiddle:
                        return SnapContentPlace.CENTERCAMERA;
                }
            }

            // Reached for mismatched types and for any enum member without a case, so such values
            // are returned as they are rather than replaced by a default.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same type rule as Convert, reversed: the input must be a SnapContentPlace and the
            // target exactly WESnapPosition.
            if (value != null && value is SnapContentPlace && targetType.Equals(typeof(WESnapPosition)))
            {
                SnapContentPlace SnapIn = (SnapContentPlace)value;
                switch (SnapIn)
                {
                    case SnapContentPlace.VIEW_CLOSERTOCENTER:
                        return WESnapPosition.kPositionTopMiddle;
                    case SnapContentPlace.VIEW_FARTOCENTER:
                        return WESnapPosition.kPositionBottomMiddle;
                    case SnapContentPlace.VIEW_INSIDECENTER:
                        return WESnapPosition.kPositionNone;

                    case SnapContentPlace.MODEL_TOPRIGHT:
                        return WESnapPosition.kPositionTopRight;
                    case SnapContentPlace.MODEL_CENTERRIGHT:
                        return WESnapPosition.kPositionMiddleRight;
                    case SnapContentPlace.MODEL_BOTTOMRIGHT:
                        return WESnapPosition.kPositionBottomRight;

                    case SnapContentPlace.CAMERA_TOPLEFT:
                        return WESnapPosition.kPositionTopLeft;
                    case SnapContentPlace.CAMERA_CENTERLEFT:
                        return WESnapPosition.kPositionMiddleLeft;
                    case SnapContentPlace.CAMERA_BOTTOMLEFT:
                        return WESnapPosition.kPositionBottomLeft;

                    case SnapContentPlace.CENTERCAMERA:
                        return WESnapPosition.kPositionMiddleMiddle;
                }
            }

            return value;
        }
    }
}
