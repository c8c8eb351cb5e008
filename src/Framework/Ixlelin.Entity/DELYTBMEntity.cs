/*
 * Single-column entity mapped to table DELYTBM; IVRHDTMEntity has a DELY_CODE column of the same
 * name.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class DELYTBMEntity : EntityObject
    {
        private String _DELY_CODE = "";

        [AttributeMapping(TableName = "DELYTBM", ColumnName = "DELY_CODE")]
        public String DELY_CODE
        {
            get { return _DELY_CODE; }
            set { _DELY_CODE = value; }
        }
    }
}
