/*
 * Loads a stored SELECT by code from ZZUSQL, wraps it in ZZQLite with the row limit, and adds
 * equality clauses for the current logon's security codes on the query's main table. Process
 * leaves oZZQLite ready, but SQLStatement stays unset until Make is called.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class ZZSQLStatement : BLogic
    {
        private string _UID_CODE = "";
        private int _Restrict = 0;
        private ZZQLite _oZZQLite;

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }

        public ZZQLite oZZQLite
        {
            get { return _oZZQLite; }
            set { _oZZQLite = value; }
        }

        public void Process(string cUSQL_CODE)
        {
            List<object[]> objRows = Trans.ExecuteRows("SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", 1, cUSQL_CODE);
            _oZZQLite = new ZZQLite(objRows.Count > 0 ? Convert.ToString(objRows[0][0]) : "");
            _oZZQLite.Restrict = _Restrict;

            ZZDataPermission objDataPermission = new ZZDataPermission();
            objDataPermission.Trans = Trans;
            // The logon id comes from ZZLIVEBLOCK, looked up by ZZLiveBlock. With several rows the
            // last one read wins; with none, the id stays "".
            foreach (VContexts objLogon in VContexts.Select(Trans, new string[] { "LOGON_ID" }, "FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", ZZLiveBlock))
            {
                objDataPermission.ZZLOGON_ID = objLogon["LOGON_ID"];
            }
            objDataPermission.TABLE_NAME = _oZZQLite.TableName;
            objDataPermission.DataAccessRight();
            for (int i = 1; i <= 6; i++)
            {
                string _Code = objDataPermission.ACCESS_AUTH["SECURITY_CODE" + i];
                if (_Code != "")
                {
                    // Example: table IVRHDTM with SECURITY_CODE1 "A" adds IVRHDTM.ZSECURITY_CODE1
                    // = 'A'.
                    _oZZQLite.AddClause(_oZZQLite.TableName + ".ZSECURITY_CODE" + i + " = " + ZZQLite.Quote(_Code));
                }
            }
        }
    }
}
