/*
 * Builds the list of toolbar buttons for a screen from ZZBTN rows. A caller sets Trans, BTNS_CODE
 * and the filter codes, then calls Process, which replaces BTNS with a fresh list. Reading BTNS
 * before Process gives an empty list. WebBTNS is only a list of row contexts, and dbToolbar
 * exposes the same list under another name.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebBTNS : List<VContexts>
    {
    }

    public class ZZBTNS
    {
        private static string[] _Columns = { "BTN_CLASS_CODE", "LABEL_ID", "EVENT_ARGS", "EVENT_STATUS", "VIEW_STATUS_CODE", "DATA_STATUS_CODE" };

        private string _BTNS_CODE = "";
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private string _DATA_STATUS_CODE = "";
        private string _BTN_CLASS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private WebBTNS _BTNS = new WebBTNS();

        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }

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

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        public string BTN_CLASS_CODE
        {
            get { return _BTN_CLASS_CODE; }
            set { _BTN_CLASS_CODE = value; }
        }

        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }

        public WebBTNS BTNS
        {
            get { return _BTNS; }
            set { _BTNS = value; }
        }

        public void Process()
        {
            _BTNS = new WebBTNS();
            // BTNS_CODE may name several groups separated by semicolons. For example, "A;B" runs
            // two queries and appends A's buttons, in ORDINAL order, before B's. An empty
            // BTNS_CODE still runs one query with an empty code.
            foreach (string _Code in _BTNS_CODE.Split(';'))
            {
                foreach (VContexts objButton in VContexts.Select(_Trans, _Columns, "FROM ZZBTN WHERE BTNS_CODE = @p0 ORDER BY ORDINAL", _Code))
                {
                    // A button is kept when no class filter is set or its class matches, and also
                    // when it has no data status or its status equals DATA_STATUS_CODE. For
                    // example, with DATA_STATUS_CODE set to "", only buttons without a data status
                    // pass.
                    if ((_BTN_CLASS_CODE == "" || objButton["BTN_CLASS_CODE"] == _BTN_CLASS_CODE)
                        && (objButton["DATA_STATUS_CODE"] == "" || objButton["DATA_STATUS_CODE"] == _DATA_STATUS_CODE))
                    {
                        _BTNS.Add(objButton);
                    }
                }
            }
        }
    }

    public class dbToolbar : ZZBTNS
    {
        public WebBTNS XWebBTNS
        {
            get { return BTNS; }
        }
    }
}
