/*
 * Entity mapped to table CCYRTBM, pairing a string code with a decimal rate that defaults to 0;
 * IVRHDTMEntity has columns with both names, CCY_CODE and XCHG_RATE.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class CCYRTBMEntity : EntityObject
    {
        private String _CCY_CODE = "";
        private Decimal _XCHG_RATE = 0;

        [AttributeMapping(TableName = "CCYRTBM", ColumnName = "CCY_CODE")]
        public String CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        [AttributeMapping(TableName = "CCYRTBM", ColumnName = "XCHG_RATE")]
        public Decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }
    }
}
