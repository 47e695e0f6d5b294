/*
 * Rounds a bound value to a chosen number of decimals and hands it back as a decimal, an int or an
 * invariant-culture string. The converter parameter picks both the output form and the digit
 * count, and converting back returns the value unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;

namespace WindowsStyle.Converters
{
    public class ConverterDoubleToNbDigits : IValueConverter
    {
        /// <summary>
        /// Convertie le nombre en string avec un nombre de décimales
        /// </summary>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Support DefaultValue vide car c'est un double (initié à 0)
            if (value != null)
            {
                // Récupère le nombre et format du "Digits" contenu dans "parameter"
                int Digits = 2;
                string Prefix = "D";
                if (parameter != null)
                {
                    string Text = parameter.ToString();

                    if (Text.StartsWith("D") || Text.StartsWith("I") || Text.StartsWith("S"))
                    {
                        Prefix = Text.Substring(0, 1);
                        Text = Text.Substring(1);
                    }

                    // Parameter "S3" yields prefix S and 3 decimals. When the rest does not parse,
                    // as with "S" alone, TryParse sets Digits to 0, not 2. A count outside 0 to 28
                    // makes decimal.Round throw.
                    int.TryParse(Text, out Digits);
                }

                // Convert
                decimal NewNb = 0;
                decimal OutNb = 0;
                // Parsing uses the thread's current culture rather than the culture argument, and
                // an unparsable value becomes 0. Midpoints round to even, so 2.345 with 2 digits
                // gives 2.34.
                if (decimal.TryParse(value.ToString(), out OutNb))
                    NewNb = decimal.Round(OutNb, Digits);

                // The int cast truncates whatever rounding left: 3.75 with "I2" stays 3.75 after
                // rounding, then becomes 3.
                if (Prefix == "I")
                    return (int)NewNb;
                else if (Prefix == "S")
                {
                    string StrNb = NewNb.ToString(string.Format("F{0}", Digits), CultureInfo.InvariantCulture);
                    return StrNb;
                }
                else
                    return NewNb;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Do nothing
            return value;
        }
    }
}
