/*
 * Converts between typed values and culture-independent strings. All formatting uses the invariant
 * culture. The default DateTime stands for an empty date in both directions, and parsing falls
 * back to 0 or the default DateTime instead of throwing. ZZLiveBlock and Trans are only held for
 * callers, and none of the conversions read them.
 */
using System;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string ToString(string cValue)
        {
            return cValue ?? "";
        }

        public string ToString(int iValue)
        {
            return iValue.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(decimal dValue)
        {
            return dValue.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(DateTime dtValue)
        {
            // Uses yyyy-MM-dd, so the time part is dropped.
            return dtValue == new DateTime() ? "" : dtValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string ToDateTimeString(DateTime dtValue)
        {
            // HH gives a 24-hour clock.
            return dtValue == new DateTime() ? "" : dtValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public int ToInt(string cValue)
        {
            int _Value;
            // NumberStyles.Integer allows surrounding whitespace and a leading sign but no
            // thousands separators, so " -12 " gives -12 and "1,000" gives 0.
            return int.TryParse(cValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out _Value) ? _Value : 0;
        }

        public decimal ToDecimal(string cValue)
        {
            decimal _Value;
            // NumberStyles.Number accepts invariant thousands separators and a decimal point, so
            // "1,234.5" gives 1234.5, while "1.234,5" fails and gives 0.
            return decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out _Value) ? _Value : 0;
        }

        public DateTime ToDateTime(string cValue)
        {
            DateTime _Value;
            // A null or unparsable string gives the default DateTime, which the ToString methods
            // turn back into an empty string.
            return DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out _Value) ? _Value : new DateTime();
        }
    }
}
