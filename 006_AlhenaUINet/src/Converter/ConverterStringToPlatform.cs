/*
 * Binding converter that ignores the bound value whenever the converter parameter is a string and
 * returns the engine's platform string for that parameter; ConvertBack returns the value
 * unchanged.
 */
using System;
using System.Windows.Data;

namespace AlhenaUINet.Converter
{
    public class ConverterStringToPlatform : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if ( parameter != null && parameter is string )
                return Renderer.Engine.Instance.GetPlatformString(parameter.ToString());
            return value;
        }

        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            return value;
        }
    }
}
