/*
 * Shows one page of query rows as an HTML grid with previous and next buttons. OnInit reads the
 * posted page number and live block, and AddXWhereClause queues extra filters. Process builds the
 * SQL, skips the earlier pages, copies up to PageSize rows into the Wxf, and records whether more
 * rows follow. Html then reads that Wxf and _HasNext, so it shows an empty grid with no next
 * button unless Process ran first. Each row is tagged with an encoded primary-key string, which is
 * used both for highlighting the current row and for the PICKUP event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebCellsPanel
    {
        private string _Name = "";
        private string _UID_CODE = "";
        private string _USQL_CODE = "";
        private string _STATUS_CODE = "";
        private bool _IsRender = false;
        private string _DbName = "";
        private StreamContext _Trans;
        private int _PageSize = 15;
        private bool _WxfLook_Up = false;
        private string _ZZMUKI_EDITION = "";
        private VContexts _VIEW_STATUS = new VContexts();
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _ZZEventArgs = "";
        private string _Pointer_Value = "";
        private string _ZZLiveBlock = "";
        /// <summary>
        /// Each entry holds kind, columns and text, stored until Process can apply them to the
        /// generated query.
        /// </summary>
        private List<string[]> _Clauses = new List<string[]>();
        private Wxf _Wxf = new Wxf();
        private bool _HasNext = false;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string USQL_CODE
        {
            get { return _USQL_CODE; }
            set { _USQL_CODE = value; }
        }

        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }

        public bool IsRender
        {
            get { return _IsRender; }
            set { _IsRender = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        public bool WxfLook_Up
        {
            get { return _WxfLook_Up; }
            set { _WxfLook_Up = value; }
        }

        public string ZZMUKI_EDITION
        {
            get { return _ZZMUKI_EDITION; }
            set { _ZZMUKI_EDITION = value; }
        }

        public VContexts VIEW_STATUS
        {
            get { return _VIEW_STATUS; }
            set { _VIEW_STATUS = value; }
        }

        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }

        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }

        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        public string Pointer_Value
        {
            get { return _Pointer_Value; }
            set { _Pointer_Value = value; }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            // The page number comes from a hidden field named after the panel, the one Html
            // writes.
            _VIEW_STATUS["PAGE"] = objHttpContext.Request[_Name + "_PAGE"];
            _ZZLiveBlock = objHttpContext.Request["ZZLiveBlock"] ?? "";
        }

        public void AddXWhereClause(string cKind, string cColumns, string cText)
        {
            _Clauses.Add(new string[] { cKind, cColumns, cText });
        }

        public void Process()
        {
            // A new lookup always starts from the first page.
            if (_ZZEventArgs == "LOOKUP") { _VIEW_STATUS["PAGE"] = "0"; }
            int _Skip = _VIEW_STATUS.getInteger("PAGE") * _PageSize;

            ZZSQLStatement objSqlStatement = new ZZSQLStatement();
            objSqlStatement.Trans = _Trans;
            objSqlStatement.UID_CODE = _UID_CODE;
            objSqlStatement.ZZLiveBlock = _ZZLiveBlock;
            // One row beyond the page is requested so that _HasNext can be found. For example,
            // page 2 with PageSize 15 gives _Skip 30 and Restrict 46: rows 31 to 45 are shown, and
            // row 46, if it exists, leaves EOF false.
            objSqlStatement.Restrict = _Skip + _PageSize + 1;
            objSqlStatement.Process(_USQL_CODE);
            ZZQLite objQLite = objSqlStatement.oZZQLite;
            // The clauses can only be added once Process has built objQLite, and they have to be
            // in place before Make produces the command text.
            foreach (string[] _Clause in _Clauses)
            {
                objQLite.AddXWhereClause(_Clause[0], _Clause[1], _Clause[2]);
            }

            QueryRows objQrSQL = new QueryRows(_Trans);
            objQrSQL.CommandText = objQLite.Make();
            objQrSQL.Open();
            // Skipping stops early at EOF, so a page number past the end just yields no rows.
            for (int i = 0; i < _Skip && !objQrSQL.EOF; i++) { objQrSQL.MoveNext(); }

            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = _Trans;
            _Wxf = new Wxf();
            _Wxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings) { _Wxf.XDeclare(objAttributeMapping); }
            _Wxf.XDeclareFinal();
            for (int _Count = 0; !objQrSQL.EOF && _Count < _PageSize; _Count++, objQrSQL.MoveNext())
            {
                List<string> _Keys = new List<string>();
                _Wxf.AddNew();
                for (int i = 0; i < objQLite.AttributeMappings.Count; i++)
                {
                    AttributeMapping objAttributeMapping = objQLite.AttributeMappings[i];
                    // Values are read by column position, which relies on the query's columns
                    // being in the same order as AttributeMappings.
                    _Wxf[objAttributeMapping.Name] = objQrSQL[i];
                    objColumn.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    // After getDefault for this table and column, PK_COLUMN_BIT decides whether
                    // the pair "COLUMN=value" joins the row's key.
                    if (objColumn.PK_COLUMN_BIT) { _Keys.Add(ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objQrSQL[i])); }
                }
                // Key parts are joined with "|" in mapping order. This string is what Html
                // compares with Pointer_Value and sends as the PICKUP option.
                _Wxf.PK_DATA = string.Join("|", _Keys);
                _Wxf.Update();
            }
            _HasNext = !objQrSQL.EOF;
            objQrSQL.Close();
        }

        internal string Html(ZZCaptions objCaptions)
        {
            // Nothing is rendered unless IsRender is set and STATUS_CODE lists the current view
            // code, with an empty code counting as VIEW.
            if (!_IsRender || !AComponent.Listed(_STATUS_CODE, _VIEW_STATUS_CODE)) { return ""; }
            int _Page = _VIEW_STATUS.getInteger("PAGE");
            // The hidden page field carries the current page into the next post, where OnInit
            // reads it back.
            StringBuilder objHtml = new StringBuilder(AComponent.Hidden(_Name + "_PAGE", _Page.ToString()) + "<table class=\"grid\"><tr>");
            foreach (AttributeMapping objColumn in _Wxf.Columns)
            {
                objHtml.Append("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + objColumn.ColumnName)) + "</th>");
            }
            objHtml.Append("</tr>");
            foreach (VContexts objRow in _Wxf.Rows)
            {
                // The row whose key equals Pointer_Value gets the pointer class. In lookup mode,
                // clicking a row raises PICKUP with that row's key.
                objHtml.Append("<tr" + (objRow["PK_DATA"] == _Pointer_Value ? " class=\"pointer\"" : "")
                    + (_WxfLook_Up ? " onclick=\"zzEvent('PICKUP','VIEW','" + AComponent.Encode(objRow["PK_DATA"]) + "')\"" : "") + ">");
                foreach (AttributeMapping objColumn in _Wxf.Columns)
                {
                    objHtml.Append("<td>" + HttpUtility.HtmlEncode(objRow[objColumn.Name]) + "</td>");
                }
                objHtml.Append("</tr>");
            }
            objHtml.Append("</table>");
            if (_Page > 0) { objHtml.Append(PageButton(_Page - 1, objCaptions.Caption("lbl_PAGE_PREV"))); }
            if (_HasNext) { objHtml.Append(PageButton(_Page + 1, objCaptions.Caption("lbl_PAGE_NEXT"))); }
            return objHtml.ToString();
        }

        private string PageButton(int iPage, string cCaption)
        {
            // The button writes the target page into the hidden field and posts an empty event,
            // which BaseAction.Process routes to OnRetrieve.
            return AComponent.Button("this.form.elements['" + _Name + "_PAGE'].value='" + iPage + "';zzEvent('','VIEW','')", cCaption);
        }
    }
}
