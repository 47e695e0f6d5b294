/*
 * Gives the base FilterTextBox a single-entry unit list and routes conversion and keystroke checks
 * through one engine unit manager. FTBInitFilter builds that manager and must run first, since
 * every conversion override dereferences it. With one entry and a fixed index of 0, there is no
 * selection logic to implement.
 */
using Renderer;
using WindowsStyle.Controls;

namespace AlhenaUINet.Controls
{
    public class FilterTextBoxLumens : FilterTextBox
    {
        private WCUnitManager _UnitManager;

        protected override void FTBInitFilter()
        {
            _UnitManager = Engine.Instance.GetNewUnitManager();
            // The unit and zero precision set here govern every later value_2_string and
            // string_2_value call made through this manager.
            _UnitManager.unit = WEUnit.WE_UNIT_CENTIMETER;
            _UnitManager.precision = 0;

            IsBlocked = true;
        }

        protected override System.Collections.Generic.List<UnitSource> FTBGetFilterValues()
        {
            return new System.Collections.Generic.List<UnitSource>
                {
                new UnitSource() { Name = "Lumens", Symbol = "lm"}
                };
        }

        protected override int FTBGetSelectedIndex()
        {
            return 0;
        }

        protected override void FTBSelectedValueChanged(UnitSource UnitSource)
        {
        }

        protected override bool FTBTryFilter(out string Value, double EnterValue)
        {
            // Conversion to text always returns true, so this control never rejects a number on
            // the way to the display.
            Value = _UnitManager.value_2_string(EnterValue, true);
            return true;
        }

        protected override bool FTBTryFilterBack(out double Value, string EnterValue)
        {
            // Success means exactly a kValid result; Value is assigned either way because it is an
            // out parameter.
            return _UnitManager.string_2_value(out Value, EnterValue) == WCUnitManager.WEResult.kValid;
        }

        protected override bool FTBTryFilterChar(int Char, string Text, int SelectionStart, int SelectionLength)
        {
            // The character verdict is the inverse of filter_numeric_char's result for this
            // character and the current text.
            return !_UnitManager.filter_numeric_char(Char, Text);
        }
    }
}
