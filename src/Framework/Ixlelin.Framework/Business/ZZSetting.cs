/*
 * Reads one yes/no setting for the current logon. A row under the logon's own ID sorts ahead of
 * the shared row with an empty LOGON_ID, and only the value YES, in any letter case, gives true.
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.Framework.Business
{
    public class ZZSetting : BLogic
    {
        public bool getBoolean(string cCode, string cDefault)
        {
            List<object[]> objRows = Trans.ExecuteRows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", 1, cCode, ZZLOGON_ID);
            string _Value = objRows.Count > 0 ? Convert.ToString(objRows[0][0]) : cDefault;
            return _Value.ToUpperInvariant() == "YES";
        }
    }
}
