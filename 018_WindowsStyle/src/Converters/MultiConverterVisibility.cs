/*
 * Combines the Visibility values of a multi-binding into one Visibility, treating Visible as true
 * and any other value as false. The converter parameter picks the join: "And", "Or" or "XOr".
 * Convert folds the values one by one through one of three private helpers. Conversion back is not
 * supported.
 */
namespace WindowsStyle.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class MultiConverterVisibility : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >=1 && values[0] is Visibility)
            {
                Visibility vis = parameter != null && parameter.Equals("XOr") ? Visibility.Collapsed : (Visibility) values[0];

                // The loop also visits values[0], so the first value is first combined with
                // itself. For "XOr" vis starts as Collapsed, so the first value counts once.
                foreach (var value in values)
                {
                    if (value is Visibility)
                    {
                        // A null parameter means And. A parameter other than the three strings
                        // leaves vis unchanged, so the first value is returned.
                        if (parameter == null || parameter.Equals("And"))
                        {
                            vis = BooleanAdd(vis, (Visibility)value);
                        }
                        else if (parameter != null && parameter.Equals("Or"))
                        {
                            vis = BooleanOr(vis, (Visibility)value);
                        }
                        else if (parameter != null && parameter.Equals("XOr"))
                        {
                            vis = BooleanXOr(vis, (Visibility)value);
                        }
                    }
                    else
                    {
                        // One non-Visibility entry makes the whole result Collapsed, whatever the
                        // other entries hold.
                        return Visibility.Collapsed;
                    }
                }

                return vis;
            }

            // This is reached when values is null or empty, or when its first entry is not a
            // Visibility. A bool target gets false, and any other target is left unchanged through
            // Binding.DoNothing.
            if (!targetType.Equals(typeof(bool)))
            {
                return Binding.DoNothing;
            }

            return false;
        }

        /// <summary>
        /// Hidden counts as false in every helper, so the output is Visible or Collapsed and never
        /// Hidden.
        /// </summary>
        private Visibility BooleanAdd(Visibility value1, Visibility value2)
        {
            var tmp1 = (value1 == Visibility.Visible);
            var tmp2 = (value2 == Visibility.Visible);

            if (!(tmp1 && tmp2))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        private Visibility BooleanOr(Visibility value1, Visibility value2)
        {
            var tmp1 = (value1 == Visibility.Visible);
            var tmp2 = (value2 == Visibility.Visible);

            if (!(tmp1 || tmp2))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        private Visibility BooleanXOr(Visibility value1, Visibility value2)
        {
            var tmp1 = (value1 == Visibility.Visible);
            var tmp2 = (value2 == Visibility.Visible);

            // Starting from Collapsed, three Visible inputs go Visible, Collapsed, Visible, so XOr
            // yields Visible when an odd number of inputs are Visible.
            if (!(tmp1 ^ tmp2))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }


        /// <summary>
        /// Throwing here limits the converter to one-way bindings.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
