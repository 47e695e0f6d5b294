/*
 * A text box for values written as "dd/dd". Numbers become text by swapping the decimal point for
 * "/", and text goes back to a number the same way. Every keystroke is checked position by
 * position against a fixed five-character pattern. The control offers no unit choices and shows
 * its text left-aligned.
 */
using System.Linq;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Controls;
using Renderer;
using Common.Tools;
using WindowsStyle.Controls;

namespace AlhenaUINet.Controls
{
    /// <summary>
    /// A filter textbox for units value
    /// </summary>
    public class FilterTextBoxDate : FilterTextBox
    {
        /// <summary>
        /// Allowed characters per position: first 0-3, second any digit, third "/", fourth 0-1,
        /// fifth any digit. The array length also caps the text at five characters.
        /// </summary>
        string[] _Verif;

        protected override void FTBInitFilter()
        {
            _Verif = new string[5];
            _Verif[0] = "0123";
            _Verif[1] = "0123456789";
            _Verif[2] = "/";
            _Verif[3] = "01";
            _Verif[4] = "0123456789";

            IsBlocked = true;
            NoUnit = true;
            TextAlignment = TextAlignment.Left;
        }

        protected override List<UnitSource> FTBGetFilterValues()
        {
            List<UnitSource> Sources = new List<UnitSource>();
            return Sources;
        }
        protected override int FTBGetSelectedIndex()
        {
            return 0;
        }
        protected override void FTBSelectedValueChanged(UnitSource UnitSource)
        {
        }
        /// <summary>
        /// Turns a number into the slash form through its invariant-culture text. 3.12 gives
        /// "3.12", then "3/12", then the added leading zero gives "03/12".
        /// </summary>
        protected override bool FTBTryFilter(out string Value, double EnterValue)
        {
            string Buffer = EnterValue.ToString(CultureInfo.InvariantCulture).Replace('.', '/');

            if(string.IsNullOrEmpty(Buffer))
                Buffer = "0";

            // A leading zero is added only when the slash is not at index 2. For example, 12.5
            // gives "12/5": the slash is already at index 2, so no zero is added, and the padding
            // below makes "12/50".
            if(Buffer.IndexOf('/') != 2)
                Buffer = "0" + Buffer;

            if (!Buffer.Contains('/'))
            {
                Buffer = Buffer.Insert(2, "/");
            }
            if (Buffer.Length < 5)
            {
                Buffer = Buffer.PadRight(5, '0');
            }
            Value = Buffer;
            return true;
        }
        /// <summary>
        /// Reverse of FTBTryFilter: "03/12" becomes "03.12", which is parsed in the invariant culture
        /// and rounded to two decimals.
        /// </summary>
        protected override bool FTBTryFilterBack(out double Value, string EnterValue)
        {
            string Buffer = EnterValue.Replace('/', '.');
            double Result = 0.0;
            
            if(Double.TryParse(Buffer, NumberStyles.Float, CultureInfo.InvariantCulture, out Result))
            {
                Value = Math.Round(Result, 2);
                return true; 
            }
            // On failure, Value is set to 1.01 and false tells the caller the text did not parse.
            Value = 1.01;
            return false;
        }
        protected override bool FTBTryFilterChar(int Char, string Text, int SelectionStart, int SelectionLength)
        {
            string Char_string = char.ConvertFromUtf32(Char);
            // Builds the text as it would look after the key: a selection is replaced by the
            // character, otherwise the character is inserted at the caret. True means some
            // position breaks the pattern; false means all fit. For example, typing "2" after
            // "12/" gives "12/2", whose fourth character is not 0 or 1, so true is returned.
            string SelectionText = Text.Substring(SelectionStart, SelectionLength);
            string Buffer;

            if (!string.IsNullOrEmpty(SelectionText))
                Buffer = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, Char_string);
            else
                Buffer = Text.Insert(SelectionStart, Char_string);

            if (!string.IsNullOrEmpty(Buffer))
            {
                for (int i = 0; i < Buffer.Length; i ++)
                {
                    if (i >= _Verif.Length || !_Verif[i].Contains(Buffer[i]))
                    {
                        return true;
                    }
                }
                return false;

            }
            return true; 
        }
    }
}
