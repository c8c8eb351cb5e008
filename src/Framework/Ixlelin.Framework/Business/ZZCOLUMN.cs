/*
 * Flags whether a column is part of a table's key: getDefault asks Trans for the table's key
 * columns and sets PK_COLUMN_BIT from whether the column is among them.
 */
using System;

namespace Ixlelin.Framework.Business
{
    public class ZZCOLUMN : BLogic
    {
        private bool _PK_COLUMN_BIT = false;

        public bool PK_COLUMN_BIT
        {
            get { return _PK_COLUMN_BIT; }
            set { _PK_COLUMN_BIT = value; }
        }

        public void getDefault(string cTableName, string cColumnName)
        {
            _PK_COLUMN_BIT = Trans.KeyColumns(cTableName).Contains(cColumnName);
        }
    }
}
