/*
 * A numeric text box for the focal value, offering millimetres at index 0 or degrees at index 1.
 * The selected index follows the preferences flag mFocalInDegrees, and a user choice is sent to
 * the engine through SetFocalUnit. The engine's UIUpdateUnitAngleType event moves the selection
 * when the unit changes elsewhere. Conversion and key filtering go through a unit manager at zero
 * decimals.
 */
using Renderer;
using WindowsStyle.Controls;
using System.Collections.Generic;

namespace AlhenaUINet.Controls
{
    /// <summary>
    /// A filter textbox for units value
    /// </summary>
    public class FilterTextBoxFocalAngle : FilterTextBox
    {
        WCUnitManager _UnitManager;

        protected override void FTBInitFilter()
        {
            _UnitManager = Engine.Instance.GetNewUnitManager();

            Engine.Instance.UIUpdateUnitAngleType += Engine_UIUpdateUnitAngleType; 

            _UnitManager.precision = 0;
            _UnitManager.unit = default(WEUnit);
        }
        protected override List<UnitSource> FTBGetFilterValues()
        {
            List<UnitSource> Sources = new List<UnitSource>();

            // Both choices are offered only when the unit manager has popup entries, with the
            // first entry's text naming the millimetre choice. Otherwise the list is empty.
            if (_UnitManager.mUnitsPopup.Count > 0)
            {
                Sources.Add(new UnitSource { Name = _UnitManager.mUnitsPopup[0].ToString(), Symbol = "mm" });
                Sources.Add(new UnitSource { Name = "Degrees", Symbol = "°" });
            }

            return Sources;
        }
        protected override int FTBGetSelectedIndex()
        {
            return (((Preferences)Engine.Instance.GetPreferences()).Data.mFocalInDegrees == false) ? 0 : 1;
        }
        protected override void FTBSelectedValueChanged(UnitSource UnitSource)
        {
            if (UnitSource.Symbol.Equals("mm"))
                Engine.Instance.SetFocalUnit(false);
            else if (UnitSource.Symbol.Equals("°"))
                Engine.Instance.SetFocalUnit(true);
        }
        protected override bool FTBTryFilter(out string Value, double EnterValue)
        {
            Value = _UnitManager.value_2_string(EnterValue, true);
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

        void Engine_UIUpdateUnitAngleType(bool FocalInDegrees)
        {
            // Keeps the index order of FTBGetFilterValues: true selects degrees at 1, false
            // selects millimetres at 0.
            SelectedValue = FocalInDegrees ? 1 : 0; 
        }
    }
}
