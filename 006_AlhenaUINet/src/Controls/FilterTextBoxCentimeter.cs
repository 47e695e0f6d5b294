/*
 * Wraps the base FilterTextBox around one engine unit manager that FTBInitFilter creates and
 * configures. The number-to-text, text-to-number and key-filter overrides all delegate to that
 * manager, so FTBInitFilter has to run before any of them. The unit list holds a single entry and
 * the selected index is fixed at 0, which is why selection changes need no handling.
 */
using Renderer;
using WindowsStyle.Controls;

namespace AlhenaUINet.Controls
{
    public class FilterTextBoxCentimeter : FilterTextBox
    {
        private WCUnitManager _UnitManager;

        protected override void FTBInitFilter()
        {
            _UnitManager = Engine.Instance.GetNewUnitManager();
            _UnitManager.unit = WEUnit.WE_UNIT_CENTIMETER;
            _UnitManager.precision = 0;

            IsBlocked = true;
        }

        protected override System.Collections.Generic.List<UnitSource> FTBGetFilterValues()
        {
            return new System.Collections.Generic.List<UnitSource>
                {
                new UnitSource() { Name = "Centimeter", Symbol = "cm"}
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
            // Formatting is treated as infallible here: whatever string the manager produces is
            // accepted, and the method never reports failure.
            Value = _UnitManager.value_2_string(EnterValue, true);
            return true;
        }

        protected override bool FTBTryFilterBack(out double Value, string EnterValue)
        {
            // The out argument is always written by the manager call, but the caller is told to
            // trust it only when the result is kValid; any other result is reported as failure.
            return _UnitManager.string_2_value(out Value, EnterValue) == WCUnitManager.WEResult.kValid;
        }

        protected override bool FTBTryFilterChar(int Char, string Text, int SelectionStart, int SelectionLength)
        {
            // The return value is the negation of the manager's numeric-character check on the
            // current text, so the verdict handed to the base class is the opposite of what
            // filter_numeric_char returns.
            return !_UnitManager.filter_numeric_char(Char, Text);
        }
    }
}
