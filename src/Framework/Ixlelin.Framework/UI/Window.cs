/*
 * Builds the whole HTML page for a window from the parts added to it. OnInit copies posted values
 * back into form components and the lookup. Render loads captions and writes the page head and a
 * form that posts to UID_CODE.aspx. Then come hidden state fields, tab and toolbar buttons, error
 * messages, the lookup box, each form and each grid, in that order. Every button submits through
 * the zzEvent script, which fills the event fields and posts the first form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class Window
    {
        /// <summary>
        /// The template is passed through string.Format, so CSS and script braces are doubled and
        /// {0} takes the encoded page title.
        /// </summary>
        private const string PAGE_HEAD = "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{0}</title>\n"
            + "<style>body{{font-family:sans-serif;font-size:14px}} th{{text-align:right;font-weight:normal;padding:2px 6px}}"
            + " .messages p{{color:#b00;margin:2px 0}} .grid{{border-collapse:collapse;margin-top:8px}} .grid th,.grid td{{border:1px solid #ccc;text-align:left;cursor:pointer}}"
            + " .grid tr.pointer{{background:#ffd}} .audit{{color:#555;margin-top:6px}} input[readonly],textarea[readonly]{{background:#eee}} .tabs,.toolbar,.lookup{{margin:4px 0}}</style>\n"
            + "<script>function zzEvent(a,s,o){{var f=document.forms[0];f.elements['ZZEventArgs'].value=a;f.elements['ZZEventStatus'].value=s;"
            + "f.elements['ZZEventOpts'].value=o;f.submit();}}</script>\n</head><body>\n";

        /// <summary>
        /// These fields are written out empty, so the next post has no event unless zzEvent sets
        /// one.
        /// </summary>
        private static string[] _EventFields = { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage" };

        private WebPanels _Panels = new WebPanels();
        private WebLookup _LookUp;
        private List<XForm> _WebForms = new List<XForm>();
        private List<WebCellsPanel> _WxfPanels = new List<WebCellsPanel>();
        private WebBTNS _ToolBar = new WebBTNS();
        private StreamContext _Trans;
        private string _DbName = "";
        private string _ZZLiveBlock = "";
        private string _LOGON_LANG = "";
        private string _UID_CODE = "";
        private string _Template = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private XStatus _WindowsStatus = new XStatus();
        private List<LogisticException> _Exceptions = new List<LogisticException>();

        public void AddPanels(WebPanels objPanels)
        {
            _Panels = objPanels;
        }

        public void AddLookUp(WebLookup objLookUp)
        {
            _LookUp = objLookUp;
        }

        public void AddWebForm(XForm objForm)
        {
            _WebForms.Add(objForm);
        }

        public void AddWxfPanel(WebCellsPanel objPanel)
        {
            _WxfPanels.Add(objPanel);
        }

        public void AddToolBar(WebBTNS objButtons)
        {
            _ToolBar = objButtons;
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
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

        public XStatus WindowsStatus
        {
            get { return _WindowsStatus; }
            set { _WindowsStatus = value; }
        }

        public List<LogisticException> Exceptions
        {
            get { return _Exceptions; }
            set { _Exceptions = value; }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest objRequest = objHttpContext.Request;
            foreach (XForm objForm in _WebForms)
            {
                foreach (AComponent objComponent in objForm.Components)
                {
                    // Only fields present in the request are copied. A component whose field was
                    // not posted, such as an unchecked checkbox, keeps its current Text.
                    if (objRequest[objComponent.Name] != null) { objComponent.Text = objRequest[objComponent.Name]; }
                }
            }
            if (_LookUp == null) { return; }
            if (objRequest[WebLookup.NAME] != null) { _LookUp.Text = objRequest[WebLookup.NAME]; }
            if (_LookUp.XWebOption != null && objRequest[_LookUp.XWebOption.Name] != null) { _LookUp.XWebOption.Text = objRequest[_LookUp.XWebOption.Name]; }
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = _DbName;
            objCaptions.LoadCaption();

            StringBuilder objHtml = new StringBuilder(string.Format(PAGE_HEAD, HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + _UID_CODE))));
            objHtml.Append("<form method=\"post\" action=\"" + AComponent.Encode(_UID_CODE) + ".aspx\">\n");
            foreach (string _Key in _WindowsStatus.Keys)
            {
                // For example, the key ZZEventArgs is written empty, IsPostBack is written as YES
                // whatever its stored value, and every other key keeps its value.
                string _Value = Array.IndexOf(_EventFields, _Key) >= 0 ? "" : (_Key == "IsPostBack" ? "YES" : _WindowsStatus[_Key]);
                objHtml.Append(AComponent.Hidden(_Key, _Value));
            }
            objHtml.Append(AComponent.Hidden("ZZPanels", _Panels.Encode()));

            objHtml.Append("\n<div class=\"tabs\">");
            foreach (VContexts objTab in _Panels.Tabs)
            {
                // A tab button points the form at the tab's page before posting ACTIVETAB, which
                // BaseAction sends to OnRetrieve.
                objHtml.Append(AComponent.Button("this.form.action='" + objTab["TAB_UID"] + ".aspx';zzEvent('ACTIVETAB','VIEW','')", objCaptions.Caption(_UID_CODE, objTab["LABEL_ID"])));
            }
            objHtml.Append("</div>\n<div class=\"toolbar\">");
            foreach (VContexts objButton in _ToolBar)
            {
                // A toolbar button appears only if its VIEW_STATUS_CODE list contains the window's
                // current view code.
                if (AComponent.Listed(objButton["VIEW_STATUS_CODE"], _VIEW_STATUS_CODE))
                {
                    objHtml.Append(AComponent.Button("zzEvent('" + objButton["EVENT_ARGS"] + "','" + objButton["EVENT_STATUS"] + "','')", objCaptions.Caption(_UID_CODE, objButton["LABEL_ID"])));
                }
            }
            objHtml.Append("</div>\n<div class=\"messages\">");
            foreach (LogisticException objException in _Exceptions)
            {
                // Each message joins the field's label caption, the caption for the message code
                // and the reference text. The whole line is HTML-encoded once.
                objHtml.Append("<p>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + objException.Name) + " "
                    + objCaptions.Caption("msg_" + objException.Logistic) + " " + objException.Refx) + "</p>");
            }
            objHtml.Append("</div>\n");
            if (_LookUp != null)
            {
                objHtml.Append("<div class=\"lookup\">" + (_LookUp.XWebOption != null ? _LookUp.XWebOption.Html() : "")
                    + "<input type=\"text\" name=\"" + WebLookup.NAME + "\" value=\"" + AComponent.Encode(_LookUp.Text) + "\">"
                    + AComponent.Button("zzEvent('LOOKUP','VIEW','')", objCaptions.Caption("lbl_LOOKUP")) + "</div>\n");
            }
            foreach (XForm objForm in _WebForms)
            {
                objHtml.Append(objForm.Html(_VIEW_STATUS_CODE)).Append("\n");
            }
            foreach (WebCellsPanel objPanel in _WxfPanels)
            {
                objHtml.Append(objPanel.Html(objCaptions)).Append("\n");
            }
            objHtml.Append("</form></body></html>\n");
            // The page is built fully in memory, then written and flushed in one go.
            objTextWriter.Write(objHtml.ToString());
            objTextWriter.Flush();
        }
    }
}
