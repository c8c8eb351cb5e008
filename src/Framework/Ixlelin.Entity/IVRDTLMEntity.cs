/*
 * Entity mapped to IVRDTLM, with a string IV_NO and an integer IV_LINE_NO that defaults to 0;
 * IV_NO shares its column name with IVRHDTMEntity.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class IVRDTLMEntity : EntityObject
    {
        private String _IV_NO = "";
        private Int32 _IV_LINE_NO = 0;

        [AttributeMapping(TableName = "IVRDTLM", ColumnName = "IV_NO")]
        public String IV_NO
        {
            get { return _IV_NO; }
            set { _IV_NO = value; }
        }

        [AttributeMapping(TableName = "IVRDTLM", ColumnName = "IV_LINE_NO")]
        public Int32 IV_LINE_NO
        {
            get { return _IV_LINE_NO; }
            set { _IV_LINE_NO = value; }
        }
    }
}
