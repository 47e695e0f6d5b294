/*
 * A numeric text box for lengths with six unit choices: mm, cm, m, in, ft and a unitless entry. A
 * unit manager from the engine formats and parses the value, and the selected choice sets the
 * manager's unit. The engine's UIUpdateUnitType event and the preferences keep the selection in
 * step with the global edit-field unit. NbDigits sets the precision once the control has loaded.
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
    public class FilterTextBoxLenght : FilterTextBox
    {

        /// <summary>
        /// Number of decimals given to the unit manager as its precision when the control loads;
        /// the default is 2.
        /// </summary>
        public static readonly DependencyProperty NbDigitsProperty = DependencyProperty.Register("NbDigits", typeof(int),
            typeof(FilterTextBoxLenght), new PropertyMetadata(2));
        public int NbDigits
        {
            get { return (int)GetValue(NbDigitsProperty); }
            set { SetValue(NbDigitsProperty, value); }
        }


        WCUnitManager _UnitManager;

        /// <summary>
        /// True only while the unitless choice is selected; it is passed to value_2_string when
        /// formatting.
        /// </summary>
        bool _WithUnit; 

        public FilterTextBoxLenght()
        {
            Loaded += new RoutedEventHandler(FilterTextBoxLenght_Loaded);
        }

        void FilterTextBoxLenght_Loaded(object sender, RoutedEventArgs e)
        {
            // Relies on FTBInitFilter having created _UnitManager before the control loads.
            _UnitManager.precision = NbDigits; 

            // A value of 0 rounds the entered number to an integer string, and 2 leaves the text
            // as it is. Any other count re-parses the current text and formats it again at the new
            // precision.
            if (NbDigits == 0)
            {
                Text = EnterText.ToString("F0");
            }
            else if(NbDigits == 2)
            {
                // NOTHING
            }
            else // AUTO
            {
                double Value = 0;
                _UnitManager.string_2_value(out Value, Text);
                Text = _UnitManager.value_2_string(Value, false);
            }
        }

        protected override void FTBInitFilter()
        {
            _WithUnit = false;

            _UnitManager = Engine.Instance.GetNewUnitManager();

            Engine.Instance.UIUpdateUnitType += ((WEUnit Unit) =>
            {
                _UnitManager.unit = Unit;
                // Unit values are one above the list index, so a unit whose numeric value is 3
                // selects index 2. FTBGetSelectedIndex applies the same offset to the preferences
                // unit.
                SelectedValue = (int)Unit - 1;
            }); 

        }
        protected override List<UnitSource> FTBGetFilterValues()
        {
            List<UnitSource> Sources = new List<UnitSource>();

            // The list is filled only when the manager offers exactly six popup entries, in the
            // order the unit offset expects. Any other count yields no choices.
            if(_UnitManager.mUnitsPopup.Count == 6)
            {
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[0].ToString(), Symbol = "mm" });
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[1].ToString(), Symbol = "cm" });
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[2].ToString(), Symbol = "m" });
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[3].ToString(), Symbol = "in" });
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[4].ToString(), Symbol = "ft" });
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[5].ToString(), Symbol = " " });
            }
            return Sources; 
        }
        protected override int FTBGetSelectedIndex()
        {
            return (int)((Preferences)Engine.Instance.GetPreferences()).Data.mEditFieldUnits - 1;
        }
        protected override void FTBSelectedValueChanged(UnitSource UnitSource)
        {
            // Reset first, so that only the unitless choice sets it. A null choice falls back to
            // the default unit.
            _WithUnit = false; 

            if (UnitSource == null)
                _UnitManager.unit = default(WEUnit);
            else if (UnitSource.Symbol.Equals("mm"))
                _UnitManager.unit = WEUnit.WE_UNIT_MILLIMETER;
            else if (UnitSource.Symbol.Equals("cm"))
                _UnitManager.unit = WEUnit.WE_UNIT_CENTIMETER;
            else if (UnitSource.Symbol.Equals("m"))
                _UnitManager.unit = WEUnit.WE_UNIT_METER;
            else if (UnitSource.Symbol.Equals("in"))
                _UnitManager.unit = WEUnit.WE_UNIT_INCH;
            else if (UnitSource.Symbol.Equals("ft"))
                _UnitManager.unit = WEUnit.WE_UNIT_FOOT;
            else if (UnitSource.Symbol.Equals(" "))
            {
                _UnitManager.unit = WEUnit.WE_UNIT_WITHOUT;
                _WithUnit = true; 
            }
        }
        protected override bool FTBTryFilter(out string Value, double EnterValue)
        {
            Value = _UnitManager.value_2_string(EnterValue, _WithUnit);
            return true;
        }
        protected override bool FTBTryFilterBack(out double Value, string EnterValue)
        {
            return (_UnitManager.string_2_value(out Value, EnterValue) == WCUnitManager.WEResult.kValid);
        }
        protected override bool FTBTryFilterChar(int Char, string Text, int SelectionStart, int SelectionLength)
        {
            return !_UnitManager.filter_numeric_char(Char, Text); 

        }
    }
}
