/*
 * Wraps a stored SELECT text and appends filters, ordering and a row limit. The constructor parses
 * the select list and the first FROM table into AttributeMappings. AddXWhereClause and AddClause
 * collect clauses, and Make rebuilds SQLStatement from the original text each time, so calling it
 * twice does not duplicate clauses.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZQLite
    {
        private static Regex _ColumnPattern = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");

        private string _SqlText = "";
        private string _TableName = "";
        private int _Restrict = 0;
        private string _SQLStatement = "";
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
        private List<string> _Clauses = new List<string>();

        public ZZQLite(string cSqlText)
        {
            _SqlText = cSqlText;
            // Lazy match up to the first FROM; text that does not start with SELECT leaves the
            // table name and mappings empty.
            Match objMatch = Regex.Match(cSqlText, @"^\s*SELECT\s+(.*?)\s+FROM\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!objMatch.Success) { return; }
            _TableName = objMatch.Groups[2].Value;
            foreach (string _Item in objMatch.Groups[1].Value.Split(','))
            {
                string[] _Parts = _Item.Trim().Split('.');
                AttributeMapping objMapping = new AttributeMapping();
                // Example: "SELECT a.X, Y FROM T1" yields the mappings a.X and T1.Y.
                objMapping.TableName = _Parts.Length > 1 ? _Parts[0] : _TableName;
                objMapping.ColumnName = _Parts[_Parts.Length - 1];
                _AttributeMappings.Add(objMapping);
            }
        }

        public List<AttributeMapping> AttributeMappings
        {
            get { return _AttributeMappings; }
        }

        internal string TableName
        {
            get { return _TableName; }
        }

        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }

        public string SQLStatement
        {
            get { return _SQLStatement; }
        }

        public void AddXWhereClause(string cKind, string cColumns, string cText)
        {
            if (Util.Util.IsNullOrEmpty(cColumns) || Util.Util.IsNullOrEmpty(cText)) { return; }
            List<string> _Ors = new List<string>();
            // Items are not trimmed, so "A; B" keeps "A", but the " B" item fails the pattern and
            // is skipped.
            foreach (string _Column in cColumns.Split(';'))
            {
                if (_ColumnPattern.IsMatch(_Column))
                {
                    // Each accepted column gets its own LIKE on the same %text%, and these are
                    // ORed into one clause.
                    _Ors.Add(_Column + " LIKE " + Quote("%" + cText + "%"));
                }
            }
            if (_Ors.Count > 0) { AddClause(string.Join(" OR ", _Ors)); }
        }

        public string Make()
        {
            _SQLStatement = _SqlText;
            // Clauses are parenthesized and ANDed, e.g. clauses p and q give "... WHERE (p) AND
            // (q)". The first select item's Table.Column becomes the ORDER BY.
            if (_Clauses.Count > 0) { _SQLStatement += " WHERE (" + string.Join(") AND (", _Clauses) + ")"; }
            if (_AttributeMappings.Count > 0) { _SQLStatement += " ORDER BY " + _AttributeMappings[0].Name; }
            if (_Restrict > 0) { _SQLStatement += " LIMIT " + _Restrict; }
            return _SQLStatement;
        }

        internal void AddClause(string cClause)
        {
            _Clauses.Add(cClause);
        }

        internal static string Quote(string cText)
        {
            // Doubles single quotes: O'Neil becomes 'O''Neil'.
            return "'" + cText.Replace("'", "''") + "'";
        }
    }
}
