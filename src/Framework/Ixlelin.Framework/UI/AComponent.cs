/*
 * Turns form component properties into HTML controls. Markup decides between a hidden input and
 * the visible control from Html. The base Html builds a text-style input with maxlength, onblur,
 * onchange and readonly attributes. Subclasses change only InputType or Extra (the date box), or
 * replace Html outright (memo, checkbox, caption). Whether a control is editable depends on
 * STATUS_CODE, a comma-separated list of view status codes, matched against the page's current
 * view code. Names and values pass through Encode when they go into attributes, and through
 * HtmlEncode when they go into element content.
 */
using System;
using System.Web;

namespace Ixlelin.Framework.UI
{
    public class AComponent
    {
        private string _Name = "";
        private string _Text = "";
        private string _Caption = "";
        private int _Length = 0;
        private int _Height = 0;
        private int _Decimal_Point = 0;
        private string _STATUS_CODE = "";
        private bool _Compulsory = false;
        private int _COLSPAN = 1;
        private int _ROWSPAN = 1;
        private int _Index = 0;
        private bool _NEW_LINE = false;
        private bool _NEW_CELL = true;
        private bool _LINE_REVEAL = false;
        private string _OnBlurEvents = "";

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value ?? ""; }
        }

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public int Decimal_Point
        {
            get { return _Decimal_Point; }
            set { _Decimal_Point = value; }
        }

        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }

        public bool Compulsory
        {
            get { return _Compulsory; }
            set { _Compulsory = value; }
        }

        public int COLSPAN
        {
            get { return _COLSPAN; }
            set { _COLSPAN = value; }
        }

        public int ROWSPAN
        {
            get { return _ROWSPAN; }
            set { _ROWSPAN = value; }
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public bool NEW_LINE
        {
            get { return _NEW_LINE; }
            set { _NEW_LINE = value; }
        }

        public bool NEW_CELL
        {
            get { return _NEW_CELL; }
            set { _NEW_CELL = value; }
        }

        public bool LINE_REVEAL
        {
            get { return _LINE_REVEAL; }
            set { _LINE_REVEAL = value; }
        }

        public string OnBlurEvents
        {
            get { return _OnBlurEvents; }
            set { _OnBlurEvents = value; }
        }

        /// <summary>
        /// Only the exact uppercase text HIDDEN hides the component. WebHideBox overrides this to
        /// always hide.
        /// </summary>
        internal virtual bool IsHidden
        {
            get { return _STATUS_CODE == "HIDDEN"; }
        }

        internal bool IsEditable(string cVIEW_STATUS_CODE)
        {
            return Listed(_STATUS_CODE, cVIEW_STATUS_CODE);
        }

        /// <summary>
        /// Splits on commas and matches exact, case-sensitive items with no trimming. For example,
        /// "ADDNEW,UPDATE" with view code "UPDATE" finds index 1 and returns true. "ADDNEW, UPDATE"
        /// would not match, because the item is " UPDATE" with a leading space. An empty view code
        /// is checked as "VIEW".
        /// </summary>
        internal static bool Listed(string cSTATUS_CODES, string cVIEW_STATUS_CODE)
        {
            return Array.IndexOf(cSTATUS_CODES.Split(','), cVIEW_STATUS_CODE == "" ? "VIEW" : cVIEW_STATUS_CODE) >= 0;
        }

        /// <summary>
        /// Hidden components emit only their name and Text, so their value still posts back with
        /// the form.
        /// </summary>
        internal string Markup(string cVIEW_STATUS_CODE, string cOnChange)
        {
            return IsHidden ? Hidden(_Name, _Text) : Html(cVIEW_STATUS_CODE, cOnChange);
        }

        /// <summary>
        /// Attributes are concatenated in a fixed order after Extra. A read-only control still
        /// submits its value, because readonly does not stop the browser from posting the field.
        /// </summary>
        internal virtual string Html(string cVIEW_STATUS_CODE, string cOnChange)
        {
            string _Attributes = Extra + (_Length > 0 ? " maxlength=\"" + _Length + "\"" : "")
                + (_OnBlurEvents != "" ? " onblur=\"" + Encode(_OnBlurEvents) + "\"" : "")
                + (cOnChange != "" ? " onchange=\"" + Encode(cOnChange) + "\"" : "")
                + (IsEditable(cVIEW_STATUS_CODE) ? "" : " readonly");
            return Input(InputType, _Attributes, "");
        }

        internal virtual string InputType
        {
            get { return "text"; }
        }

        internal virtual string Extra
        {
            get { return ""; }
        }

        /// <summary>
        /// A non-empty cValue replaces Text as the value. The checkbox relies on this so it always
        /// posts "Y", while its checked state comes from Text.
        /// </summary>
        protected string Input(string cType, string cAttributes, string cValue)
        {
            return "<input type=\"" + cType + "\" name=\"" + Encode(_Name) + "\" value=\"" + Encode(cValue != "" ? cValue : _Text) + "\"" + cAttributes + ">";
        }

        internal static string Hidden(string cName, string cValue)
        {
            return "<input type=\"hidden\" name=\"" + Encode(cName) + "\" value=\"" + Encode(cValue) + "\">";
        }

        internal static string Button(string cScript, string cCaption)
        {
            // The script goes into an attribute and so gets attribute encoding. The caption is
            // element content and gets HtmlEncode.
            return "<button type=\"button\" onclick=\"" + Encode(cScript) + "\">" + HttpUtility.HtmlEncode(cCaption) + "</button>";
        }

        internal static string Encode(string cText)
        {
            // Null becomes an empty attribute value instead of reaching the encoder.
            return HttpUtility.HtmlAttributeEncode(cText ?? "");
        }
    }

    public class WebBrowser
    {
        private string _UGET_CODE = "";
        private string _Data_Viewer = "";
        private string _ACTIVE_FIELD = "";

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }

        public string Data_Viewer
        {
            get { return _Data_Viewer; }
            set { _Data_Viewer = value; }
        }

        public string ACTIVE_FIELD
        {
            get { return _ACTIVE_FIELD; }
            set { _ACTIVE_FIELD = value; }
        }
    }

    /// <summary>
    /// Carries a browser reference and a code, but renders through the base text input unchanged.
    /// </summary>
    public class WebTextBox : AComponent
    {
        private WebBrowser _Browser;
        private string _UGET_CODE = "";

        public WebBrowser Browser
        {
            get { return _Browser; }
            set { _Browser = value; }
        }

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
    }

    public class WebDigitBox : AComponent
    {
    }

    public class WebFloatBox : AComponent
    {
    }

    public class WebDateBox : AComponent
    {
        private string _Title = "";

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// The date box keeps the base attributes and changes only the input type and an encoded
        /// title.
        /// </summary>
        internal override string InputType
        {
            get { return "date"; }
        }

        internal override string Extra
        {
            get { return " title=\"" + Encode(_Title) + "\""; }
        }
    }

    public class WebMemoBox : AComponent
    {
        /// <summary>
        /// Length, OnBlurEvents and cOnChange play no part here. The text goes inside the element
        /// with HtmlEncode.
        /// </summary>
        internal override string Html(string cVIEW_STATUS_CODE, string cOnChange)
        {
            return "<textarea name=\"" + Encode(Name) + "\"" + (IsEditable(cVIEW_STATUS_CODE) ? "" : " readonly") + ">" + HttpUtility.HtmlEncode(Text) + "</textarea>";
        }
    }

    public class WebCheckBox : AComponent
    {
        internal override string Html(string cVIEW_STATUS_CODE, string cOnChange)
        {
            // Text "Y" means checked. When the control is not editable, it gets onclick="return
            // false" instead of readonly, since readonly does not stop a checkbox from toggling.
            return Input("checkbox", (Text == "Y" ? " checked" : "") + (IsEditable(cVIEW_STATUS_CODE) ? "" : " onclick=\"return false\""), "Y");
        }
    }

    public class WebHideBox : AComponent
    {
        internal override bool IsHidden
        {
            get { return true; }
        }
    }

    public class WebCaption : AComponent
    {
        /// <summary>
        /// Shows Text as a span keyed by id. The view status code has no effect, and nothing is
        /// posted back.
        /// </summary>
        internal override string Html(string cVIEW_STATUS_CODE, string cOnChange)
        {
            return "<span id=\"" + Encode(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span>";
        }
    }
}
