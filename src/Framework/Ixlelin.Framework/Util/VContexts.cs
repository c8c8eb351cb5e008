/*
 * A string-to-string map that never hands out null: missing keys read as empty strings, and null
 * values are stored as empty strings. The typed getters build on getValue. Select turns query rows
 * into one map per row, keyed by the requested column names. Encode and Decode convert a map to
 * and from an escaped key=value&key=value string.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string cKey]
        {
            get { return getValue(cKey); }
            set { _Values[cKey] = value ?? ""; }
        }

        public string getValue(string cKey)
        {
            string _Value;
            return _Values.TryGetValue(cKey, out _Value) ? _Value : "";
        }

        public int getInteger(string cKey)
        {
            int _Value;
            // Missing or unparsable values become 0, so a stored 0 cannot be told apart from a
            // missing value.
            return int.TryParse(getValue(cKey), out _Value) ? _Value : 0;
        }

        public bool getBoolean(string cKey)
        {
            string _Value = getValue(cKey).ToUpperInvariant();
            // Upper-casing makes the check case-insensitive, so "yes", "y", "True" and "1" are
            // true, and anything else, including empty, is false.
            return _Value == "YES" || _Value == "Y" || _Value == "TRUE" || _Value == "1";
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public IEnumerable<string> Keys
        {
            get { return _Values.Keys; }
        }

        internal static List<VContexts> Select(StreamContext objTrans, string[] cColumns, string cFrom, params object[] objValues)
        {
            List<VContexts> objRows = new List<VContexts>();
            // Column names are joined into the select list in order, so objRow[i] matches
            // cColumns[i]. cFrom must begin with FROM and supplies the rest of the statement.
            foreach (object[] objRow in objTrans.ExecuteRows("SELECT " + string.Join(", ", cColumns) + " " + cFrom, 0, objValues))
            {
                VContexts objContexts = new VContexts();
                // Convert.ToString turns a null or DBNull cell into an empty string.
                for (int i = 0; i < cColumns.Length; i++) { objContexts[cColumns[i]] = Convert.ToString(objRow[i]); }
                objRows.Add(objContexts);
            }
            return objRows;
        }

        public string Encode()
        {
            List<string> _Pairs = new List<string>();
            foreach (KeyValuePair<string, string> objPair in _Values)
            {
                // Keys and values are percent-escaped so that '=' and '&' inside them survive, and
                // Decode reverses this. Pair order follows the dictionary's enumeration.
                _Pairs.Add(Uri.EscapeDataString(objPair.Key) + "=" + Uri.EscapeDataString(objPair.Value));
            }
            return string.Join("&", _Pairs);
        }

        public static VContexts Decode(string cText)
        {
            VContexts objContexts = new VContexts();
            foreach (string _Pair in (cText ?? "").Split('&'))
            {
                int _At = _Pair.IndexOf('=');
                // Pairs without '=' or with an empty key are dropped, so "a=1&b&=2" yields only a.
                if (_At > 0)
                {
                    objContexts[Uri.UnescapeDataString(_Pair.Substring(0, _At))] = Uri.UnescapeDataString(_Pair.Substring(_At + 1));
                }
            }
            return objContexts;
        }
    }
}
