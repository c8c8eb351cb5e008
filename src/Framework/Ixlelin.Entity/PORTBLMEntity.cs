/*
 * Single-column entity mapped to table PORTBLM, holding PORT_CODE as a string that defaults to "".
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORTBLMEntity : EntityObject
    {
        private String _PORT_CODE = "";

        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_CODE")]
        public String PORT_CODE
        {
            get { return _PORT_CODE; }
            set { _PORT_CODE = value; }
        }
    }
}
