/*
 * Builds a table of string values. XDeclareStart resets it and XDeclare adds column definitions.
 * Each row is then made with AddNew, filled through the indexer and committed by Update, which
 * also stores PK_DATA under the "PK_DATA" key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class Wxf
    {
        private List<AttributeMapping> _Columns = new List<AttributeMapping>();
        private List<VContexts> _Rows = new List<VContexts>();
        private VContexts _Row;
        private string _PK_DATA = "";

        public List<AttributeMapping> Columns
        {
            get { return _Columns; }
        }

        public List<VContexts> Rows
        {
            get { return _Rows; }
        }

        public string PK_DATA
        {
            get { return _PK_DATA; }
            set { _PK_DATA = value; }
        }

        public void XDeclareStart()
        {
            _Columns = new List<AttributeMapping>();
            _Rows = new List<VContexts>();
        }

        public void XDeclare(AttributeMapping objAttributeMapping)
        {
            _Columns.Add(objAttributeMapping);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = new VContexts();
            _PK_DATA = "";
        }

        public object this[string cName]
        {
            // Values are stored as invariant-culture strings, e.g. 1234.5m becomes "1234.5"
            // whatever the thread culture. AddNew must come first, or there is no row to write to.
            set { _Row[cName] = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        public void Update()
        {
            _Row["PK_DATA"] = _PK_DATA;
            // Adds the current row object itself, so a second Update without AddNew adds the same
            // row again.
            _Rows.Add(_Row);
        }
    }
}
