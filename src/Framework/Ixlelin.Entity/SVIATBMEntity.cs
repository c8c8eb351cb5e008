/*
 * Single-column entity mapped to SVIATBM; IVRHDTMEntity has a SVIA_CODE column of the same name.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class SVIATBMEntity : EntityObject
    {
        private String _SVIA_CODE = "";

        [AttributeMapping(TableName = "SVIATBM", ColumnName = "SVIA_CODE")]
        public String SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }
    }
}
