/*
 * Binding converter: a string converter parameter is used as a key, and the engine's platform
 * string for it replaces the bound value; otherwise, and in ConvertBack, the value passes through
 * unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PROTECTION_ProtectionWrapper;

namespace ProtectionUINet.Converter
{
    public class ConverterStringToPlatform: IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ( parameter != null && parameter is string )
                return WCEngine.Instance.GetPlatformString((string)parameter);

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
