/*
 * Holds a drop-down list of value and caption pairs, and state for the quick-lookup box. WebOption
 * renders either a select with the entry equal to Text marked selected, or a single hidden input
 * when its status is HIDDEN. WebLookup only carries state; Window reads it to draw the lookup box
 * and fills its Text from the request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebOption
    {
        private string _Name = "";
        private string _Text = "";
        private string _STATUS_CODE = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Text
        {
            get { return _Text; }
            // Null is stored as empty, which is the state that Html treats as having no selection.
            set { _Text = value ?? ""; }
        }

        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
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

        public void Add(string cValue, string cCaption)
        {
            _Options.Add(new KeyValuePair<string, string>(cValue, cCaption));
        }

        internal string Html()
        {
            // When hidden, the posted value is Text, or the first option's value if Text is empty.
            // With no options and no Text, the value is empty.
            if (_STATUS_CODE == "HIDDEN")
            {
                string _Value = _Text != "" || _Options.Count == 0 ? _Text : _Options[0].Key;
                return AComponent.Hidden(_Name, _Value);
            }
            StringBuilder objHtml = new StringBuilder("<select name=\"" + AComponent.Encode(_Name) + "\">");
            foreach (KeyValuePair<string, string> objOption in _Options)
            {
                // Every option whose value equals Text is marked selected. STATUS_CODE values
                // other than HIDDEN do not make the list read-only.
                objHtml.Append("<option value=\"" + AComponent.Encode(objOption.Key) + "\"" + (objOption.Key == _Text ? " selected" : "") + ">"
                    + HttpUtility.HtmlEncode(objOption.Value) + "</option>");
            }
            return objHtml.Append("</select>").ToString();
        }
    }

    public class WebLookup
    {
        /// <summary>
        /// This is the request field name for the lookup text box, both when Window writes it and
        /// when it reads it back.
        /// </summary>
        internal const string NAME = "Txt_Quick_Lookup";

        private string _UGET_CODE = "";
        private StreamContext _Trans;
        private string _DbName = "";
        private WebOption _XWebOption;
        private string _Text = "";

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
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

        public WebOption XWebOption
        {
            get { return _XWebOption; }
            set { _XWebOption = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value ?? ""; }
        }
    }
}
