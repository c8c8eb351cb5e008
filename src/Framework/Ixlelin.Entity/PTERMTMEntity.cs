/*
 * Single-column entity mapped to PTERMTM; IVRHDTMEntity has a PTERM_CODE column of the same name.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PTERMTMEntity : EntityObject
    {
        private String _PTERM_CODE = "";

        [AttributeMapping(TableName = "PTERMTM", ColumnName = "PTERM_CODE")]
        public String PTERM_CODE
        {
            get { return _PTERM_CODE; }
            set { _PTERM_CODE = value; }
        }
    }
}
