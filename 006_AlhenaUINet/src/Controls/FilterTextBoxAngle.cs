/*
 * A numeric text box for angles with one fixed "Degree" choice. A fresh unit manager from the
 * engine, set to two decimals and the default unit, converts numbers to text and back and judges
 * typed characters.
 */
using Renderer;
using System.Windows;
using WindowsStyle.Controls;
using System.Collections.Generic;

namespace AlhenaUINet.Controls
{
    /// <summary>
    /// A filter textbox for units value
    /// </summary>
    public class FilterTextBoxAngle : FilterTextBox
    {
        WCUnitManager _UnitManager;

        protected override void FTBInitFilter()
        {
            _UnitManager = Engine.Instance.GetNewUnitManager();

            _UnitManager.unit = default(WEUnit);
            _UnitManager.precision = 2;

            IsBlocked = true;
        }
        protected override List<UnitSource> FTBGetFilterValues()
        {
            return new List<UnitSource>
            {
                new UnitSource { Name = "Degree", Symbol = "°" },
            };
        }
        protected override int FTBGetSelectedIndex()
        {
            return 0;
        }
        protected override void FTBSelectedValueChanged(UnitSource UnitSource)
        {

        }
        /// <summary>
        /// Formatting never fails; the text comes wholly from value_2_string.
        /// </summary>
        protected override bool FTBTryFilter(out string Value, double EnterValue)
        {
            Value = _UnitManager.value_2_string(EnterValue, true);
            return true;
        }
        protected override bool FTBTryFilterBack(out double Value, string EnterValue)
        {
            // Parsing counts as successful only when the unit manager reports kValid.
            return (_UnitManager.string_2_value(out Value, EnterValue) == WCUnitManager.WEResult.kValid);
        }
        protected override bool FTBTryFilterChar(int Char, string Text, int SelectionStart, int SelectionLength)
        {
            return !_UnitManager.filter_numeric_char(Char, Text); 

        }
    }
}
