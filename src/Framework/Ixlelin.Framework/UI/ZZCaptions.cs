/*
 * Holds caption text keyed by screen code and label, loaded in one pass from ZZCAPTION. Set
 * DbName, then call LoadCaption before any lookup. LoadCaption clears the cache and fills it
 * again, so later table changes appear only after another call.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class ZZCaptions
    {
        private string _DbName = "";
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void LoadCaption()
        {
            _Captions.Clear();
            foreach (object[] objRow in new StreamContext(_DbName).ExecuteRows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION", 0))
            {
                // A later row with the same key overwrites an earlier one.
                _Captions[objRow[0] + "|" + objRow[1]] = Convert.ToString(objRow[2]);
            }
        }

        public string Caption(string cUID_CODE, string cLabelId)
        {
            string _Caption;
            if (_Captions.TryGetValue(cUID_CODE + "|" + cLabelId, out _Caption)) { return _Caption; }
            // Falls back from the screen-specific key to the shared entry with an empty UID_CODE,
            // then to the label id itself. For example, Caption("S1","OK") tries "S1|OK", then
            // "|OK", then returns "OK".
            return _Captions.TryGetValue("|" + cLabelId, out _Caption) ? _Caption : cLabelId;
        }

        public string Caption(string cLabelId)
        {
            return Caption("", cLabelId);
        }
    }
}
