/*
 * Forward-only cursor over a result set. Open fetches every row at once through
 * StreamContext.ExecuteRows, using CommandText and Top. Callers then loop while EOF is false, read
 * columns through the indexer and call MoveNext. Close drops the buffered rows, after which EOF
 * reads true.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class QueryRows
    {
        private StreamContext _Trans;
        private string _CommandText = "";
        private int _Top = 0;
        private List<object[]> _Rows = new List<object[]>();
        private int _Position = 0;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public string CommandText
        {
            get { return _CommandText; }
            set { _CommandText = value; }
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public void Open()
        {
            _Rows = _Trans.ExecuteRows(_CommandText, _Top);
            _Position = 0;
        }

        public bool EOF
        {
            get { return _Position >= _Rows.Count; }
        }

        public object this[int index]
        {
            // Reads a column of the current row; reading once EOF is true throws because the
            // position is past the end of the list.
            get { return _Rows[_Position][index]; }
        }

        public void MoveNext()
        {
            _Position++;
        }

        public void Close()
        {
            _Rows = new List<object[]>();
        }
    }
}
