/*
 * Issues the next document number for a company, document type and class from counter table
 * ZZHDKEY, creating the counter row on first use. Process reads PREFIX and LAST_NO, increments the
 * number, writes the new LAST_NO back and sets ORD_NO to the prefix plus a zero-padded number.
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.Framework.Business
{
    public class ZZHDKeyLib : BLogic
    {
        private string _COMP_CODE = "";
        private string _ODTP_CODE = "";
        private string _ODTP_CLASS_CODE = "";
        private string _ORD_NO = "";

        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        public string ODTP_CLASS_CODE
        {
            get { return _ODTP_CLASS_CODE; }
            set { _ODTP_CLASS_CODE = value; }
        }

        public string ORD_NO
        {
            get { return _ORD_NO; }
            set { _ORD_NO = value; }
        }

        public void Process()
        {
            string _Where = " WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2";
            List<object[]> objRows = Trans.ExecuteRows("SELECT PREFIX, LAST_NO FROM ZZHDKEY" + _Where, 1, _COMP_CODE, _ODTP_CODE, _ODTP_CLASS_CODE);
            if (objRows.Count == 0)
            {
                Trans.ExecuteNonQuery("INSERT INTO ZZHDKEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, PREFIX, LAST_NO) VALUES (@p0, @p1, @p2, @p1, 0)", _COMP_CODE, _ODTP_CODE, _ODTP_CLASS_CODE);
                // Mirrors the inserted row, whose PREFIX is the ODTP_CODE value (@p1 is reused)
                // and whose LAST_NO is 0, so the first number issued is 1.
                objRows.Add(new object[] { _ODTP_CODE, 0 });
            }
            long _Number = Convert.ToInt64(objRows[0][1]) + 1;
            Trans.ExecuteNonQuery("UPDATE ZZHDKEY SET LAST_NO = @p3" + _Where, _COMP_CODE, _ODTP_CODE, _ODTP_CLASS_CODE, _Number);
            // Example: PREFIX "SO" with LAST_NO 41 gives "SO000042"; numbers above 999999 keep all
            // their digits.
            _ORD_NO = Convert.ToString(objRows[0][0]) + _Number.ToString("000000");
        }
    }
}
