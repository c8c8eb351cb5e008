/*
 * Entity mapped to table BPNRTBM, with a code and a name column, both strings defaulting to "";
 * IVRHDTMEntity has a column with the same name, BPN_CODE.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class BPNRTBMEntity : EntityObject
    {
        private String _BPN_CODE = "";
        private String _BPN_NAME01 = "";

        [AttributeMapping(TableName = "BPNRTBM", ColumnName = "BPN_CODE")]
        public String BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        [AttributeMapping(TableName = "BPNRTBM", ColumnName = "BPN_NAME01")]
        public String BPN_NAME01
        {
            get { return _BPN_NAME01; }
            set { _BPN_NAME01 = value; }
        }
    }
}
