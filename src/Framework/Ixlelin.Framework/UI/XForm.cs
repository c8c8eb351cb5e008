/*
 * Lays out a form's components as HTML tables and loads its dependency and custom-field
 * definitions. XForm keeps normal components and audit components apart. Components merges the two
 * lists so Window can bind posted values to both. Html renders the normal ones sorted by Index in
 * a "form" table, then the audit ones in insertion order in an "audit" table. XDepend and ZZCDF
 * each load rows for one UID_CODE when Process is called, and their lists stay empty until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class XForm
    {
        private string _UID_CODE = "";
        private string _DbName = "";
        private List<AComponent> _Objects = new List<AComponent>();
        private List<AComponent> _AuthObjects = new List<AComponent>();
        private List<VContexts> _Depends = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void AddObject(AComponent objComponent)
        {
            _Objects.Add(objComponent);
        }

        public void AuthObject(AComponent objComponent)
        {
            _AuthObjects.Add(objComponent);
        }

        public void AddXDepend(List<VContexts> objDepends)
        {
            _Depends.AddRange(objDepends);
        }

        internal IEnumerable<AComponent> Components
        {
            get
            {
                // A new list is built on every call, so callers cannot change the form's own lists
                // through it.
                List<AComponent> objComponents = new List<AComponent>(_Objects);
                objComponents.AddRange(_AuthObjects);
                return objComponents;
            }
        }

        internal string Html(string cVIEW_STATUS_CODE)
        {
            // OrderBy is stable, so components with equal Index keep the order in which they were
            // added.
            List<AComponent> objSorted = _Objects.OrderBy(objComponent => objComponent.Index).ToList();
            return Table("form", objSorted, cVIEW_STATUS_CODE) + Table("audit", _AuthObjects, cVIEW_STATUS_CODE);
        }

        private string Table(string cClass, List<AComponent> objComponents, string cVIEW_STATUS_CODE)
        {
            StringBuilder objHtml = new StringBuilder("<table class=\"" + cClass + "\"><tr>");
            StringBuilder objHidden = new StringBuilder();
            bool _Empty = true;
            foreach (AComponent objComponent in objComponents)
            {
                string _Html = objComponent.Markup(cVIEW_STATUS_CODE, OnChange(objComponent.Name));
                // Hidden inputs are collected and placed after the table, so they take up no cell
                // and do not affect NEW_LINE handling.
                if (objComponent.IsHidden)
                {
                    objHidden.Append(_Html);
                    continue;
                }
                // A row break is skipped before the first visible component, which keeps the table
                // from opening with an empty row.
                if (objComponent.NEW_LINE && !_Empty) { objHtml.Append("</tr><tr>"); }
                // Each component takes a label cell plus a value cell. COLSPAN 2 gives a value
                // cell spanning 3, so label and value together fill the 4 cells of two normal
                // components.
                objHtml.Append("<th>" + HttpUtility.HtmlEncode(objComponent.Caption) + (objComponent.Compulsory ? " *" : "") + "</th>"
                    + "<td colspan=\"" + (objComponent.COLSPAN * 2 - 1) + "\">" + _Html + "</td>");
                _Empty = false;
            }
            return objHtml.Append("</tr></table>").Append(objHidden).ToString();
        }

        /// <summary>
        /// For each dependency row whose FIELD_NAME matches, the script blanks that row's
        /// DEPEND_FIELD. For example, FIELD_NAME "COUNTRY" with DEPEND_FIELD "CITY" clears CITY
        /// whenever COUNTRY changes, and several matches add one statement each.
        /// </summary>
        private string OnChange(string cName)
        {
            string _Script = "";
            foreach (VContexts objDepend in _Depends)
            {
                if (objDepend["FIELD_NAME"] == cName)
                {
                    _Script += "this.form.elements['" + objDepend["DEPEND_FIELD"] + "'].value='';";
                }
            }
            return _Script;
        }
    }

    public class XDepend
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private List<VContexts> _Depends = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public List<VContexts> Depends
        {
            get { return _Depends; }
        }

        public void Process()
        {
            // The list is replaced, not refilled, so a Depends list read before this call is not
            // updated.
            _Depends = VContexts.Select(_Trans, new string[] { "FIELD_NAME", "DEPEND_FIELD" }, "FROM ZZXDEPEND WHERE UID_CODE = @p0", _UID_CODE);
        }
    }

    public class XOption
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
    }

    public class ZZCDF
    {
        private static string[] _Columns = { "CDF_CODE", "CDF_TP_CODE", "CDF_NAME01", "LABEL_ID", "CDF_LENGTH", "DECIMAL_POINT", "STATUS_CODE", "COLUMN_NULLABLE", "ORDINAL" };

        private string _UID_CODE = "";
        private StreamContext _Trans;
        private List<VContexts> _ZZCDFS = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public List<VContexts> ZZCDFS
        {
            get { return _ZZCDFS; }
        }

        public void Process()
        {
            // The rows come back in ORDINAL order with exactly the columns named in _Columns.
            _ZZCDFS = VContexts.Select(_Trans, _Columns, "FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
        }
    }
}
