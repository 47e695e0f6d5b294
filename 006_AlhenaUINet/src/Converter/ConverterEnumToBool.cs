using System;
using System.Globalization;
using System.Windows.Data;

namespace AlhenaUINet.Converter
{
    /// <summary>
    /// A button of a group stands for one value of an enum (the parameter, the value's name): it is
    /// checked while the property has that value, and checking it sets that value. Unchecking sets
    /// nothing, as the button checked next sets its own.
    /// </summary>
    public class ConverterEnumToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString().Equals(parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value && parameter != null)
                return Enum.Parse(targetType, parameter.ToString());
            return Binding.DoNothing;
        }
    }
}
