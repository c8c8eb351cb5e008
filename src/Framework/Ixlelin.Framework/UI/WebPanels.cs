/*
 * Keeps panel values under keys of the form "UID_CODE.key" and carries them between requests
 * through the hidden ZZPanels field. Window.Render writes Encode() into that field, and
 * dbTab.Create decodes the posted field and then adds the tab rows for the page. Only _Values
 * round-trip; Tabs is rebuilt from ZZTAB on each Create.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebPanels
    {
        private VContexts _Values = new VContexts();
        private List<VContexts> _Tabs = new List<VContexts>();

        public string this[string cUID_CODE, string cKey]
        {
            get { return _Values[cUID_CODE + "." + cKey]; }
            set { _Values[cUID_CODE + "." + cKey] = value; }
        }

        /// <summary>
        /// Nested values are stored as one encoded string, and getVContexts decodes them back.
        /// </summary>
        public void setValue(string cUID_CODE, string cKey, VContexts objValues)
        {
            this[cUID_CODE, cKey] = objValues.Encode();
        }

        public VContexts getVContexts(string cUID_CODE, string cKey)
        {
            return VContexts.Decode(this[cUID_CODE, cKey]);
        }

        internal List<VContexts> Tabs
        {
            get { return _Tabs; }
        }

        internal string Encode()
        {
            return _Values.Encode();
        }

        internal static WebPanels Decode(string cText)
        {
            WebPanels objPanels = new WebPanels();
            objPanels._Values = VContexts.Decode(cText);
            return objPanels;
        }
    }

    public class dbTab
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private WebPanels _Panels = new WebPanels();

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

        public WebPanels Panels
        {
            get { return _Panels; }
            set { _Panels = value; }
        }

        public void Create()
        {
            // Replacing _Panels here discards any panels assigned earlier, so Panels should be
            // read only after Create.
            _Panels = WebPanels.Decode(ZZGeneral.XRequest("ZZPanels"));
            // Tabs are added in ORDINAL order, and that order becomes the order of the tab
            // buttons.
            _Panels.Tabs.AddRange(VContexts.Select(_Trans, new string[] { "TAB_UID", "LABEL_ID" }, "FROM ZZTAB WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE));
        }
    }
}
