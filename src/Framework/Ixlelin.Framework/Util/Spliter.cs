/*
 * Parses a delimited string of key/value pairs into a VContexts for lookup by key. Set Separator,
 * Separatorb and DecodeBase64 as needed, then call Split. Until Split runs, every lookup returns
 * an empty string.
 */
using System;
using System.Text;

namespace Ixlelin.Framework.Util
{
    public class Spliter
    {
        private string _Text = "";
        private char _Separator = '|';
        private char _Separatorb = '=';
        private bool _DecodeBase64 = false;
        private VContexts _Values = new VContexts();

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public char Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }

        public char Separatorb
        {
            get { return _Separatorb; }
            set { _Separatorb = value; }
        }

        public bool DecodeBase64
        {
            get { return _DecodeBase64; }
            set { _DecodeBase64 = value; }
        }

        public void Split()
        {
            _Values = new VContexts();
            foreach (string _Piece in _Text.Split(_Separator))
            {
                string _Pair = _Piece;
                if (_DecodeBase64)
                {
                    // Each piece is decoded on its own before the pair is split, so the text is a
                    // list of separately encoded pairs. A piece that is not valid Base64 makes
                    // Convert.FromBase64String throw, which ends the split.
                    _Pair = Encoding.UTF8.GetString(Convert.FromBase64String(_Piece));
                }
                int _At = _Pair.IndexOf(_Separatorb);
                // A piece with no key separator, or one that starts with it, is skipped. Only the
                // first separator splits, so "a=b=c" gives key "a" and value "b=c". A repeated key
                // keeps its last value.
                if (_At > 0)
                {
                    _Values[_Pair.Substring(0, _At)] = _Pair.Substring(_At + 1);
                }
            }
        }

        public string this[string cKey]
        {
            get { return _Values[cKey]; }
        }
    }
}
