/*
 * Single-column entity mapped to table PMTCDTM; its one string property defaults to "".
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PMTCDTMEntity : EntityObject
    {
        private String _PMT_CODE = "";

        [AttributeMapping(TableName = "PMTCDTM", ColumnName = "PMT_CODE")]
        public String PMT_CODE
        {
            get { return _PMT_CODE; }
            set { _PMT_CODE = value; }
        }
    }
}
