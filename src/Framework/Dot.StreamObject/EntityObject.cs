/*
 * Base class for mapped entities, plus the property attribute that ties a property to a table and
 * column. EntityMap reads these attributes to build its column lists, and ZZQLite reuses the
 * attribute to hold parsed select items.
 */
using System;

namespace Dot.StreamObject
{
    public class EntityObject
    {
        private bool _Verified = false;

        public bool Verified
        {
            get { return _Verified; }
            set { _Verified = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _TableName = "";
        private string _ColumnName = "";

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        /// <summary>
        /// Joins table and column with a dot, e.g. "BPNRTBM.BPN_CODE"; an empty table name yields
        /// ".BPN_CODE".
        /// </summary>
        public string Name
        {
            get { return _TableName + "." + _ColumnName; }
        }
    }
}
