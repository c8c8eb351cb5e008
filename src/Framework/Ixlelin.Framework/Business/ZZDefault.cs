/*
 * Looks up column defaults in ZZDEFAULT, keyed by UID_CODE and column name. Each getDefault
 * overload returns the caller's current value when no row exists; otherwise it converts the stored
 * text to the overload's type through XConvert.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class ZZDefault : BLogic
    {
        private string _UID_CODE = "";
        private XConvert _Convert = new XConvert();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string getDefault(string cColumn, string cCurrent)
        {
            string _Value = DefaultValue(cColumn);
            return _Value == null ? cCurrent : _Value;
        }

        public int getDefault(string cColumn, int iCurrent)
        {
            string _Value = DefaultValue(cColumn);
            return _Value == null ? iCurrent : _Convert.ToInt(_Value);
        }

        public decimal getDefault(string cColumn, decimal dCurrent)
        {
            string _Value = DefaultValue(cColumn);
            return _Value == null ? dCurrent : _Convert.ToDecimal(_Value);
        }

        public DateTime getDefault(string cColumn, DateTime dtCurrent)
        {
            string _Value = DefaultValue(cColumn);
            return _Value == null ? dtCurrent : _Convert.ToDateTime(_Value);
        }

        private string DefaultValue(string cColumn)
        {
            // Asks for at most one row, so when there are duplicates only the first one returned
            // is used.
            List<object[]> objRows = Trans.ExecuteRows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", 1, _UID_CODE, cColumn);
            // Null means no row and is distinct from a stored value; the overloads test for null,
            // not for an empty string.
            return objRows.Count == 0 ? null : Convert.ToString(objRows[0][0]);
        }
    }
}
