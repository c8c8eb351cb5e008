using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Tests
{
    public class PageTests
    {
        private const string BLOCK = "ZZLiveBlock=ADMIN-LIVE-BLOCK&IsPostBack=YES";

        private string _File;

        public PageTests()
        {
            _File = PageHost.Database;
            TestDatabase.Create(_File);
        }

        private static string Field(string cPage, string cName)
        {
            Match objMatch = Regex.Match(cPage, "name=\"" + cName + "\" value=\"([^\"]*)\"");
            Assert.True(objMatch.Success, cName + " is not on the page");
            return objMatch.Groups[1].Value;
        }

        [Fact]
        public void OpenShowsTheFirstInvoice()
        {
            string _Page = PageHost.Get("ZZLiveBlock=ADMIN-LIVE-BLOCK");
            Assert.Contains("Txt_IVRHDTM_IV_NO", _Page);
        }
    }
}
