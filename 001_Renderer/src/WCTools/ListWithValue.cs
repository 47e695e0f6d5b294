/*
 * Pairs a display label with an integer value.
 */
using System;

namespace WCTools
{
    public class ListWithValue
    {
        private String _label;
        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }
        private Int32 _value;
        public Int32 Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Returns only the label, so list controls show the text. The result is null if Label was
        /// never set.
        /// </summary>
        public override String ToString()
        {
            return this._label;
        }

    }

}
