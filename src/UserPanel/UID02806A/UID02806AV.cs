/*
 * Drives one data-entry screen for a single record: OnInit builds every part of the page, setValue
 * and getValue copy values between the entity and the controls, and Render sets up buttons,
 * applies the quick-lookup filter to the grid and writes the page. OnInit reads the request's
 * status data, finds the logon and language in the live-session store, then builds panels, a
 * lookup box, a form of header fields with browse pickers, user-defined fields from ZZCDF,
 * optional audit captions and a paged grid, and adds each part to one Window. The Trans context,
 * captions and panels created there are shared by all later steps, so OnInit must run before the
 * other methods. The entity supplies DATA_STATUS_CODE and PK_DATA to Render, so it has to be
 * loaded or filled first.
 */
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Screen controller for "UID02806A". It holds a long-lived set of control objects whose
    /// settings are fixed in OnInit and whose Text values move to and from the entity in setValue
    /// and getValue.
    /// </summary>
    public class UID02806AV
    {
        /// <summary>
        /// Tag passed to ZZTrace so that debug and error lines from this class can be told apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02806AV";

        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// The form holding the header fields. It stays null until OnInit creates it.
        /// </summary>
        private XForm oXForm;

        /// <summary>
        /// Context opened on DbName in OnInit. The same instance is handed to the converter,
        /// permissions, dbTab, settings, lookup, options, dependencies, user-defined fields,
        /// toolbar, button sets, grid and window, so they all work through one connection context.
        /// </summary>
        private StreamContext Trans;

        /// <summary>
        /// OnInit swaps this starting instance for the panels built by dbTab. Values written
        /// through ZZPanels before OnInit are therefore lost.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();

        /// <summary>
        /// Asked in OnInit whether the logged-on user holds the "SECURITY_CODE" right. The audit
        /// captions are placed on the form only if it answers yes.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Status values keyed by name and loaded from the HTTP context in OnInit. setValue reads
        /// "IsPostBack" from it, OnInit reads the event and view keys, and Render writes the view
        /// status and stage back before handing the whole object to the window.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Quick-lookup search box. Its Text is the search value, reached through ZZLookup and read
        /// in Render to filter the grid.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Quick-lookup column chooser. Its Text is the chosen column key, or a ';'-joined list of
        /// keys, and is reached through ZZWebOption.
        /// </summary>
        private WebOption _WebOption = new WebOption();
        /// <summary>
        /// Page container. The form, lookup, grid and toolbar are all added to it, and its Render
        /// writes the HTML.
        /// </summary>
        private Window oWindow = new Window();
        /// <summary>
        /// Render replaces this instance with the buttons produced by the toolbar.
        /// </summary>
        private WebBTNS objWebBTNS = new WebBTNS();

        /// <summary>
        /// Paged grid over query "QID02806A". Render gives it the view state and the filter, then
        /// processes it before the window renders.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();

        /// <summary>
        /// Six security-code captions plus rights, stage and add/change audit captions. getValue
        /// always fills their Text, but OnInit adds them to the form only when the user has the
        /// SECURITY_CODE right.
        /// </summary>
        private WebCaption objIVRHDTM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objIVRHDTM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objIVRHDTM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objIVRHDTM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objIVRHDTM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objIVRHDTM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objIVRHDTM_UZADD_DATE = new WebCaption();
        private WebCaption objIVRHDTM_UZADD_USER = new WebCaption();
        private WebCaption objIVRHDTM_UZCHG_DATE = new WebCaption();
        private WebCaption objIVRHDTM_UZCHG_USER = new WebCaption();
        private WebCaption objIVRHDTM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objIVRHDTM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden box that OnInit adds with STATUS_CODE "HIDDEN" and Index 102002.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Caption whose Text OnInit fixes to the screen code. It is added whether or not the
        /// permission check passes.
        /// </summary>
        private WebCaption objIVRHDTM_XUID_CODE = new WebCaption();

        /// <summary>
        /// The user-defined field controls built in OnInit, kept here as well as on the form. The
        /// list stays empty until OnInit runs.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();

        /// <summary>
        /// Passed to the window in Render. Because the same list instance is handed over, entries
        /// added by callers before Render are the ones the window receives.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _ATVT_CODE = "";

        /// <summary>
        /// Screen key used for captions, panels, permissions, toolbar, buttons and grid. OnInit
        /// sets it again to the same value.
        /// </summary>
        private string UID_CODE = "UID02806A";

        private string _DbName = "";

        /// <summary>
        /// Starts as "NONE" and is reached through DATA_STATUS_CODE. Render takes the status for
        /// its buttons from the entity, not from this field.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";

        /// <summary>
        /// Language taken from status data in OnInit, or from the live session when the status
        /// value is empty.
        /// </summary>
        private string _LOGON_LANG = "";

        /// <summary>
        /// Key of this user's entry in the live-session store. OnInit reads it from status data and
        /// uses it to fetch LOGON_ID and LOGON_LANG.
        /// </summary>
        private string _ZZLiveBlock = "";

        private string _ZZEventOpts = "";

        /// <summary>
        /// View status read from status data in OnInit and written back to status data, window and
        /// grid in Render.
        /// </summary>
        private string _ZZVIEW_STATUS_CODE = "";

        /// <summary>
        /// View stage handled like the view status. It is also shown in the USTAGE caption and
        /// passed to the print buttons.
        /// </summary>
        private string _ZZVIEW_STAGEU_CODE = "";

        private string _ZZEventStatus = "";

        private string _ZZEventStage = "";

        /// <summary>
        /// Event arguments read from status data in OnInit and passed to the grid in Render.
        /// </summary>
        private string _ZZEventArgs = "";

        private string _ZZLOGON_ID = "";

        /// <summary>
        /// Converts between control text and typed entity values. OnInit gives it the live block
        /// and Trans before setValue or getValue use it.
        /// </summary>
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// Caption source. OnInit replaces it, sets DbName and calls LoadCaption before any caption
        /// is asked for.
        /// </summary>
        private ZZCaptions _Captions = new ZZCaptions();

        /// <summary>
        /// The record being edited. setValue fills it from the controls, getValue shows it in them,
        /// and callers can swap it through Entity.
        /// </summary>
        private UID02806AE _UID02806AEntity = new UID02806AE();

        /// <summary>
        /// Key field. It is 12 characters long, not compulsory, has an empty STATUS_CODE, sits at
        /// Index 102000 and can be overridden from the request on first load.
        /// </summary>
        private WebTextBox objIVRHDTM_IV_NO = new WebTextBox();

        /// <summary>
        /// Digit box converted with ToInt in setValue.
        /// </summary>
        private WebDigitBox objIVRHDTM_ODTP_XREV = new WebDigitBox();

        private WebTextBox objIVRHDTM_ODTP_STATUS = new WebTextBox();

        private WebTextBox objIVRHDTM_ODTP_CODE = new WebTextBox();

        /// <summary>
        /// Each code text box with a Brw partner gets that browser attached in OnInit. The browser
        /// and the box share one UGET_CODE.
        /// </summary>
        private WebBrowser objIVRHDTM_ODTP_CODEBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_COMP_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_COMP_CODEBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_SVIA_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_SVIA_CODEBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_BPN_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_BPN_CODEBrw = new WebBrowser();

        /// <summary>
        /// Name box beside BPN_CODE. It spans 4 columns and has no browser.
        /// </summary>
        private WebTextBox objVARIABLE_BPN_NAME01 = new WebTextBox();

        private WebTextBox objIVRHDTM_BILL_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_BILL_CODEBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_CUS_TERM = new WebTextBox();

        private WebBrowser objIVRHDTM_CUS_TERMBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_PTERM_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_PTERM_CODEBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_CCY_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_CCY_CODEBrw = new WebBrowser();

        /// <summary>
        /// Float box of length 18 with 7 decimal places, converted with ToDecimal in setValue.
        /// </summary>
        private WebFloatBox objIVRHDTM_XCHG_RATE = new WebFloatBox();

        private WebTextBox objIVRHDTM_DELY_CODE = new WebTextBox();

        private WebBrowser objIVRHDTM_DELY_CODEBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_PORT_FM = new WebTextBox();

        private WebBrowser objIVRHDTM_PORT_FMBrw = new WebBrowser();

        private WebTextBox objIVRHDTM_PORT_TO = new WebTextBox();

        private WebBrowser objIVRHDTM_PORT_TOBrw = new WebBrowser();

        /// <summary>
        /// The five date boxes are converted with ToDateTime in setValue. Each one gets the shared
        /// "lbl_Date_Column_Title" caption as its Title.
        /// </summary>
        private WebDateBox objIVRHDTM_IV_REQ_DATE = new WebDateBox();

        private WebDateBox objIVRHDTM_IV_TRANS_DATE = new WebDateBox();

        private WebDateBox objIVRHDTM_IV_DUE_DATE = new WebDateBox();

        private WebDateBox objIVRHDTM_IV_ETA_DATE = new WebDateBox();

        private WebDateBox objIVRHDTM_IV_ETD_DATE = new WebDateBox();

        /// <summary>
        /// Memo box of length 80 spanning 4 columns.
        /// </summary>
        private WebMemoBox objIVRHDTM_IV_ODTP_RMKS = new WebMemoBox();

        /// <summary>
        /// Copies every header control's Text into the entity through _Convert, one field per line.
        /// The IV_NO field has an extra rule for the first request. Audit captions and user-defined
        /// field controls are not read here.
        /// </summary>
        public void setValue()
        {
            // The text box value comes first, so the request value below can replace it.
            _UID02806AEntity.IV_NO = _Convert.ToString(objIVRHDTM_IV_NO.Text);
	        // An empty "IsPostBack" status marks the first request. Only then may a key passed in
	        // the request replace the text box value.
	        if (_STATUS_DATA["IsPostBack"] == "")
	        {
                // A missing or empty "lnk_IVRHDTM_IV_NO" parameter leaves the text box value in
                // place. Any non-empty value replaces it.
                if (ZZGeneral.XRequest("lnk_IVRHDTM_IV_NO") != "")
	            {
                    _UID02806AEntity.IV_NO = ZZGeneral.XRequest("lnk_IVRHDTM_IV_NO");
	            }
	        }
            // Revision number as an integer. How blank text converts is left to XConvert.
            _UID02806AEntity.ODTP_XREV = _Convert.ToInt(objIVRHDTM_ODTP_XREV.Text);
            _UID02806AEntity.ODTP_STATUS = _Convert.ToString(objIVRHDTM_ODTP_STATUS.Text);
            _UID02806AEntity.ODTP_CODE = _Convert.ToString(objIVRHDTM_ODTP_CODE.Text);
            _UID02806AEntity.COMP_CODE = _Convert.ToString(objIVRHDTM_COMP_CODE.Text);
            _UID02806AEntity.SVIA_CODE = _Convert.ToString(objIVRHDTM_SVIA_CODE.Text);
            _UID02806AEntity.BPN_CODE = _Convert.ToString(objIVRHDTM_BPN_CODE.Text);
            _UID02806AEntity.BPN_NAME01 = _Convert.ToString(objVARIABLE_BPN_NAME01.Text);
            _UID02806AEntity.BILL_CODE = _Convert.ToString(objIVRHDTM_BILL_CODE.Text);
            _UID02806AEntity.CUS_TERM = _Convert.ToString(objIVRHDTM_CUS_TERM.Text);
            _UID02806AEntity.PTERM_CODE = _Convert.ToString(objIVRHDTM_PTERM_CODE.Text);
            _UID02806AEntity.CCY_CODE = _Convert.ToString(objIVRHDTM_CCY_CODE.Text);
            // Exchange rate as a decimal, matching the 7-decimal float box.
            _UID02806AEntity.XCHG_RATE = _Convert.ToDecimal(objIVRHDTM_XCHG_RATE.Text);
            _UID02806AEntity.DELY_CODE = _Convert.ToString(objIVRHDTM_DELY_CODE.Text);
            _UID02806AEntity.PORT_FM = _Convert.ToString(objIVRHDTM_PORT_FM.Text);
            _UID02806AEntity.PORT_TO = _Convert.ToString(objIVRHDTM_PORT_TO.Text);
            // Each date box is converted separately, so one blank date does not affect the others.
            _UID02806AEntity.IV_REQ_DATE = _Convert.ToDateTime(objIVRHDTM_IV_REQ_DATE.Text);
            _UID02806AEntity.IV_TRANS_DATE = _Convert.ToDateTime(objIVRHDTM_IV_TRANS_DATE.Text);
            _UID02806AEntity.IV_DUE_DATE = _Convert.ToDateTime(objIVRHDTM_IV_DUE_DATE.Text);
            _UID02806AEntity.IV_ETA_DATE = _Convert.ToDateTime(objIVRHDTM_IV_ETA_DATE.Text);
            _UID02806AEntity.IV_ETD_DATE = _Convert.ToDateTime(objIVRHDTM_IV_ETD_DATE.Text);
            _UID02806AEntity.IV_ODTP_RMKS = _Convert.ToString(objIVRHDTM_IV_ODTP_RMKS.Text);
        }

        /// <summary>
        /// Reverse of setValue. It writes each entity field back as text into its control,
        /// publishes the key to the panels, and fills the audit captions straight from the entity.
        /// </summary>
        public void getValue()
        {
            // Stores the key under panel "UID02806A", name "XIV_NO", so the panel set carries the
            // current record's key along with the form.
            objWebPanels["UID02806A", "XIV_NO"] = _Convert.ToString(_UID02806AEntity.IV_NO);
            objIVRHDTM_IV_NO.Text = _Convert.ToString(_UID02806AEntity.IV_NO);
            objIVRHDTM_ODTP_XREV.Text = _Convert.ToString(_UID02806AEntity.ODTP_XREV);
            objIVRHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02806AEntity.ODTP_STATUS);
            objIVRHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02806AEntity.ODTP_CODE);
            objIVRHDTM_COMP_CODE.Text = _Convert.ToString(_UID02806AEntity.COMP_CODE);
            objIVRHDTM_SVIA_CODE.Text = _Convert.ToString(_UID02806AEntity.SVIA_CODE);
            objIVRHDTM_BPN_CODE.Text = _Convert.ToString(_UID02806AEntity.BPN_CODE);
            objVARIABLE_BPN_NAME01.Text = _Convert.ToString(_UID02806AEntity.BPN_NAME01);
            objIVRHDTM_BILL_CODE.Text = _Convert.ToString(_UID02806AEntity.BILL_CODE);
            objIVRHDTM_CUS_TERM.Text = _Convert.ToString(_UID02806AEntity.CUS_TERM);
            objIVRHDTM_PTERM_CODE.Text = _Convert.ToString(_UID02806AEntity.PTERM_CODE);
            objIVRHDTM_CCY_CODE.Text = _Convert.ToString(_UID02806AEntity.CCY_CODE);
            objIVRHDTM_XCHG_RATE.Text = _Convert.ToString(_UID02806AEntity.XCHG_RATE);
            objIVRHDTM_DELY_CODE.Text = _Convert.ToString(_UID02806AEntity.DELY_CODE);
            objIVRHDTM_PORT_FM.Text = _Convert.ToString(_UID02806AEntity.PORT_FM);
            objIVRHDTM_PORT_TO.Text = _Convert.ToString(_UID02806AEntity.PORT_TO);
            objIVRHDTM_IV_REQ_DATE.Text = _Convert.ToString(_UID02806AEntity.IV_REQ_DATE);
            objIVRHDTM_IV_TRANS_DATE.Text = _Convert.ToString(_UID02806AEntity.IV_TRANS_DATE);
            objIVRHDTM_IV_DUE_DATE.Text = _Convert.ToString(_UID02806AEntity.IV_DUE_DATE);
            objIVRHDTM_IV_ETA_DATE.Text = _Convert.ToString(_UID02806AEntity.IV_ETA_DATE);
            objIVRHDTM_IV_ETD_DATE.Text = _Convert.ToString(_UID02806AEntity.IV_ETD_DATE);
            objIVRHDTM_IV_ODTP_RMKS.Text = _Convert.ToString(_UID02806AEntity.IV_ODTP_RMKS);

            // Audit values are assigned as they are, without _Convert. USECURITY_RIGHT is the one
            // field turned to text with ToString.
            objIVRHDTM_USECURITY_CODE1.Text = _UID02806AEntity.USECURITY_CODE1;
            objIVRHDTM_USECURITY_CODE2.Text = _UID02806AEntity.USECURITY_CODE2;
            objIVRHDTM_USECURITY_CODE3.Text = _UID02806AEntity.USECURITY_CODE3;
            objIVRHDTM_USECURITY_CODE4.Text = _UID02806AEntity.USECURITY_CODE4;
            objIVRHDTM_USECURITY_CODE5.Text = _UID02806AEntity.USECURITY_CODE5;
            objIVRHDTM_USECURITY_CODE6.Text = _UID02806AEntity.USECURITY_CODE6;
            objIVRHDTM_USECURITY_RIGHT.Text = _UID02806AEntity.USECURITY_RIGHT.ToString();
            objIVRHDTM_UZADD_DATE.Text = _UID02806AEntity.UZADD_DATE;
            objIVRHDTM_UZADD_USER.Text = _UID02806AEntity.UZADD_USER;
            objIVRHDTM_UZCHG_DATE.Text = _UID02806AEntity.UZCHG_DATE;
            objIVRHDTM_UZCHG_USER.Text = _UID02806AEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds the whole screen in a fixed order. It loads status and session data, opens Trans,
        /// loads captions, builds panels, lookup, form fields, user-defined fields, audit captions,
        /// dependencies and grid, and calls the window's OnInit last, after every part has been
        /// added.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            UID_CODE = "UID02806A";
            // DbName is set before Trans, the live manager, captions and the grid use it.
            DbName = ZZGeneral.DbName();
            // Loads status data from the request context. Every _STATUS_DATA read below depends on
            // this call.
            _STATUS_DATA.OnInit(objHttpContext);

            // Writes the screen and query codes into status data, so the window that later
            // receives this object sees them.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02806A";

            // Copies request-scoped status values into the properties. The view ones are written
            // back in Render.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // A fresh context per OnInit call, shared by all components created below.
            Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // Shared live-session store. Its DbName is set before ZZLiveBlock is looked up.
            XLiveManagement objLiveManagement = XLiveManagement.getInstance();
            objLiveManagement.DbName = DbName;
            // The logon id is taken from the session entry named by ZZLiveBlock, not from status
            // data. The permission check and nothing else below uses it.
            ZZLOGON_ID = objLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // Language from status data wins. The session value is used only when the status value
            // is empty.
            if (LOGON_LANG == "")
            {
                LOGON_LANG = objLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }
            // The converter needs the live block and Trans before setValue and getValue run.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;
            // dbTab builds the panel set for this screen code, and it replaces the field's
            // starting instance.
            dbTab objDbTab = new dbTab();
            objDbTab.UID_CODE = UID_CODE;
            objDbTab.Trans = Trans;
            objDbTab.Create();
            objWebPanels = objDbTab.Panels;
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            // Settings reader used once below, for the quick-lookup mode.
            ZZSetting objSetting = new ZZSetting();
            objSetting.Trans = Trans;

            // Captions must be loaded here, before the first Caption call below.
            _Captions.LoadCaption();
            // The column chooser starts in VIEW status. With any-column lookup on, its STATUS_CODE
            // and VIEW_STAGEU_CODE become "HIDDEN", and its first entry is "ZZLOOKUP_ANY_COLUMN".
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // Reads setting ZZLOOKUP_ANY_COLUMN with "YES" passed as the second argument. A true
            // result adds the all-columns entry ahead of the single columns.
            if (objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES"))
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
			
			            // Column keys for the chooser, each "table.column". This set of 14 keys
			            // matches the list Render builds for an all-columns search, so a column
			            // added here should be added there too.
			            _WebOption.Add("IVRHDTM.IV_NO", _Captions.Caption(UID_CODE, "lbl_IV_NO"));
            _WebOption.Add("IVRHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
            _WebOption.Add("IVRHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
            _WebOption.Add("IVRHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
            _WebOption.Add("IVRHDTM.SVIA_CODE", _Captions.Caption(UID_CODE, "lbl_SVIA_CODE"));
            _WebOption.Add("IVRHDTM.BPN_CODE", _Captions.Caption(UID_CODE, "lbl_BPN_CODE"));
            _WebOption.Add("IVRHDTM.BILL_CODE", _Captions.Caption(UID_CODE, "lbl_BILL_CODE"));
            _WebOption.Add("IVRHDTM.CUS_TERM", _Captions.Caption(UID_CODE, "lbl_CUS_TERM"));
            _WebOption.Add("IVRHDTM.PTERM_CODE", _Captions.Caption(UID_CODE, "lbl_PTERM_CODE"));
            _WebOption.Add("IVRHDTM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
            _WebOption.Add("IVRHDTM.DELY_CODE", _Captions.Caption(UID_CODE, "lbl_DELY_CODE"));
            _WebOption.Add("IVRHDTM.PORT_FM", _Captions.Caption(UID_CODE, "lbl_PORT_FM"));
            _WebOption.Add("IVRHDTM.PORT_TO", _Captions.Caption(UID_CODE, "lbl_PORT_TO"));
            _WebOption.Add("IVRHDTM.IV_ODTP_RMKS", _Captions.Caption(UID_CODE, "lbl_IV_ODTP_RMKS"));
            // Search box bound to query "QDD02806A", with the chooser above attached as its column
            // list.
            _WebLookup.UGET_CODE = "QDD02806A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            // Helper objects share the screen code and Trans. XDepend is processed once the form
            // is complete, and ZZCDF after the fixed fields.
            XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;
            XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;
            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;

            // The form gets the screen code and database. The controls below are added to it in
            // order.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            // Every field follows the same pattern: a "Txt_"-prefixed name, Length, Decimal_Point,
            // a STATUS_CODE that is empty, "ADDNEW" or "ADDNEW,UPDATE", a Compulsory flag, a
            // caption keyed "lbl_" plus the column, and an Index stepping by 1000 from 102000.
            objIVRHDTM_IV_NO.Name = "Txt_IVRHDTM_IV_NO";
            objIVRHDTM_IV_NO.OnBlurEvents = "";
            objIVRHDTM_IV_NO.Length = 12;
            objIVRHDTM_IV_NO.Height = 0;
            objIVRHDTM_IV_NO.Decimal_Point = 0;
            objIVRHDTM_IV_NO.STATUS_CODE = "";
            objIVRHDTM_IV_NO.Compulsory = false;
            objIVRHDTM_IV_NO.Caption = _Captions.Caption(UID_CODE, "lbl_IV_NO");
            objIVRHDTM_IV_NO.COLSPAN = 1;
            objIVRHDTM_IV_NO.ROWSPAN = 1;
            objIVRHDTM_IV_NO.Index = 102000;
            // NEW_LINE true starts a new line. By these flags the fields fall into lines: IV_NO,
            // XREV, STATUS / ODTP_CODE, COMP_CODE, SVIA_CODE / BPN_CODE, BPN_NAME01 / BILL,
            // CUS_TERM, PTERM / CCY, XCHG_RATE / DELY, PORT_FM, PORT_TO / REQ, TRANS, DUE / ETA,
            // ETD / RMKS.
            objIVRHDTM_IV_NO.NEW_LINE = true;
            objIVRHDTM_IV_NO.NEW_CELL = true;
            objIVRHDTM_IV_NO.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_IV_NO);
            objIVRHDTM_ODTP_XREV.Name = "Txt_IVRHDTM_ODTP_XREV";
            objIVRHDTM_ODTP_XREV.OnBlurEvents = "";
            objIVRHDTM_ODTP_XREV.Length = 10;
            objIVRHDTM_ODTP_XREV.Height = 0;
            objIVRHDTM_ODTP_XREV.Decimal_Point = 0;
            objIVRHDTM_ODTP_XREV.STATUS_CODE = "";
            objIVRHDTM_ODTP_XREV.Compulsory = false;
            objIVRHDTM_ODTP_XREV.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_XREV");
            objIVRHDTM_ODTP_XREV.COLSPAN = 1;
            objIVRHDTM_ODTP_XREV.ROWSPAN = 1;
            objIVRHDTM_ODTP_XREV.Index = 103000;
            objIVRHDTM_ODTP_XREV.NEW_LINE = false;
            objIVRHDTM_ODTP_XREV.NEW_CELL = true;
            objIVRHDTM_ODTP_XREV.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_ODTP_XREV);
            objIVRHDTM_ODTP_STATUS.Name = "Txt_IVRHDTM_ODTP_STATUS";
            objIVRHDTM_ODTP_STATUS.OnBlurEvents = "";
            objIVRHDTM_ODTP_STATUS.Length = 8;
            objIVRHDTM_ODTP_STATUS.Height = 0;
            objIVRHDTM_ODTP_STATUS.Decimal_Point = 0;
            objIVRHDTM_ODTP_STATUS.STATUS_CODE = "";
            objIVRHDTM_ODTP_STATUS.Compulsory = false;
            objIVRHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
            objIVRHDTM_ODTP_STATUS.COLSPAN = 1;
            objIVRHDTM_ODTP_STATUS.ROWSPAN = 1;
            objIVRHDTM_ODTP_STATUS.Index = 104000;
            objIVRHDTM_ODTP_STATUS.NEW_LINE = false;
            objIVRHDTM_ODTP_STATUS.NEW_CELL = true;
            objIVRHDTM_ODTP_STATUS.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_ODTP_STATUS);
            objIVRHDTM_ODTP_CODE.Name = "Txt_IVRHDTM_ODTP_CODE";
            objIVRHDTM_ODTP_CODE.OnBlurEvents = "";
            objIVRHDTM_ODTP_CODE.Length = 8;
            objIVRHDTM_ODTP_CODE.Height = 0;
            objIVRHDTM_ODTP_CODE.Decimal_Point = 0;
            // Unlike most code fields, ODTP_CODE and COMP_CODE list only "ADDNEW" in STATUS_CODE.
            // The others from SVIA_CODE on list "ADDNEW,UPDATE".
            objIVRHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
            objIVRHDTM_ODTP_CODE.Compulsory = true;
            objIVRHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
            objIVRHDTM_ODTP_CODE.COLSPAN = 1;
            objIVRHDTM_ODTP_CODE.ROWSPAN = 1;
            objIVRHDTM_ODTP_CODE.Index = 105000;
            objIVRHDTM_ODTP_CODE.NEW_LINE = true;
            objIVRHDTM_ODTP_CODE.NEW_CELL = true;
            objIVRHDTM_ODTP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_ODTP_CODE);
            // The browser is attached after AddObject. The form holds the object reference, so
            // settings made afterwards still reach it.
            objIVRHDTM_ODTP_CODE.Browser = objIVRHDTM_ODTP_CODEBrw;
            objIVRHDTM_ODTP_CODEBrw.UGET_CODE = "BXD20059A";
            objIVRHDTM_ODTP_CODEBrw.Data_Viewer = "";
            // ACTIVE_FIELD names the "table.column" the browser reads. On blur, RefreshData is
            // called with the browse code, a mode, and this box's control name.
            objIVRHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
            objIVRHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20059A','XREF','Txt_IVRHDTM_ODTP_CODE');";
            objIVRHDTM_ODTP_CODE.UGET_CODE = "BXD20059A";
            objIVRHDTM_COMP_CODE.Name = "Txt_IVRHDTM_COMP_CODE";
            objIVRHDTM_COMP_CODE.OnBlurEvents = "";
            objIVRHDTM_COMP_CODE.Length = 8;
            objIVRHDTM_COMP_CODE.Height = 0;
            objIVRHDTM_COMP_CODE.Decimal_Point = 0;
            objIVRHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
            objIVRHDTM_COMP_CODE.Compulsory = true;
            objIVRHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
            objIVRHDTM_COMP_CODE.COLSPAN = 1;
            objIVRHDTM_COMP_CODE.ROWSPAN = 1;
            objIVRHDTM_COMP_CODE.Index = 106000;
            objIVRHDTM_COMP_CODE.NEW_LINE = false;
            objIVRHDTM_COMP_CODE.NEW_CELL = true;
            objIVRHDTM_COMP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_COMP_CODE);
            objIVRHDTM_COMP_CODE.Browser = objIVRHDTM_COMP_CODEBrw;
            objIVRHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
            objIVRHDTM_COMP_CODEBrw.Data_Viewer = "";
            objIVRHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
            objIVRHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_IVRHDTM_COMP_CODE');";
            objIVRHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";
            objIVRHDTM_SVIA_CODE.Name = "Txt_IVRHDTM_SVIA_CODE";
            objIVRHDTM_SVIA_CODE.OnBlurEvents = "";
            objIVRHDTM_SVIA_CODE.Length = 8;
            objIVRHDTM_SVIA_CODE.Height = 0;
            objIVRHDTM_SVIA_CODE.Decimal_Point = 0;
            objIVRHDTM_SVIA_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_SVIA_CODE.Compulsory = true;
            objIVRHDTM_SVIA_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_SVIA_CODE");
            objIVRHDTM_SVIA_CODE.COLSPAN = 1;
            objIVRHDTM_SVIA_CODE.ROWSPAN = 1;
            objIVRHDTM_SVIA_CODE.Index = 107000;
            objIVRHDTM_SVIA_CODE.NEW_LINE = false;
            objIVRHDTM_SVIA_CODE.NEW_CELL = true;
            objIVRHDTM_SVIA_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_SVIA_CODE);
            objIVRHDTM_SVIA_CODE.Browser = objIVRHDTM_SVIA_CODEBrw;
            objIVRHDTM_SVIA_CODEBrw.UGET_CODE = "SVIA_CODE";
            objIVRHDTM_SVIA_CODEBrw.Data_Viewer = "";
            objIVRHDTM_SVIA_CODEBrw.ACTIVE_FIELD = "SVIATBM.SVIA_CODE";
            objIVRHDTM_SVIA_CODE.OnBlurEvents = "RefreshData('SVIA_CODE','XREF','Txt_IVRHDTM_SVIA_CODE');";
            objIVRHDTM_SVIA_CODE.UGET_CODE = "SVIA_CODE";
            objIVRHDTM_BPN_CODE.Name = "Txt_IVRHDTM_BPN_CODE";
            objIVRHDTM_BPN_CODE.OnBlurEvents = "";
            objIVRHDTM_BPN_CODE.Length = 8;
            objIVRHDTM_BPN_CODE.Height = 0;
            objIVRHDTM_BPN_CODE.Decimal_Point = 0;
            objIVRHDTM_BPN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_BPN_CODE.Compulsory = true;
            objIVRHDTM_BPN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_CODE");
            objIVRHDTM_BPN_CODE.COLSPAN = 1;
            objIVRHDTM_BPN_CODE.ROWSPAN = 1;
            objIVRHDTM_BPN_CODE.Index = 108000;
            objIVRHDTM_BPN_CODE.NEW_LINE = true;
            objIVRHDTM_BPN_CODE.NEW_CELL = true;
            objIVRHDTM_BPN_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_BPN_CODE);
            objIVRHDTM_BPN_CODE.Browser = objIVRHDTM_BPN_CODEBrw;
            // BPN_CODE and BILL_CODE use the same browse code and active field, so both pick from
            // the same list.
            objIVRHDTM_BPN_CODEBrw.UGET_CODE = "CUS_CODE";
            objIVRHDTM_BPN_CODEBrw.Data_Viewer = "";
            objIVRHDTM_BPN_CODEBrw.ACTIVE_FIELD = "BPNRTBM.BPN_CODE";
            objIVRHDTM_BPN_CODE.OnBlurEvents = "RefreshData('CUS_CODE','XREF','Txt_IVRHDTM_BPN_CODE');";
            objIVRHDTM_BPN_CODE.OnBlurEvents = "RefreshData('BXD20137A','VIEW','Txt_IVRHDTM_BPN_CODE');";
            objIVRHDTM_BPN_CODE.UGET_CODE = "CUS_CODE";
            objVARIABLE_BPN_NAME01.Name = "Txt_VARIABLE_BPN_NAME01";
            objVARIABLE_BPN_NAME01.OnBlurEvents = "";
            objVARIABLE_BPN_NAME01.Length = 40;
            objVARIABLE_BPN_NAME01.Height = 0;
            objVARIABLE_BPN_NAME01.Decimal_Point = 0;
            objVARIABLE_BPN_NAME01.STATUS_CODE = "";
            objVARIABLE_BPN_NAME01.Compulsory = false;
            objVARIABLE_BPN_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_NAME01");
            // Spans 4 columns to fill the rest of the BPN_CODE line.
            objVARIABLE_BPN_NAME01.COLSPAN = 4;
            objVARIABLE_BPN_NAME01.ROWSPAN = 1;
            objVARIABLE_BPN_NAME01.Index = 109000;
            objVARIABLE_BPN_NAME01.NEW_LINE = false;
            objVARIABLE_BPN_NAME01.NEW_CELL = true;
            objVARIABLE_BPN_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_BPN_NAME01);
            objIVRHDTM_BILL_CODE.Name = "Txt_IVRHDTM_BILL_CODE";
            objIVRHDTM_BILL_CODE.OnBlurEvents = "";
            objIVRHDTM_BILL_CODE.Length = 8;
            objIVRHDTM_BILL_CODE.Height = 0;
            objIVRHDTM_BILL_CODE.Decimal_Point = 0;
            objIVRHDTM_BILL_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_BILL_CODE.Compulsory = false;
            objIVRHDTM_BILL_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_BILL_CODE");
            objIVRHDTM_BILL_CODE.COLSPAN = 1;
            objIVRHDTM_BILL_CODE.ROWSPAN = 1;
            objIVRHDTM_BILL_CODE.Index = 110000;
            objIVRHDTM_BILL_CODE.NEW_LINE = true;
            objIVRHDTM_BILL_CODE.NEW_CELL = true;
            objIVRHDTM_BILL_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_BILL_CODE);
            objIVRHDTM_BILL_CODE.Browser = objIVRHDTM_BILL_CODEBrw;
            objIVRHDTM_BILL_CODEBrw.UGET_CODE = "CUS_CODE";
            objIVRHDTM_BILL_CODEBrw.Data_Viewer = "";
            objIVRHDTM_BILL_CODEBrw.ACTIVE_FIELD = "BPNRTBM.BPN_CODE";
            objIVRHDTM_BILL_CODE.OnBlurEvents = "RefreshData('CUS_CODE','XREF','Txt_IVRHDTM_BILL_CODE');";
            objIVRHDTM_BILL_CODE.UGET_CODE = "CUS_CODE";
            objIVRHDTM_CUS_TERM.Name = "Txt_IVRHDTM_CUS_TERM";
            objIVRHDTM_CUS_TERM.OnBlurEvents = "";
            objIVRHDTM_CUS_TERM.Length = 8;
            objIVRHDTM_CUS_TERM.Height = 0;
            objIVRHDTM_CUS_TERM.Decimal_Point = 0;
            objIVRHDTM_CUS_TERM.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_CUS_TERM.Compulsory = true;
            objIVRHDTM_CUS_TERM.Caption = _Captions.Caption(UID_CODE, "lbl_CUS_TERM");
            objIVRHDTM_CUS_TERM.COLSPAN = 1;
            objIVRHDTM_CUS_TERM.ROWSPAN = 1;
            objIVRHDTM_CUS_TERM.Index = 111000;
            objIVRHDTM_CUS_TERM.NEW_LINE = false;
            objIVRHDTM_CUS_TERM.NEW_CELL = true;
            objIVRHDTM_CUS_TERM.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_CUS_TERM);
            objIVRHDTM_CUS_TERM.Browser = objIVRHDTM_CUS_TERMBrw;
            objIVRHDTM_CUS_TERMBrw.UGET_CODE = "PAY_CODE";
            objIVRHDTM_CUS_TERMBrw.Data_Viewer = "";
            objIVRHDTM_CUS_TERMBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";
            objIVRHDTM_CUS_TERM.OnBlurEvents = "RefreshData('PAY_CODE','XREF','Txt_IVRHDTM_CUS_TERM');";
            objIVRHDTM_CUS_TERM.UGET_CODE = "PAY_CODE";
            objIVRHDTM_PTERM_CODE.Name = "Txt_IVRHDTM_PTERM_CODE";
            objIVRHDTM_PTERM_CODE.OnBlurEvents = "";
            objIVRHDTM_PTERM_CODE.Length = 8;
            objIVRHDTM_PTERM_CODE.Height = 0;
            objIVRHDTM_PTERM_CODE.Decimal_Point = 0;
            objIVRHDTM_PTERM_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_PTERM_CODE.Compulsory = true;
            objIVRHDTM_PTERM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PTERM_CODE");
            objIVRHDTM_PTERM_CODE.COLSPAN = 1;
            objIVRHDTM_PTERM_CODE.ROWSPAN = 1;
            objIVRHDTM_PTERM_CODE.Index = 112000;
            objIVRHDTM_PTERM_CODE.NEW_LINE = false;
            objIVRHDTM_PTERM_CODE.NEW_CELL = true;
            objIVRHDTM_PTERM_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_PTERM_CODE);
            objIVRHDTM_PTERM_CODE.Browser = objIVRHDTM_PTERM_CODEBrw;
            objIVRHDTM_PTERM_CODEBrw.UGET_CODE = "PTERM_CODE";
            objIVRHDTM_PTERM_CODEBrw.Data_Viewer = "";
            objIVRHDTM_PTERM_CODEBrw.ACTIVE_FIELD = "PTERMTM.PTERM_CODE";
            objIVRHDTM_PTERM_CODE.OnBlurEvents = "RefreshData('PTERM_CODE','XREF','Txt_IVRHDTM_PTERM_CODE');";
            objIVRHDTM_PTERM_CODE.UGET_CODE = "PTERM_CODE";
            objIVRHDTM_CCY_CODE.Name = "Txt_IVRHDTM_CCY_CODE";
            objIVRHDTM_CCY_CODE.OnBlurEvents = "";
            // Length 3, shorter than the 8 used by the other code fields.
            objIVRHDTM_CCY_CODE.Length = 3;
            objIVRHDTM_CCY_CODE.Height = 0;
            objIVRHDTM_CCY_CODE.Decimal_Point = 0;
            objIVRHDTM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_CCY_CODE.Compulsory = true;
            objIVRHDTM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
            objIVRHDTM_CCY_CODE.COLSPAN = 1;
            objIVRHDTM_CCY_CODE.ROWSPAN = 1;
            objIVRHDTM_CCY_CODE.Index = 113000;
            objIVRHDTM_CCY_CODE.NEW_LINE = true;
            objIVRHDTM_CCY_CODE.NEW_CELL = true;
            objIVRHDTM_CCY_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_CCY_CODE);
            objIVRHDTM_CCY_CODE.Browser = objIVRHDTM_CCY_CODEBrw;
            objIVRHDTM_CCY_CODEBrw.UGET_CODE = "UGET0099A";
            objIVRHDTM_CCY_CODEBrw.Data_Viewer = "";
            objIVRHDTM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
            objIVRHDTM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0099A','XREF','Txt_IVRHDTM_CCY_CODE');";
            objIVRHDTM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0099A','VIEW','Txt_IVRHDTM_CCY_CODE');";
            objIVRHDTM_CCY_CODE.UGET_CODE = "UGET0099A";
            objIVRHDTM_XCHG_RATE.Name = "Txt_IVRHDTM_XCHG_RATE";
            objIVRHDTM_XCHG_RATE.OnBlurEvents = "";
            objIVRHDTM_XCHG_RATE.Length = 18;
            objIVRHDTM_XCHG_RATE.Height = 0;
            // 7 decimal places on a length of 18.
            objIVRHDTM_XCHG_RATE.Decimal_Point = 7;
            objIVRHDTM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_XCHG_RATE.Compulsory = true;
            objIVRHDTM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
            objIVRHDTM_XCHG_RATE.COLSPAN = 1;
            objIVRHDTM_XCHG_RATE.ROWSPAN = 1;
            objIVRHDTM_XCHG_RATE.Index = 114000;
            objIVRHDTM_XCHG_RATE.NEW_LINE = false;
            objIVRHDTM_XCHG_RATE.NEW_CELL = true;
            objIVRHDTM_XCHG_RATE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_XCHG_RATE);
            objIVRHDTM_DELY_CODE.Name = "Txt_IVRHDTM_DELY_CODE";
            objIVRHDTM_DELY_CODE.OnBlurEvents = "";
            objIVRHDTM_DELY_CODE.Length = 8;
            objIVRHDTM_DELY_CODE.Height = 0;
            objIVRHDTM_DELY_CODE.Decimal_Point = 0;
            objIVRHDTM_DELY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_DELY_CODE.Compulsory = false;
            objIVRHDTM_DELY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_DELY_CODE");
            objIVRHDTM_DELY_CODE.COLSPAN = 1;
            objIVRHDTM_DELY_CODE.ROWSPAN = 1;
            objIVRHDTM_DELY_CODE.Index = 115000;
            objIVRHDTM_DELY_CODE.NEW_LINE = true;
            objIVRHDTM_DELY_CODE.NEW_CELL = true;
            objIVRHDTM_DELY_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_DELY_CODE);
            objIVRHDTM_DELY_CODE.Browser = objIVRHDTM_DELY_CODEBrw;
            objIVRHDTM_DELY_CODEBrw.UGET_CODE = "DELY_CODE";
            objIVRHDTM_DELY_CODEBrw.Data_Viewer = "";
            objIVRHDTM_DELY_CODEBrw.ACTIVE_FIELD = "DELYTBM.DELY_CODE";
            objIVRHDTM_DELY_CODE.OnBlurEvents = "RefreshData('DELY_CODE','XREF','Txt_IVRHDTM_DELY_CODE');";
            objIVRHDTM_DELY_CODE.UGET_CODE = "DELY_CODE";
            objIVRHDTM_PORT_FM.Name = "Txt_IVRHDTM_PORT_FM";
            objIVRHDTM_PORT_FM.OnBlurEvents = "";
            objIVRHDTM_PORT_FM.Length = 8;
            objIVRHDTM_PORT_FM.Height = 0;
            objIVRHDTM_PORT_FM.Decimal_Point = 0;
            objIVRHDTM_PORT_FM.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_PORT_FM.Compulsory = false;
            objIVRHDTM_PORT_FM.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_FM");
            objIVRHDTM_PORT_FM.COLSPAN = 1;
            objIVRHDTM_PORT_FM.ROWSPAN = 1;
            objIVRHDTM_PORT_FM.Index = 116000;
            objIVRHDTM_PORT_FM.NEW_LINE = false;
            objIVRHDTM_PORT_FM.NEW_CELL = true;
            objIVRHDTM_PORT_FM.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_PORT_FM);
            objIVRHDTM_PORT_FM.Browser = objIVRHDTM_PORT_FMBrw;
            objIVRHDTM_PORT_FMBrw.UGET_CODE = "PORT_CODE";
            objIVRHDTM_PORT_FMBrw.Data_Viewer = "";
            objIVRHDTM_PORT_FMBrw.ACTIVE_FIELD = "PORTBLM.PORT_CODE";
            objIVRHDTM_PORT_FM.OnBlurEvents = "RefreshData('PORT_CODE','XREF','Txt_IVRHDTM_PORT_FM');";
            objIVRHDTM_PORT_FM.UGET_CODE = "PORT_CODE";
            objIVRHDTM_PORT_TO.Name = "Txt_IVRHDTM_PORT_TO";
            objIVRHDTM_PORT_TO.OnBlurEvents = "";
            objIVRHDTM_PORT_TO.Length = 8;
            objIVRHDTM_PORT_TO.Height = 0;
            objIVRHDTM_PORT_TO.Decimal_Point = 0;
            objIVRHDTM_PORT_TO.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_PORT_TO.Compulsory = false;
            objIVRHDTM_PORT_TO.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_TO");
            objIVRHDTM_PORT_TO.COLSPAN = 1;
            objIVRHDTM_PORT_TO.ROWSPAN = 1;
            objIVRHDTM_PORT_TO.Index = 117000;
            objIVRHDTM_PORT_TO.NEW_LINE = false;
            objIVRHDTM_PORT_TO.NEW_CELL = true;
            objIVRHDTM_PORT_TO.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_PORT_TO);
            objIVRHDTM_PORT_TO.Browser = objIVRHDTM_PORT_TOBrw;
            objIVRHDTM_PORT_TOBrw.UGET_CODE = "PORT_CODE";
            objIVRHDTM_PORT_TOBrw.Data_Viewer = "";
            objIVRHDTM_PORT_TOBrw.ACTIVE_FIELD = "PORTBLM.PORT_CODE";
            objIVRHDTM_PORT_TO.OnBlurEvents = "RefreshData('PORT_CODE','XREF','Txt_IVRHDTM_PORT_TO');";
            objIVRHDTM_PORT_TO.UGET_CODE = "PORT_CODE";
            objIVRHDTM_IV_REQ_DATE.Name = "Txt_IVRHDTM_IV_REQ_DATE";
            objIVRHDTM_IV_REQ_DATE.OnBlurEvents = "";
            // Date boxes use Length 0, and each gets a Title caption looked up without the screen
            // code.
            objIVRHDTM_IV_REQ_DATE.Length = 0;
            objIVRHDTM_IV_REQ_DATE.Height = 0;
            objIVRHDTM_IV_REQ_DATE.Decimal_Point = 0;
            objIVRHDTM_IV_REQ_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_IV_REQ_DATE.Compulsory = false;
            objIVRHDTM_IV_REQ_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_IV_REQ_DATE");
            objIVRHDTM_IV_REQ_DATE.COLSPAN = 1;
            objIVRHDTM_IV_REQ_DATE.ROWSPAN = 1;
            objIVRHDTM_IV_REQ_DATE.Index = 118000;
            objIVRHDTM_IV_REQ_DATE.NEW_LINE = true;
            objIVRHDTM_IV_REQ_DATE.NEW_CELL = true;
            objIVRHDTM_IV_REQ_DATE.LINE_REVEAL = false;
            objIVRHDTM_IV_REQ_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objIVRHDTM_IV_REQ_DATE);
            objIVRHDTM_IV_TRANS_DATE.Name = "Txt_IVRHDTM_IV_TRANS_DATE";
            objIVRHDTM_IV_TRANS_DATE.OnBlurEvents = "";
            objIVRHDTM_IV_TRANS_DATE.Length = 0;
            objIVRHDTM_IV_TRANS_DATE.Height = 0;
            objIVRHDTM_IV_TRANS_DATE.Decimal_Point = 0;
            objIVRHDTM_IV_TRANS_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_IV_TRANS_DATE.Compulsory = false;
            objIVRHDTM_IV_TRANS_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_IV_TRANS_DATE");
            objIVRHDTM_IV_TRANS_DATE.COLSPAN = 1;
            objIVRHDTM_IV_TRANS_DATE.ROWSPAN = 1;
            objIVRHDTM_IV_TRANS_DATE.Index = 119000;
            objIVRHDTM_IV_TRANS_DATE.NEW_LINE = false;
            objIVRHDTM_IV_TRANS_DATE.NEW_CELL = true;
            objIVRHDTM_IV_TRANS_DATE.LINE_REVEAL = false;
            objIVRHDTM_IV_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objIVRHDTM_IV_TRANS_DATE);
            objIVRHDTM_IV_DUE_DATE.Name = "Txt_IVRHDTM_IV_DUE_DATE";
            objIVRHDTM_IV_DUE_DATE.OnBlurEvents = "";
            objIVRHDTM_IV_DUE_DATE.Length = 0;
            objIVRHDTM_IV_DUE_DATE.Height = 0;
            objIVRHDTM_IV_DUE_DATE.Decimal_Point = 0;
            objIVRHDTM_IV_DUE_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_IV_DUE_DATE.Compulsory = false;
            objIVRHDTM_IV_DUE_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_IV_DUE_DATE");
            objIVRHDTM_IV_DUE_DATE.COLSPAN = 1;
            objIVRHDTM_IV_DUE_DATE.ROWSPAN = 1;
            objIVRHDTM_IV_DUE_DATE.Index = 120000;
            objIVRHDTM_IV_DUE_DATE.NEW_LINE = false;
            objIVRHDTM_IV_DUE_DATE.NEW_CELL = true;
            objIVRHDTM_IV_DUE_DATE.LINE_REVEAL = false;
            objIVRHDTM_IV_DUE_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objIVRHDTM_IV_DUE_DATE);
            objIVRHDTM_IV_ETA_DATE.Name = "Txt_IVRHDTM_IV_ETA_DATE";
            objIVRHDTM_IV_ETA_DATE.OnBlurEvents = "";
            objIVRHDTM_IV_ETA_DATE.Length = 0;
            objIVRHDTM_IV_ETA_DATE.Height = 0;
            objIVRHDTM_IV_ETA_DATE.Decimal_Point = 0;
            objIVRHDTM_IV_ETA_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_IV_ETA_DATE.Compulsory = false;
            objIVRHDTM_IV_ETA_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_IV_ETA_DATE");
            objIVRHDTM_IV_ETA_DATE.COLSPAN = 1;
            objIVRHDTM_IV_ETA_DATE.ROWSPAN = 1;
            objIVRHDTM_IV_ETA_DATE.Index = 121000;
            objIVRHDTM_IV_ETA_DATE.NEW_LINE = true;
            objIVRHDTM_IV_ETA_DATE.NEW_CELL = true;
            objIVRHDTM_IV_ETA_DATE.LINE_REVEAL = false;
            objIVRHDTM_IV_ETA_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objIVRHDTM_IV_ETA_DATE);
            objIVRHDTM_IV_ETD_DATE.Name = "Txt_IVRHDTM_IV_ETD_DATE";
            objIVRHDTM_IV_ETD_DATE.OnBlurEvents = "";
            objIVRHDTM_IV_ETD_DATE.Length = 0;
            objIVRHDTM_IV_ETD_DATE.Height = 0;
            objIVRHDTM_IV_ETD_DATE.Decimal_Point = 0;
            objIVRHDTM_IV_ETD_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_IV_ETD_DATE.Compulsory = false;
            objIVRHDTM_IV_ETD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_IV_ETD_DATE");
            objIVRHDTM_IV_ETD_DATE.COLSPAN = 1;
            objIVRHDTM_IV_ETD_DATE.ROWSPAN = 1;
            objIVRHDTM_IV_ETD_DATE.Index = 122000;
            objIVRHDTM_IV_ETD_DATE.NEW_LINE = false;
            objIVRHDTM_IV_ETD_DATE.NEW_CELL = true;
            objIVRHDTM_IV_ETD_DATE.LINE_REVEAL = false;
            objIVRHDTM_IV_ETD_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objIVRHDTM_IV_ETD_DATE);
            objIVRHDTM_IV_ODTP_RMKS.Name = "Txt_IVRHDTM_IV_ODTP_RMKS";
            objIVRHDTM_IV_ODTP_RMKS.OnBlurEvents = "";
            objIVRHDTM_IV_ODTP_RMKS.Length = 80;
            objIVRHDTM_IV_ODTP_RMKS.Height = 0;
            objIVRHDTM_IV_ODTP_RMKS.Decimal_Point = 0;
            objIVRHDTM_IV_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            objIVRHDTM_IV_ODTP_RMKS.Compulsory = false;
            objIVRHDTM_IV_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_IV_ODTP_RMKS");
            // Remarks span 4 columns on their own line, with Index 123000, last of the fixed
            // fields.
            objIVRHDTM_IV_ODTP_RMKS.COLSPAN = 4;
            objIVRHDTM_IV_ODTP_RMKS.ROWSPAN = 1;
            objIVRHDTM_IV_ODTP_RMKS.Index = 123000;
            objIVRHDTM_IV_ODTP_RMKS.NEW_LINE = true;
            objIVRHDTM_IV_ODTP_RMKS.NEW_CELL = true;
            objIVRHDTM_IV_ODTP_RMKS.LINE_REVEAL = false;
            oXForm.AddObject(objIVRHDTM_IV_ODTP_RMKS);
            // Loads the user-defined field definitions. Each row becomes one control whose type,
            // size, rule and caption come from the row.
            objZZCDF.Process();
            foreach (VContexts objCDF in objZZCDF.ZZCDFS)
            {
                AComponent aComponent = null;

                // The type code picks the control: "D" gives a date box, "L" a check box, "N" a
                // float box, and any other value, empty included, a text box.
                if (objCDF.getValue("CDF_TP_CODE") == "D")
                {
                    aComponent = new WebDateBox();
                }
                else if (objCDF.getValue("CDF_TP_CODE") == "L")
                {
                    aComponent = new WebCheckBox();
                }
                else if (objCDF.getValue("CDF_TP_CODE") == "N")
                {
                    aComponent = new WebFloatBox();
                }
                else
                {
                    aComponent = new WebTextBox();
                }
                // For example a row with CDF_CODE "X1" gives control "Txt_CDF_X1".
                aComponent.Name = "Txt_CDF_" + objCDF.getValue("CDF_CODE");
                aComponent.Length = objCDF.getInteger("CDF_LENGTH");
                aComponent.Height = 1;
                aComponent.Decimal_Point = objCDF.getInteger("DECIMAL_POINT");

                aComponent.STATUS_CODE = objCDF.getValue("STATUS_CODE");
                // A nullable column gives a non-compulsory control, and a non-nullable one a
                // compulsory control.
                aComponent.Compulsory = !objCDF.getBoolean("COLUMN_NULLABLE");

                // A non-empty LABEL_ID is looked up as a screen caption. Otherwise the row's
                // CDF_NAME01 text is used as it stands.
                if (objCDF.getValue("LABEL_ID") != "")
                {
                    aComponent.Caption = _Captions.Caption(UID_CODE, objCDF.getValue("LABEL_ID"));
                }
                else
                {
                    aComponent.Caption = objCDF.getValue("CDF_NAME01");
                }

                aComponent.COLSPAN = 1;
                aComponent.ROWSPAN = 1;
                // Position comes from ORDINAL, so where a user-defined field lands among the fixed
                // fields (102000 to 123000) depends on that number.
                aComponent.Index = objCDF.getInteger("ORDINAL");
                aComponent.NEW_LINE = true;
                aComponent.NEW_CELL = true;
                aComponent.LINE_REVEAL = false;
                // Each control goes both into _ZZCDFElect and onto the form.
                _ZZCDFElect.Add(aComponent);
                oXForm.AddObject(aComponent);
            }

            // Audit captions are placed with AuthObject and only when the user holds the
            // SECURITY_CODE right. Without it, getValue still sets their Text, but they are not on
            // the form.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                // NEW_LINE on every other caption pairs them: codes 1-2, 3-4, 5-6, rights with
                // stage, add date with add user, change date with change user.
                objIVRHDTM_USECURITY_CODE1.NEW_LINE = true;
                objIVRHDTM_USECURITY_CODE1.Name = "Txt_IVRHDTM_USECURITY_CODE1";
                objIVRHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objIVRHDTM_USECURITY_CODE1);
                objIVRHDTM_USECURITY_CODE2.Name = "Txt_IVRHDTM_USECURITY_CODE2";
                objIVRHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objIVRHDTM_USECURITY_CODE2);
                objIVRHDTM_USECURITY_CODE3.NEW_LINE = true;
                objIVRHDTM_USECURITY_CODE3.Name = "Txt_IVRHDTM_USECURITY_CODE3";
                objIVRHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objIVRHDTM_USECURITY_CODE3);
                objIVRHDTM_USECURITY_CODE4.Name = "Txt_IVRHDTM_USECURITY_CODE4";
                objIVRHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objIVRHDTM_USECURITY_CODE4);
                objIVRHDTM_USECURITY_CODE5.NEW_LINE = true;
                objIVRHDTM_USECURITY_CODE5.Name = "Txt_IVRHDTM_USECURITY_CODE5";
                objIVRHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objIVRHDTM_USECURITY_CODE5);
                objIVRHDTM_USECURITY_CODE6.Name = "Txt_IVRHDTM_USECURITY_CODE6";
                objIVRHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objIVRHDTM_USECURITY_CODE6);
                objIVRHDTM_USECURITY_RIGHT.NEW_LINE = true;
                objIVRHDTM_USECURITY_RIGHT.Name = "Txt_IVRHDTM_USECURITY_RIGHT";
                objIVRHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objIVRHDTM_USECURITY_RIGHT);
                objIVRHDTM_USTAGE_CODE.NEW_LINE = false;
                objIVRHDTM_USTAGE_CODE.Name = "Txt_IVRHDTM_USTAGE_CODE";
                objIVRHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objIVRHDTM_USTAGE_CODE);
                objIVRHDTM_UZADD_DATE.NEW_LINE = true;
                objIVRHDTM_UZADD_DATE.Name = "Txt_IVRHDTM_UZADD_DATE";
                objIVRHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objIVRHDTM_UZADD_DATE);
                objIVRHDTM_UZADD_USER.Name = "Txt_IVRHDTM_UZADD_USER";
                objIVRHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objIVRHDTM_UZADD_USER);
                objIVRHDTM_UZCHG_DATE.NEW_LINE = true;
                objIVRHDTM_UZCHG_DATE.Name = "Txt_IVRHDTM_UZCHG_DATE";
                objIVRHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objIVRHDTM_UZCHG_DATE);
                objIVRHDTM_UZCHG_USER.Name = "Txt_IVRHDTM_UZCHG_USER";
                objIVRHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objIVRHDTM_UZCHG_USER);
            }

            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            // Index 102002 places the hidden box after IV_NO (102000) and before XREV (103000).
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
            // The screen code caption is added with AuthObject outside the permission check, so it
            // is added in every case.
            objIVRHDTM_XUID_CODE.NEW_LINE = true;
            objIVRHDTM_XUID_CODE.Name = "Txt_IVRHDTM_XUID_CODE";
            objIVRHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objIVRHDTM_XUID_CODE.Text = "UID02806A";
            oXForm.AuthObject(objIVRHDTM_XUID_CODE);
            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            // Dependencies are processed and attached only after every field, user-defined ones
            // included, is on the form.
            objXDepend.Process();
            oXForm.AddXDepend(objXDepend.Depends);

            // The form is added to the window before the grid.
            oWindow.AddWebForm(oXForm);

            // Grid setup: view status, query "QID02806A" and 15 rows per page, then its own OnInit
            // with the request. WxfLook_Up is set after that call.
            _WebCellsPanel.ZZMUKI_EDITION = "MIN";
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02806A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;

            // The grid is added to the window only when it has a query code.
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            // The window gets its DbName and runs OnInit last, once the form, lookup and grid are
            // all in it.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Writes the page. It builds the buttons from the entity's status, pushes the view state
        /// into status data, window and grid, filters the grid by the quick lookup, processes the
        /// grid and renders the window.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // Publishes the grid's view status and the current stage to panel "UID02806A".
            objWebPanels.setValue("UID02806A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02806A", "stage"] = ZZVIEW_STAGEU_CODE;

            // Basic toolbar for this screen. Its buttons depend on the entity's DATA_STATUS_CODE,
            // so the entity must be loaded first.
            dbToolbar objToolbar = new dbToolbar();
            objToolbar.BTNS_CODE = "BASIC;";
            objToolbar.UID_CODE = UID_CODE;
            objToolbar.Trans = Trans;
            objToolbar.DATA_STATUS_CODE = _UID02806AEntity.DATA_STATUS_CODE;
            objToolbar.Process();
            objWebBTNS = objToolbar.XWebBTNS;

            // Function and print button sets are processed with the same entity status. The print
            // set also gets the view stage.
            ZZBTNS objFunsBTNS = new ZZBTNS();
            objFunsBTNS.BTNS_CODE = "UID02806A_FUNS;Basic_VFS";
            objFunsBTNS.UID_CODE = UID_CODE;
            objFunsBTNS.BTN_CLASS_CODE = "FUNS";
            objFunsBTNS.Trans = Trans;
            objFunsBTNS.DATA_STATUS_CODE = _UID02806AEntity.DATA_STATUS_CODE;
            objFunsBTNS.Process();
            if (objFunsBTNS.BTNS != null)
            {
            }
            ZZBTNS objPrintBTNS = new ZZBTNS();
            objPrintBTNS.BTNS_CODE = "ADVANCE;UID02806A";
            objPrintBTNS.UID_CODE = UID_CODE;
            objPrintBTNS.BTN_CLASS_CODE = "PRINT";
            objPrintBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objPrintBTNS.Trans = Trans;
            objPrintBTNS.DATA_STATUS_CODE = _UID02806AEntity.DATA_STATUS_CODE;
            objPrintBTNS.Process();
            if (objPrintBTNS.BTNS != null)
            {
            }
            // The window gets the button set produced by the toolbar above.
            oWindow.AddToolBar(objWebBTNS);
            // Shows the current view stage in the stage caption.
            objIVRHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            // Writes the view status and stage back to status data so the window receives them,
            // and sets them on the window.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // PK_DATA from the entity tells the grid which record is current.
            _WebCellsPanel.Pointer_Value = _UID02806AEntity.PK_DATA;

            // A filter is added only when the grid has a query and both the column choice and the
            // search text are non-empty. With either one empty the grid is processed unfiltered.
            if (_WebCellsPanel.USQL_CODE != "" && _WebOption.Text != "" && _WebLookup.Text != "")
            {
                // Builds the all-columns list with a leading ';':
                // ";IVRHDTM.IV_NO;IVRHDTM.ODTP_STATUS;..." over the same 14 columns offered in the
                // chooser.
                string zlookup_column_names = "";
                zlookup_column_names += ";IVRHDTM.IV_NO";
                zlookup_column_names += ";IVRHDTM.ODTP_STATUS";
                zlookup_column_names += ";IVRHDTM.ODTP_CODE";
                zlookup_column_names += ";IVRHDTM.COMP_CODE";
                zlookup_column_names += ";IVRHDTM.SVIA_CODE";
                zlookup_column_names += ";IVRHDTM.BPN_CODE";
                zlookup_column_names += ";IVRHDTM.BILL_CODE";
                zlookup_column_names += ";IVRHDTM.CUS_TERM";
                zlookup_column_names += ";IVRHDTM.PTERM_CODE";
                zlookup_column_names += ";IVRHDTM.CCY_CODE";
                zlookup_column_names += ";IVRHDTM.DELY_CODE";
                zlookup_column_names += ";IVRHDTM.PORT_FM";
                zlookup_column_names += ";IVRHDTM.PORT_TO";
                zlookup_column_names += ";IVRHDTM.IV_ODTP_RMKS";
                ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                // A ';' in the choice means a list of columns, passed as given under the
                // ZZLOOKUP_ANY_COLUMN key.
                if (_WebOption.Text.IndexOf(";") >= 0)
                {
                    _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                }
                else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                {
                    _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", zlookup_column_names, _WebLookup.Text);
                }
                else
                {
                    _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                }
            }

            // The grid is processed after any filter is added, so the filter applies to this
            // render.
            _WebCellsPanel.Process();
            // Hands the status data, including the view values written above, to the window along
            // with Exceptions, then renders.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02806A";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        /// <summary>
        /// Swap the record here before getValue or Render. Render reads DATA_STATUS_CODE and
        /// PK_DATA from whatever entity is set.
        /// </summary>
        public UID02806AE Entity
        {
            get
            {
                return _UID02806AEntity;
            }
            set
            {
                _UID02806AEntity = value;
            }
        }

        /// <summary>
        /// Search text of the quick lookup. Render filters the grid with it only when ZZWebOption
        /// is also non-empty.
        /// </summary>
        public string ZZLookup
        {
            get
            {
                return _WebLookup.Text;
            }
            set
            {
                _WebLookup.Text = value;
            }
        }

        /// <summary>
        /// Column choice of the quick lookup: one "table.column" key, a ';' list, or
        /// "ZZLOOKUP_ANY_COLUMN".
        /// </summary>
        public string ZZWebOption
        {
            get
            {
                return _WebOption.Text;
            }
            set
            {
                _WebOption.Text = value;
            }
        }

        /// <summary>
        /// The panel set. OnInit replaces it, so a value set before OnInit does not survive.
        /// </summary>
        public WebPanels ZZPanels
        {
            get
            {
                return objWebPanels;
            }
            set
            {
                objWebPanels = value;
            }
        }

        /// <summary>
        /// OnInit overwrites this with ZZGeneral.DbName() before using it.
        /// </summary>
        public string DbName
        {
            get
            {
                return _DbName;
            }
            set
            {
                _DbName = value;
            }
        }

        /// <summary>
        /// OnInit overwrites this from status data. It selects the live-session entry.
        /// </summary>
        public string ZZLiveBlock
        {
            get
            {
                return _ZZLiveBlock;
            }
            set
            {
                _ZZLiveBlock = value;
            }
        }

        /// <summary>
        /// OnInit fills this from the live session, and the permission check uses it.
        /// </summary>
        public string ZZLOGON_ID
        {
            get
            {
                return _ZZLOGON_ID;
            }
            set
            {
                _ZZLOGON_ID = value;
            }
        }

        public string ZZEventOpts
        {
            get
            {
                return _ZZEventOpts;
            }
            set
            {
                _ZZEventOpts = value;
            }
        }

        /// <summary>
        /// Read from status data in OnInit, and written back to status data, window and grid in
        /// Render.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get
            {
                return _ZZVIEW_STATUS_CODE;
            }
            set
            {
                _ZZVIEW_STATUS_CODE = value;
            }
        }

        /// <summary>
        /// Read and written like the view status. It is also shown in the stage caption and given
        /// to the print buttons.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get
            {
                return _ZZVIEW_STAGEU_CODE;
            }
            set
            {
                _ZZVIEW_STAGEU_CODE = value;
            }
        }

        public string ZZEventStatus
        {
            get
            {
                return _ZZEventStatus;
            }
            set
            {
                _ZZEventStatus = value;
            }
        }

        public string ZZEventStage
        {
            get
            {
                return _ZZEventStage;
            }
            set
            {
                _ZZEventStage = value;
            }
        }

        /// <summary>
        /// Passed to the grid in Render.
        /// </summary>
        public string ZZEventArgs
        {
            get
            {
                return _ZZEventArgs;
            }
            set
            {
                _ZZEventArgs = value;
            }
        }

        /// <summary>
        /// A value from status data is kept. Only an empty one is replaced from the live session in
        /// OnInit.
        /// </summary>
        public string LOGON_LANG
        {
            get
            {
                return _LOGON_LANG;
            }
            set
            {
                _LOGON_LANG = value;
            }
        }

        public string ATVT_CODE
        {
            get
            {
                return _ATVT_CODE;
            }
            set
            {
                _ATVT_CODE = value;
            }
        }

        /// <summary>
        /// Backing value starts as "NONE". The buttons in Render use the entity's own
        /// DATA_STATUS_CODE instead.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get
            {
                return _DATA_STATUS_CODE;
            }
            set
            {
                _DATA_STATUS_CODE = value;
            }
        }
    }
}
