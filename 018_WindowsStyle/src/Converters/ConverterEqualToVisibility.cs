using System;
using System.Windows;
using System.Windows.Data;

namespace WindowsStyle.Converters
{
    public class ConverterEqualToVisibility : IValueConverter
    {
        /// <summary>
        /// None marks a parameter whose type letter is not I, D or S.
        /// </summary>
        enum EqualToVisibilityType { None, String, Int, Double }

        /// <summary>
        /// StringComparer
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter">Si la valeur en string SAUF SI "N" devant (comparaison false)character source sont identique, return Visible si oui sinon Collapsed
        /// "NI-5", "ID5"
        /// "N-Right", "-Right"</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null bound value is always Collapsed, even with a leading N.
            if (value != null)
            {
                    // Support "Not"
                    bool IsNot = false;
                    string Param = parameter.ToString();
                    // Any leading N is taken as negation, so the type letter must come right after
                    // it: "NI-5" compares -5 as an integer and inverts the result.
                    if (Param.StartsWith("N"))
                    {
                        IsNot = true;
                        Param = Param.Substring(1);
                    }

                    EqualToVisibilityType Type = EqualToVisibilityType.None;
                    if (Param.StartsWith("I"))
                        Type = EqualToVisibilityType.Int;
                    else if (Param.StartsWith("D"))
                        Type = EqualToVisibilityType.Double;
                    else if (Param.StartsWith("S"))
                        Type = EqualToVisibilityType.String;

                    // On récupère le format
                    string ValueText = value.ToString();
                    // Drops the type letter. The parameter text must keep at least one character
                    // after the optional N, or Substring throws.
                    string ParameterText = Param.Substring(1);

                    // On le caste en string par défaut
                    bool Comparaison = false;
                    switch (Type)
                    {
                        case EqualToVisibilityType.String:
                            // Ordinal, case-sensitive match of the value's ToString against the
                            // rest, so "SRight" shows only for a value printing as "Right".
                            Comparaison = ValueText.Equals(ParameterText);
                            break;

                        case EqualToVisibilityType.Int:
                            int ParsedValueInt;
                            int ParsedParameterInt;
                            // Both sides must parse as int: "I5" with a value of 5.5 fails to
                            // parse and returns Collapsed.
                            if (int.TryParse(ValueText, out ParsedValueInt) && int.TryParse(ParameterText, out ParsedParameterInt))
                            {
                                Comparaison = ParsedValueInt.Equals(ParsedParameterInt);
                            }
                            else
                            {
                                return System.Windows.Visibility.Collapsed; // Critical error
                            }
                            break;

                        case EqualToVisibilityType.Double:
                            double ParsedValueDouble;
                            double ParsedParameterDouble;
                            // Both sides parse with the current culture and are compared exactly,
                            // with no tolerance.
                            if (double.TryParse(ValueText, out ParsedValueDouble) && double.TryParse(ParameterText, out ParsedParameterDouble))
                            {
                                Comparaison = ParsedValueDouble.Equals(ParsedParameterDouble);
                            }
                            else
                            {
                                return System.Windows.Visibility.Collapsed; // Critical error
                            }
                            break;
                        case EqualToVisibilityType.None:
                        default:
                            return System.Windows.Visibility.Collapsed; // Critical error
                    }

                    // Acts as an exclusive or: with "NI-5", a value of -5 gives Collapsed and a
                    // value of 3 gives Visible.
                    if ((IsNot && !(Comparaison)) || (!(IsNot) && Comparaison))
                        return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed; // Error
        }

        // Impossible backward
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Do nothing
            return value;
        }
    }
}
