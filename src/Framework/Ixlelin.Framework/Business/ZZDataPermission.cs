/*
 * Turns a logon's row in ZZDATARIGHT for one table into filters. TableRight reads the first
 * matching row, or an empty VContexts when none match. DataAccessRight stores that row in
 * ACCESS_AUTH, while the three condition methods re-read it and add one Equals term for each
 * non-empty SECURITY_CODE1 to 6.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject.Schema;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class ZZDataPermission : BLogic
    {
        private static string[] _Columns = { "SECURITY_CODE1", "SECURITY_CODE2", "SECURITY_CODE3", "SECURITY_CODE4", "SECURITY_CODE5", "SECURITY_CODE6", "SECURITY_RIGHT" };

        private string _TABLE_NAME = "";
        private VContexts _ACCESS_AUTH = new VContexts();

        public string TABLE_NAME
        {
            get { return _TABLE_NAME; }
            set { _TABLE_NAME = value; }
        }

        public VContexts ACCESS_AUTH
        {
            get { return _ACCESS_AUTH; }
            set { _ACCESS_AUTH = value; }
        }

        public void DataAccessRight()
        {
            _ACCESS_AUTH = TableRight();
        }

        public void AccessCondition(Condition objCondition)
        {
            SecurityCondition(objCondition);
        }

        public void UpdateCondition(Condition objCondition)
        {
            SecurityCondition(objCondition);
        }

        public void DeleteCondition(Condition objCondition)
        {
            SecurityCondition(objCondition);
        }

        private void SecurityCondition(Condition objCondition)
        {
            VContexts objRight = TableRight();
            for (int i = 1; i <= 6; i++)
            {
                if (objRight["SECURITY_CODE" + i] != "")
                {
                    // Source column SECURITY_CODEn maps to entity column ZSECURITY_CODEn. Example:
                    // SECURITY_CODE2 = "X" adds ZSECURITY_CODE2 = @pN bound to "X", ANDed with the
                    // condition's other terms.
                    objCondition.Equals("ZSECURITY_CODE" + i, objRight["SECURITY_CODE" + i]);
                }
            }
        }

        private VContexts TableRight()
        {
            // ZZLOGON_ID and TABLE_NAME must be set first; they fill @p0 and @p1.
            List<VContexts> objRights = VContexts.Select(Trans, _Columns, "FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, _TABLE_NAME);
            return objRights.Count > 0 ? objRights[0] : new VContexts();
        }
    }
}
