/*
 * Grants a right only when ZZDOCSRIGHT holds a row matching all three of UID_CODE, LOGON_ID and
 * RIGHT_CODE.
 */
using System;

namespace Ixlelin.Framework.Business
{
    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
        {
            return Trans.ExecuteRows("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", 1, cUID_CODE, cLOGON_ID, cRight).Count > 0;
        }
    }
}
