/*
 * Entity for table IVRHDTM. Every property carries an AttributeMapping that names this table and a
 * column equal to the property name, so EntityMap exposes all of them as columns and
 * CriteriaRetrieve selects them in reflection order. Several code columns share names with the
 * single-table entities: BPN_CODE, SVIA_CODE, PTERM_CODE, CCY_CODE and DELY_CODE. The six
 * ZSECURITY_CODE columns are the ones ZZDataPermission and ZZSQLStatement filter on.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class IVRHDTMEntity : EntityObject
    {
        /// <summary>
        /// String fields start as "" rather than null, so reading an unset property gives an empty
        /// string.
        /// </summary>
        private String _IV_NO = "";
        private Int32 _ODTP_XREV = 0;
        private String _ODTP_STATUS = "";
        private String _ODTP_CODE = "";
        private String _COMP_CODE = "";
        private String _SVIA_CODE = "";
        private String _BPN_CODE = "";
        private String _BILL_CODE = "";
        private String _CUS_TERM = "";
        private String _PTERM_CODE = "";
        private String _CCY_CODE = "";
        private Decimal _XCHG_RATE = 0;
        private String _DELY_CODE = "";
        private String _PORT_FM = "";
        private String _PORT_TO = "";
        /// <summary>
        /// Date fields start at default(DateTime), which is DateTime.MinValue; an unset date cannot
        /// be told apart from that value.
        /// </summary>
        private DateTime _IV_REQ_DATE = new DateTime();
        private DateTime _IV_TRANS_DATE = new DateTime();
        private DateTime _IV_DUE_DATE = new DateTime();
        private DateTime _IV_ETA_DATE = new DateTime();
        private DateTime _IV_ETD_DATE = new DateTime();
        private String _IV_ODTP_RMKS = "";
        private DateTime _ZADD_DATE = new DateTime();
        private String _ZADD_USER = "";
        private DateTime _ZCHG_DATE = new DateTime();
        private String _ZCHG_USER = "";
        private String _ZSECURITY_CODE1 = "";
        private String _ZSECURITY_CODE2 = "";
        private String _ZSECURITY_CODE3 = "";
        private String _ZSECURITY_CODE4 = "";
        private String _ZSECURITY_CODE5 = "";
        private String _ZSECURITY_CODE6 = "";
        /// <summary>
        /// This one is an integer, unlike the six string security codes; the permission loops shown
        /// only use codes 1 to 6.
        /// </summary>
        private Int32 _ZSECURITY_RIGHT = 0;

        /// <summary>
        /// The table name is repeated on every property. EntityMap takes it from the first property
        /// it finds, so all of them must agree for the SELECT to read from one table.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_NO")]
        public String IV_NO
        {
            get { return _IV_NO; }
            set { _IV_NO = value; }
        }

        /// <summary>
        /// Integer column; a Condition term on it binds the value exactly as given, with no
        /// conversion.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ODTP_XREV")]
        public Int32 ODTP_XREV
        {
            get { return _ODTP_XREV; }
            set { _ODTP_XREV = value; }
        }

        /// <summary>
        /// Status and code strings. An Equals term on either is dropped only when the column name
        /// is unmapped, never because the value is empty.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ODTP_STATUS")]
        public String ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ODTP_CODE")]
        public String ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "COMP_CODE")]
        public String COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "SVIA_CODE")]
        public String SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }

        /// <summary>
        /// BPN_CODE also names a column in BPNRTBMEntity. EntityMap.Column strips a table prefix,
        /// so "BPNRTBM.BPN_CODE" also resolves to this entity's BPN_CODE.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "BPN_CODE")]
        public String BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "BILL_CODE")]
        public String BILL_CODE
        {
            get { return _BILL_CODE; }
            set { _BILL_CODE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "CUS_TERM")]
        public String CUS_TERM
        {
            get { return _CUS_TERM; }
            set { _CUS_TERM = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "PTERM_CODE")]
        public String PTERM_CODE
        {
            get { return _PTERM_CODE; }
            set { _PTERM_CODE = value; }
        }

        /// <summary>
        /// Same column names as in CCYRTBMEntity, but these are separate properties set on this
        /// entity.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "CCY_CODE")]
        public String CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "XCHG_RATE")]
        public Decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "DELY_CODE")]
        public String DELY_CODE
        {
            get { return _DELY_CODE; }
            set { _DELY_CODE = value; }
        }

        /// <summary>
        /// PORT_FM and PORT_TO are separate columns, so filtering on both needs two terms, which a
        /// root Condition ANDs.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "PORT_FM")]
        public String PORT_FM
        {
            get { return _PORT_FM; }
            set { _PORT_FM = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "PORT_TO")]
        public String PORT_TO
        {
            get { return _PORT_TO; }
            set { _PORT_TO = value; }
        }

        /// <summary>
        /// These DateTime columns accept GreaterThan or LessThan terms, whose value is bound as a
        /// parameter rather than written into the SQL text.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_REQ_DATE")]
        public DateTime IV_REQ_DATE
        {
            get { return _IV_REQ_DATE; }
            set { _IV_REQ_DATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_TRANS_DATE")]
        public DateTime IV_TRANS_DATE
        {
            get { return _IV_TRANS_DATE; }
            set { _IV_TRANS_DATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_DUE_DATE")]
        public DateTime IV_DUE_DATE
        {
            get { return _IV_DUE_DATE; }
            set { _IV_DUE_DATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_ETA_DATE")]
        public DateTime IV_ETA_DATE
        {
            get { return _IV_ETA_DATE; }
            set { _IV_ETA_DATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_ETD_DATE")]
        public DateTime IV_ETD_DATE
        {
            get { return _IV_ETD_DATE; }
            set { _IV_ETD_DATE = value; }
        }

        /// <summary>
        /// Free-text column; Condition.Expression on it produces a LIKE with the text wrapped in %.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "IV_ODTP_RMKS")]
        public String IV_ODTP_RMKS
        {
            get { return _IV_ODTP_RMKS; }
            set { _IV_ODTP_RMKS = value; }
        }

        /// <summary>
        /// ZADD_* and ZCHG_* are ordinary mapped columns; this class fills none of them itself.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZADD_USER")]
        public String ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZCHG_USER")]
        public String ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }

        /// <summary>
        /// ZSECURITY_CODE1 to 6 match the names ZZDataPermission builds ("ZSECURITY_CODE" + i), so
        /// its Equals terms are kept for this entity. A map without these columns would drop those
        /// terms without error.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_CODE1")]
        public String ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_CODE2")]
        public String ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_CODE3")]
        public String ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_CODE4")]
        public String ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_CODE5")]
        public String ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }

        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_CODE6")]
        public String ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }

        /// <summary>
        /// Not covered by the 1-to-6 loops in ZZDataPermission and ZZSQLStatement.
        /// </summary>
        [AttributeMapping(TableName = "IVRHDTM", ColumnName = "ZSECURITY_RIGHT")]
        public Int32 ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }
}
