/*
 * Turns a batch task's render type into a localized label for WPF bindings. Each of the three
 * known render types is mapped to an engine platform string. Null and unrecognized enum values
 * pass through unchanged, and ConvertBack returns its input as-is, so a round trip hands back the
 * label rather than the enum.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Renderer;
using BATCH_BatchWrapper;

namespace AlhenaUINet.Converter
{
    public class ConverterEngineStringToPlatform : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return value;

            // Unboxing straight to the enum throws InvalidCastException if the binding supplies a
            // boxed value of any other type.
            switch ((WCBatchTaskData.WEBatchTaskRenderType)value)
            {
                case WCBatchTaskData.WEBatchTaskRenderType.kFast:
                    return Renderer.Engine.Instance.GetPlatformString("str_Label_RenderingParam_FastEngine");
                case WCBatchTaskData.WEBatchTaskRenderType.kPhysical:
                    return Renderer.Engine.Instance.GetPlatformString("str_Label_RenderingParam_PhysicalEngine");
                case WCBatchTaskData.WEBatchTaskRenderType.kWhiteModel:
                    return Renderer.Engine.Instance.GetPlatformString("str_Label_RenderingParam_WhiteModel");
                default:
                    // An enum value outside the three handled cases is returned unconverted, so
                    // the view shows the raw enum value.
                    return value;
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
