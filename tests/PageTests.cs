/*
 * Drives the invoice header page end to end through PageHost. Each test seeds rows with
 * TestDatabase, sends a query string of form fields and event codes, and checks the returned HTML
 * with regular expressions and the database with direct queries. ZZEventArgs names the action,
 * while ZZEventStatus and ZZVIEW_STATUS_CODE carry the screen mode. The expected results show that
 * a failed save keeps the mode and a successful one returns to VIEW.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.Tests
{
    public class PageTests
    {
        /// <summary>
        /// Valid values for a new header; tests change single entries by string replacement, for
        /// example removing B002 to leave the customer field empty.
        /// </summary>
        private const string FIELDS = "Txt_IVRHDTM_ODTP_CODE=IV&Txt_IVRHDTM_COMP_CODE=C01&Txt_IVRHDTM_SVIA_CODE=SEA&Txt_IVRHDTM_BPN_CODE=B002"
            + "&Txt_IVRHDTM_CUS_TERM=TT&Txt_IVRHDTM_PTERM_CODE=FOB&Txt_IVRHDTM_CCY_CODE=EUR&Txt_IVRHDTM_XCHG_RATE=1.1";

        /// <summary>
        /// Reading PageHost.Database starts the hosted application on first use, so the web root
        /// exists before the constructor rebuilds its database.
        /// </summary>
        private string _File = PageHost.Database;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts from the script's data
        /// alone.
        /// </summary>
        public PageTests()
        {
            TestDatabase.Create(_File);
        }

        /// <summary>
        /// Sends a post-back with ZZLiveBlock set to ADMIN-LIVE-BLOCK; tests that need a first load
        /// or another ZZLiveBlock call PageHost.Get directly.
        /// </summary>
        private static string Page(string cQuery)
        {
            return PageHost.Get("ZZLiveBlock=ADMIN-LIVE-BLOCK&IsPostBack=YES&" + cQuery);
        }

        /// <summary>
        /// Returns the value of the first input whose name attribute is directly followed by its
        /// value attribute, and fails the test when there is none.
        /// </summary>
        private static string Field(string cPage, string cName)
        {
            Match objMatch = Regex.Match(cPage, "name=\"" + cName + "\" value=\"([^\"]*)\"");
            Assert.True(objMatch.Success, cName + " is not on the page");
            return objMatch.Groups[1].Value;
        }

        /// <summary>
        /// True unless a readonly attribute appears later in the same tag as the named field; a
        /// field that is missing from the page also counts as editable.
        /// </summary>
        private static bool Editable(string cPage, string cName)
        {
            return !Regex.IsMatch(cPage, "name=\"" + cName + "\"[^>]*readonly");
        }

        /// <summary>
        /// Joins the text of each paragraph with | in page order, so an empty string means no
        /// messages.
        /// </summary>
        private static string Messages(string cPage)
        {
            return string.Join("|", Regex.Matches(cPage, "<p>([^<]*)</p>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        /// <summary>
        /// Lists, space-separated, the first cell of each table row whose tag contains PICKUP; the
        /// tests treat these as the grid's data rows.
        /// </summary>
        private static string GridRows(string cPage)
        {
            return string.Join(" ", Regex.Matches(cPage, "<tr[^>]*PICKUP[^>]*><td>([^<]*)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        private void Invoices(params string[] cIV_NOs)
        {
            foreach (string _IV_NO in cIV_NOs) { TestDatabase.Invoice(_File, _IV_NO); }
        }

        /// <summary>
        /// A first load without IsPostBack shows the first invoice, the header buttons, a checkbox
        /// for the custom field defined by the ZZCDF row, and the grid; a lnk_ parameter opens a
        /// chosen invoice instead.
        /// </summary>
        [Fact]
        public void OpenShowsTheWholeScreenWithTheFirstInvoice()
        {
            Invoices("IV000001", "IV000002");
            TestDatabase.Execute(_File, "INSERT INTO ZZCDF VALUES ('UID02806A', 'FLAG', 1, 'L', 'Urgent', '', 1, 0, 'ADDNEW,UPDATE', 'YES')");
            string _Page = PageHost.Get("ZZLiveBlock=ADMIN-LIVE-BLOCK");
            Assert.Contains("<input type=\"checkbox\" name=\"Txt_CDF_FLAG\"", _Page);
            Assert.Equal("IV000001", Field(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.Equal("Gamma Retail", Field(_Page, "Txt_VARIABLE_BPN_NAME01"));
            Assert.Equal("", Field(_Page, "ZZVIEW_STATUS_CODE"));
            Assert.Contains(">Invoice header</button>", _Page);
            Assert.Contains(">Edit</button>", _Page);
            Assert.Contains("name=\"Txt_Quick_Lookup\"", _Page);
            Assert.Contains("<th>Security code 1</th>", _Page);
            Assert.Equal("IV000001 IV000002", GridRows(_Page));
            Assert.Equal("IV000002", Field(PageHost.Get("ZZLiveBlock=ADMIN-LIVE-BLOCK&lnk_IVRHDTM_IV_NO=IV000002"), "Txt_IVRHDTM_IV_NO"));
        }

        /// <summary>
        /// DEFAULT with ADDNEW fills in default codes, leaves the invoice number read-only, adds
        /// hidden data fields, and replaces the browse buttons and grid with Save.
        /// </summary>
        [Fact]
        public void NewFillsTheDefaultsAndOpensTheFieldsOfAddNew()
        {
            string _Page = Page("ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW");
            Assert.Equal("ADDNEW", Field(_Page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("IV|C01|USD|1", string.Join("|", Field(_Page, "Txt_IVRHDTM_ODTP_CODE"), Field(_Page, "Txt_IVRHDTM_COMP_CODE"),
                Field(_Page, "Txt_IVRHDTM_CCY_CODE"), Field(_Page, "Txt_IVRHDTM_XCHG_RATE")));
            Assert.True(Editable(_Page, "Txt_IVRHDTM_ODTP_CODE"));
            Assert.False(Editable(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.Contains("type=\"hidden\" name=\"Txt_DATA_VFS_UXDIR_CODE\"", _Page);
            Assert.Contains(">Save</button>", _Page);
            Assert.DoesNotContain(">New</button>", _Page);
            Assert.DoesNotContain("class=\"grid\"", _Page);
        }

        /// <summary>
        /// Three saves in turn. A missing customer and an unknown port are both reported and
        /// nothing is written. Valid fields add IV000001 stamped with the ADMIN user. Renaming the
        /// ship-via table then makes the save report a failure, and the row count staying at one
        /// shows that nothing more was written.
        /// </summary>
        [Fact]
        public void SaveAddsTheInvoiceOrNamesWhatIsWrong()
        {
            string _Page = Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&" + FIELDS.Replace("B002", "") + "&Txt_IVRHDTM_PORT_FM=XX");
            Assert.Equal("Customer is required |Port from is not a valid value XX", Messages(_Page));
            Assert.Equal("ADDNEW", Field(_Page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal(0L, TestDatabase.Scalar(_File, "SELECT COUNT(*) FROM IVRHDTM"));

            _Page = Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&" + FIELDS);
            Assert.Equal("", Messages(_Page));
            Assert.Equal("VIEW|IV000001|Draft|Beta Imports Ltd.", string.Join("|", Field(_Page, "ZZVIEW_STATUS_CODE"), Field(_Page, "Txt_IVRHDTM_IV_NO"),
                Field(_Page, "Txt_IVRHDTM_ODTP_STATUS"), Field(_Page, "Txt_VARIABLE_BPN_NAME01")));
            Assert.Contains("Txt_IVRHDTM_UZADD_USER\">ADMIN<", _Page);
            Assert.Equal("IV000001|B002|ADMIN", TestDatabase.Scalar(_File, "SELECT IV_NO || '|' || BPN_CODE || '|' || ZADD_USER FROM IVRHDTM"));

            TestDatabase.Execute(_File, "ALTER TABLE SVIATBM RENAME TO SVIATBM_OLD");
            _Page = Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&" + FIELDS);
            Assert.StartsWith("Invoice header failed: ", Messages(_Page));
            Assert.Equal(1L, TestDatabase.Scalar(_File, "SELECT COUNT(*) FROM IVRHDTM"));
        }

        /// <summary>
        /// ACTIVETAB with UPDATE opens the invoice named in the panel string for editing, with
        /// ship-via editable and order type locked, and the update saves and returns to VIEW. Once
        /// ODTP_STATUS is A, the same update is refused, the page stays in UPDATE and the row keeps
        /// the AIR seeded by TestDatabase.Invoice.
        /// </summary>
        [Fact]
        public void EditThenSaveUpdatesAnInvoiceThatIsNotPosted()
        {
            Invoices("IV000001", "IV000002");
            string _Page = Page("ZZEventArgs=ACTIVETAB&ZZEventStatus=UPDATE&ZZPanels=" + Uri.EscapeDataString("UID02806A.XIV_NO=IV000002"));
            Assert.Equal("UPDATE|IV000002", Field(_Page, "ZZVIEW_STATUS_CODE") + "|" + Field(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.True(Editable(_Page, "Txt_IVRHDTM_SVIA_CODE"));
            Assert.False(Editable(_Page, "Txt_IVRHDTM_ODTP_CODE"));

            _Page = Page("ZZEventArgs=UPDATE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_IVRHDTM_IV_NO=IV000002&" + FIELDS);
            Assert.Equal("VIEW", Field(_Page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("SEA|ADMIN", TestDatabase.Scalar(_File, "SELECT SVIA_CODE || '|' || ZCHG_USER FROM IVRHDTM WHERE IV_NO = 'IV000002'"));

            TestDatabase.Execute(_File, "UPDATE IVRHDTM SET ODTP_STATUS = 'A' WHERE IV_NO = 'IV000001'");
            _Page = Page("ZZEventArgs=UPDATE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_IVRHDTM_IV_NO=IV000001&" + FIELDS);
            Assert.Equal("Invoice no. has already been posted IV000001", Messages(_Page));
            Assert.Equal("UPDATE", Field(_Page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("AIR", TestDatabase.Scalar(_File, "SELECT SVIA_CODE FROM IVRHDTM WHERE IV_NO = 'IV000001'"));
        }

        /// <summary>
        /// Deleting IV000001 also removes its IVRDTLM detail row, and both the form and the grid
        /// move to IV000002.
        /// </summary>
        [Fact]
        public void DeleteRemovesTheInvoiceAndShowsTheNext()
        {
            Invoices("IV000001", "IV000002");
            TestDatabase.Execute(_File, "INSERT INTO IVRDTLM VALUES ('IV000001', 1)");
            string _Page = Page("ZZEventArgs=DELETE&ZZEventStatus=VIEW&Txt_IVRHDTM_IV_NO=IV000001");
            Assert.Equal("IV000002", Field(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.Equal(0L, TestDatabase.Scalar(_File, "SELECT COUNT(*) FROM IVRDTLM"));
            Assert.Equal("IV000002", GridRows(_Page));
        }

        /// <summary>
        /// LAST on an empty table reports that there are no records. With three invoices, LAST,
        /// PREV and NEXT move from the posted invoice number, NEXT past the end reports the end,
        /// and CANCEL out of ADDNEW shows IV000001 in VIEW.
        /// </summary>
        [Fact]
        public void BrowseButtonsMoveThroughTheInvoicesAndStopAtTheEnds()
        {
            Assert.Equal("Invoice no. has no records DataBlank", Messages(Page("ZZEventArgs=LAST&ZZEventStatus=VIEW")));
            Invoices("IV000001", "IV000002", "IV000003");
            Assert.Equal("IV000003", Field(Page("ZZEventArgs=LAST&ZZEventStatus=VIEW"), "Txt_IVRHDTM_IV_NO"));
            Assert.Equal("IV000002", Field(Page("ZZEventArgs=PREV&ZZEventStatus=VIEW&Txt_IVRHDTM_IV_NO=IV000003"), "Txt_IVRHDTM_IV_NO"));
            Assert.Equal("IV000003", Field(Page("ZZEventArgs=NEXT&ZZEventStatus=VIEW&Txt_IVRHDTM_IV_NO=IV000002"), "Txt_IVRHDTM_IV_NO"));
            Assert.Equal("Invoice no. is the last record DataEOF", Messages(Page("ZZEventArgs=NEXT&ZZEventStatus=VIEW&Txt_IVRHDTM_IV_NO=IV000003")));
            string _Page = Page("ZZEventArgs=CANCEL&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_IVRHDTM_IV_NO=IV000003");
            Assert.Equal("VIEW|IV000001", Field(_Page, "ZZVIEW_STATUS_CODE") + "|" + Field(_Page, "Txt_IVRHDTM_IV_NO"));
        }

        /// <summary>
        /// With ZZLOOKUP_ANY_COLUMN, the text urg matches the remarks of IV000002 and IV000003, and
        /// the first match is shown. Once that setting is NO, the named column is searched and
        /// marked selected in the field list; on IV_NO the text 01 matches only IV000001 of the
        /// three.
        /// </summary>
        [Fact]
        public void LookupShowsTheFirstMatchAndFiltersTheGrid()
        {
            Invoices("IV000001", "IV000002", "IV000003");
            TestDatabase.Execute(_File, "UPDATE IVRHDTM SET IV_ODTP_RMKS = 'urgent', PORT_TO = 'LAX' WHERE IV_NO > 'IV000001'");
            string _Page = Page("ZZEventArgs=LOOKUP&ZZEventStatus=VIEW&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Lookup=urg");
            Assert.Equal("IV000002", Field(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.Equal("IV000002 IV000003", GridRows(_Page));

            TestDatabase.Execute(_File, "UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZLOOKUP_ANY_COLUMN'");
            _Page = Page("ZZEventArgs=LOOKUP&ZZEventStatus=VIEW&Txt_Quick_Field=IVRHDTM.PORT_TO&Txt_Quick_Lookup=LAX");
            Assert.Contains("<option value=\"IVRHDTM.PORT_TO\" selected>Port to</option>", _Page);
            Assert.Equal("IV000002 IV000003", GridRows(_Page));
            Assert.Equal("IV000001", GridRows(Page("ZZEventArgs=LOOKUP&ZZEventStatus=VIEW&Txt_Quick_Field=IVRHDTM.IV_NO&Txt_Quick_Lookup=01")));
        }

        /// <summary>
        /// Sixteen invoices give a first page of fifteen grid rows and a Next page button, and
        /// Wxf_PAGE=1 shows the sixteenth alone. PICKUP takes a Base64-encoded IV_NO option,
        /// URL-escaped because Base64 can contain + and /, and opens that invoice.
        /// </summary>
        [Fact]
        public void GridRowsArePickedUpAndPaged()
        {
            Invoices(Enumerable.Range(1, 16).Select(i => "IV" + i.ToString("000000")).ToArray());
            string _Page = Page("");
            Assert.Equal(15, GridRows(_Page).Split(' ').Length);
            Assert.Contains(">Next page</button>", _Page);
            Assert.Equal("IV000016", GridRows(Page("Wxf_PAGE=1")));
            _Page = Page("ZZEventArgs=PICKUP&ZZEventStatus=VIEW&ZZEventOpts=" + Uri.EscapeDataString(ZZGeneral.Base64Encoder("IV_NO=IV000007")));
            Assert.Equal("IV000007", Field(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.Contains("<tr class=\"pointer\"", _Page);
        }

        /// <summary>
        /// The panel string carries the lookup text, lookup column, stage and invoice number under
        /// the UID02806A prefix. ACTIVETAB restores each of them, and the restored lookup 000002
        /// filters the grid to IV000002.
        /// </summary>
        [Fact]
        public void ActiveTabBringsBackTheLookupStageAndInvoiceFromThePanels()
        {
            Invoices("IV000001", "IV000002", "IV000003");
            string _Panels = "UID02806A.lookup=000002&UID02806A.column=ZZLOOKUP_ANY_COLUMN&UID02806A.stage=S2&UID02806A.XIV_NO=IV000003";
            string _Page = Page("ZZEventArgs=ACTIVETAB&ZZEventStatus=VIEW&ZZPanels=" + Uri.EscapeDataString(_Panels));
            Assert.Equal("IV000003|000002|S2", Field(_Page, "Txt_IVRHDTM_IV_NO") + "|" + Field(_Page, "Txt_Quick_Lookup") + "|" + Field(_Page, "ZZVIEW_STAGEU_CODE"));
            Assert.Equal("IV000002", GridRows(_Page));
        }

        /// <summary>
        /// PRINT with option A4 goes through as a user-defined event, and the page keeps the posted
        /// UPDATE mode and ship-via value.
        /// </summary>
        [Fact]
        public void AUserDefinedEventReachesTheBusinessLogic()
        {
            Invoices("IV000001");
            string _Page = Page("ZZEventArgs=PRINT&ZZEventOpts=A4&ZZEventStatus=UPDATE&Txt_IVRHDTM_IV_NO=IV000001&Txt_IVRHDTM_SVIA_CODE=SEA");
            Assert.Equal("UPDATE|SEA", Field(_Page, "ZZVIEW_STATUS_CODE") + "|" + Field(_Page, "Txt_IVRHDTM_SVIA_CODE"));
        }

        /// <summary>
        /// An unknown ZZLiveBlock may not open the page. Removing the SECURITY_CODE document right
        /// and granting ADMIN a data right for security code S2 on IVRHDTM hides the Security code
        /// 1 column and limits both form and grid to IV000001, the only invoice tagged S2.
        /// </summary>
        [Fact]
        public void RightsLimitWhatTheUserSees()
        {
            TestDatabase.Invoice(_File, "IV000001", "Draft", "S2");
            Invoices("IV000002");
            Assert.Equal("Invoice header may not be opened by this user ", Messages(PageHost.Get("ZZLiveBlock=UNKNOWN")));
            TestDatabase.Execute(_File, "DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE';"
                + " INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'IVRHDTM', 'S2')");
            string _Page = Page("");
            Assert.DoesNotContain("Security code 1", _Page);
            Assert.Equal("IV000001", Field(_Page, "Txt_IVRHDTM_IV_NO"));
            Assert.Equal("IV000001", GridRows(_Page));
        }
    }
}
