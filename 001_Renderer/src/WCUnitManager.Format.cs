namespace Renderer
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Lengths as the edit fields show them: the engine keeps them in centimetres; the manager
    /// writes and reads them in its unit (get_unit) with its number of decimals (get_precision).
    /// </summary>
    public partial class WCUnitManager
    {
        /// <summary>
        /// How many of the unit make a centimetre, in WEUnit's order (none, mm, cm, m, inch, foot).
        /// </summary>
        private static readonly double[] PerCentimetre = { 1.0, 10.0, 1.0, 0.01, 1.0 / 2.54, 1.0 / 30.48 };

        private double Factor()
        {
            int Unit = (int)get_unit();
            return Unit >= 0 && Unit < PerCentimetre.Length ? PerCentimetre[Unit] : 1.0;
        }

        /// <summary>
        /// The text of a length (in centimetres) in the unit, with the precision's decimals; AsIs
        /// writes the value itself, unconverted (a value that is not a length).
        /// </summary>
        public string value_2_string(double Value, [MarshalAs(UnmanagedType.U1)] bool AsIs)
        {
            double Shown = AsIs ? Value : Value * Factor();
            return Shown.ToString("F" + Math.Max(0, get_precision()), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The length (in centimetres) that a text in the unit gives: kValid with the value; the
        /// start of a number ("", "-", "1.") is kIncomplete, anything else kInvalid. Value is 0 unless
        /// valid.
        /// </summary>
        public WEResult string_2_value(out double Value, string Text)
        {
            Value = 0;
            string Trimmed = (Text ?? string.Empty).Trim();
            double Typed;
            if (double.TryParse(Trimmed, NumberStyles.Float, CultureInfo.CurrentCulture, out Typed)
                || double.TryParse(Trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out Typed))
            {
                Value = Typed / Factor();
                return WEResult.kValid;
            }
            string Separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string Start = Trimmed.TrimStart('-', '+');
            if (Trimmed.Length <= 1 + Separator.Length && (Start.Length == 0 || Start == Separator || Start == "."))
            {
                return WEResult.kIncomplete;
            }
            if (Trimmed.EndsWith(Separator) || Trimmed.EndsWith("."))
            {
                return string_2_value(out Value, Trimmed.Substring(0, Trimmed.Length - 1)) == WEResult.kValid ? WEResult.kIncomplete : WEResult.kInvalid;
            }
            return WEResult.kInvalid;
        }

        /// <summary>
        /// Whether the character may be typed into the number Text: a digit, one decimal
        /// separator, one sign.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool filter_numeric_char(int Char, string Text)
        {
            string Current = Text ?? string.Empty;
            string Typed = char.ConvertFromUtf32(Char);
            string Separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (Typed.Length == 1 && char.IsDigit(Typed[0]))
            {
                return true;
            }
            if (Typed == Separator || Typed == ".")
            {
                return !Current.Contains(Separator) && !Current.Contains(".");
            }
            if (Typed == "-" || Typed == "+")
            {
                return Current.IndexOfAny(new[] { '-', '+' }) < 0;
            }
            return false;
        }
    }

    /// <summary>
    /// The unit and the precision of a WCUnitManager as properties, as the interface reads them
    /// (get_unit/set_unit, get_precision/set_precision).
    /// </summary>
    public static class WCUnitManagerProperties
    {
        extension(WCUnitManager Manager)
        {
            public WEUnit unit
            {
                get { return Manager.get_unit(); }
                set { Manager.set_unit(value); }
            }

            public int precision
            {
                get { return Manager.get_precision(); }
                set { Manager.set_precision(value); }
            }
        }
    }
}
