/*
 * Runs the UID02806AM invoice-header logic against the database file returned by
 * TestDatabase.Fresh(), which each test class instance gets once. Each test seeds rows through Sql
 * or Insert, builds the logic through Logic(), and then checks either the entity's Exceptions
 * (flattened by Errors) or values read back with TestDatabase.Scalar. Sql, Insert and Logic each
 * call Dispose first, so any logic obtained earlier has its context closed before the file is
 * touched again. Writes are only read back after Trans.Commit().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    public class UID02806AMTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this initializer gives each test its own
        /// database file.
        /// </summary>
        private string _File = TestDatabase.Fresh();
        /// <summary>
        /// Records every StreamContext that Logic opens, so Dispose can close them all.
        /// </summary>
        private List<StreamContext> _Contexts = new List<StreamContext>();

        /// <summary>
        /// xUnit calls this after each test, and the helpers below also call it before every
        /// database step.
        /// </summary>
        public void Dispose()
        {
            _Contexts.ForEach(c => c.Close());
        }

        /// <summary>
        /// Any logic built before this call has its context closed, so tests build a new one with
        /// Logic() afterwards, as the order tests do after changing ZZSETTING.
        /// </summary>
        private void Sql(string cSql)
        {
            Dispose();
            TestDatabase.Execute(_File, cSql);
        }

        /// <summary>
        /// Writeable must be set before Initialize. The default logon ADMIN is the user that the
        /// stamp, security and rights assertions expect.
        /// </summary>
        private UID02806AM Logic(string cLOGON_ID = "ADMIN")
        {
            Dispose();
            UID02806AM objLogic = new UID02806AM();
            objLogic.Trans = new StreamContext("ixlelin");
            objLogic.Trans.Writeable = true;
            _Contexts.Add(objLogic.Trans);
            objLogic.ZZLiveBlock = "ADMIN-LIVE-BLOCK";
            objLogic.ZZLOGON_ID = cLOGON_ID;
            objLogic.Initialize();
            return objLogic;
        }

        /// <summary>
        /// Returns a complete header using codes the seeded tables accept. It is the baseline that
        /// the tests change one field at a time.
        /// </summary>
        public static UID02806AE Invoice()
        {
            UID02806AE objEntity = new UID02806AE();
            objEntity.ODTP_CODE = "IV";
            objEntity.COMP_CODE = "C01";
            objEntity.SVIA_CODE = "SEA";
            objEntity.BPN_CODE = "B002";
            objEntity.CUS_TERM = "TT";
            objEntity.PTERM_CODE = "FOB";
            objEntity.CCY_CODE = "EUR";
            objEntity.XCHG_RATE = 1.1m;
            return objEntity;
        }

        /// <summary>
        /// Each exception becomes "Name:Logistic", joined by spaces, so an empty string means no
        /// error was recorded.
        /// </summary>
        private static string Errors(UID02806AE objEntity)
        {
            return string.Join(" ", objEntity.Exceptions.Select(e => e.Name + ":" + e.Logistic));
        }

        /// <summary>
        /// Writes the header row directly with status Draft and a blank security code unless a test
        /// passes others.
        /// </summary>
        private void Insert(string cIV_NO, string cODTP_STATUS = "Draft", string cZSECURITY_CODE1 = "")
        {
            Dispose();
            TestDatabase.Invoice(_File, cIV_NO, cODTP_STATUS, cZSECURITY_CODE1);
        }

        /// <summary>
        /// The event code picks the browse action, and IV_NO is the current key it starts from.
        /// </summary>
        private UID02806AE Retrieve(UID02806AM objLogic, string cEvent, string cIV_NO)
        {
            XEventArgs objArgs = new XEventArgs();
            objArgs.UDEF_CODE = cEvent;
            UID02806AE objEntity = new UID02806AE();
            objEntity.IV_NO = cIV_NO;
            return objLogic.Retrieves(objArgs, objEntity);
        }

        [Fact]
        public void DefaultFillsTheScreenDefaultsAndTheCurrencyRate()
        {
            // With the CCY_CODE default set to EUR, Default also fills the rate 1.085 and leaves
            // BPN_CODE as an empty string.
            Sql("UPDATE ZZDEFAULT SET DEFAULT_VALUE = 'EUR' WHERE COLUMN_NAME = 'CCY_CODE'");
            List<UID02806AE> objEntitys = Logic().Default(new List<UID02806AE> { new UID02806AE() });
            Assert.Equal("IV C01 SEA TT FOB EUR 1.085", string.Join(" ", objEntitys[0].ODTP_CODE, objEntitys[0].COMP_CODE, objEntitys[0].SVIA_CODE,
                objEntitys[0].CUS_TERM, objEntitys[0].PTERM_CODE, objEntitys[0].CCY_CODE, objEntitys[0].XCHG_RATE));
            Assert.Equal("", objEntitys[0].BPN_CODE);
        }

        [Fact]
        public void VerifyReportsEachMissingFieldAndEachUnknownCode()
        {
            // The blank entity shows which fields are required. BILL_CODE, DELY_CODE and the two
            // ports are absent from its DataMiss list but are still checked against their tables
            // when filled in.
            UID02806AE objBlank = new UID02806AE();
            objBlank.ATVT_CODE = "ADDNEW";
            UID02806AE objUnknown = Invoice();
            objUnknown.ATVT_CODE = "ADDNEW";
            objUnknown.ODTP_CODE = "XX";
            objUnknown.COMP_CODE = "XX";
            objUnknown.SVIA_CODE = "XX";
            objUnknown.BPN_CODE = "XX";
            objUnknown.BILL_CODE = "XX";
            objUnknown.CUS_TERM = "XX";
            objUnknown.PTERM_CODE = "XX";
            objUnknown.CCY_CODE = "XX";
            objUnknown.DELY_CODE = "XX";
            objUnknown.PORT_FM = "XX";
            objUnknown.PORT_TO = "XX";
            List<UID02806AE> objEntitys = Logic().Verify(new List<UID02806AE> { objBlank, objUnknown });
            Assert.Equal("ODTP_CODE:DataMiss COMP_CODE:DataMiss SVIA_CODE:DataMiss BPN_CODE:DataMiss CUS_TERM:DataMiss PTERM_CODE:DataMiss CCY_CODE:DataMiss XCHG_RATE:DataMiss",
                Errors(objEntitys[0]));
            Assert.Equal("ODTP_CODE:DataNotFd COMP_CODE:DataNotFd SVIA_CODE:DataNotFd BPN_CODE:DataNotFd BILL_CODE:DataNotFd CUS_TERM:DataNotFd PTERM_CODE:DataNotFd"
                + " CCY_CODE:DataNotFd DELY_CODE:DataNotFd PORT_FM:DataNotFd PORT_TO:DataNotFd", Errors(objEntitys[1]));
        }

        [Fact]
        public void VerifyOutsideAddNewRefusesAnUnknownOrPostedInvoice()
        {
            // Status "A" is reported as Posted. The padded key " IV000001 " still finds the row,
            // so the key is trimmed before lookup. The single-entity Verify throws
            // LogisticException instead of adding to Exceptions.
            Insert("IV000001", "A");
            UID02806AE objEntity = Invoice();
            objEntity.IV_NO = " IV000001 ";
            Assert.Equal("Posted", Assert.Throws<LogisticException>(() => Logic().Verify(objEntity)).Logistic);
            objEntity.IV_NO = "IV000009";
            Assert.Equal("DataNotFd", Assert.Throws<LogisticException>(() => Logic().Verify(objEntity)).Logistic);
        }

        [Fact]
        public void AddNewNumbersStampsAndSavesEachInvoice()
        {
            // Both invoices share one logic and one transaction, so the second takes the next
            // number, and the per-company counter in ZZHDKEY ends at 2.
            UID02806AM objLogic = Logic();
            UID02806AE objFirst = objLogic.AddNew(Invoice());
            UID02806AE objSecond = objLogic.AddNew(Invoice());
            objLogic.Trans.Commit();
            Assert.Equal("", Errors(objSecond));
            Assert.Equal("IV000001 IV000002", objFirst.IV_NO + " " + objSecond.IV_NO);
            // The returned entity shows the rate as 1.085, while the stored row keeps the 1.1 that
            // Invoice() set, as the next assertions check.
            Assert.Equal("Draft Verified Beta Imports Ltd. 1.085 ADMIN", string.Join(" ", objSecond.ODTP_STATUS, objSecond.DATA_STATUS_CODE,
                objSecond.BPN_NAME01, objSecond.XCHG_RATE, objSecond.UZADD_USER));
            Assert.Equal(2L, TestDatabase.Scalar(_File, "SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = 'C01'"));
            Assert.Equal("Draft|ADMIN|1.1", TestDatabase.Scalar(_File, "SELECT ODTP_STATUS || '|' || ZADD_USER || '|' || XCHG_RATE FROM IVRHDTM WHERE IV_NO = 'IV000002'"));
            Assert.NotEqual("", objSecond.UZADD_DATE);
        }

        [Fact]
        public void AddNewStartsTheKeyCounterOfANewCompany()
        {
            // C02 has its own counter, so its first invoice starts again at IV000001.
            UID02806AE objEntity = Invoice();
            objEntity.COMP_CODE = "C02";
            Assert.Equal("IV000001", Logic().AddNew(objEntity).IV_NO);
        }

        [Fact]
        public void UpdateSavesTheChangesWithTheirStamp()
        {
            Insert("IV000001");
            UID02806AE objEntity = Invoice();
            objEntity.IV_NO = "IV000001";
            objEntity.PORT_FM = "KHH";
            UID02806AM objLogic = Logic();
            objEntity = objLogic.Update(objEntity);
            objLogic.Trans.Commit();
            Assert.Equal("", Errors(objEntity));
            Assert.Equal("ADMIN", objEntity.UZCHG_USER);
            Assert.Equal("SEA|KHH|ADMIN", TestDatabase.Scalar(_File, "SELECT SVIA_CODE || '|' || PORT_FM || '|' || ZCHG_USER FROM IVRHDTM"));
        }

        [Fact]
        public void DeleteRemovesTheHeaderAndItsLines()
        {
            // IVRDTLM holds line rows keyed by IV_NO. Deleting IV000001 must remove both of its
            // lines and leave the single line of IV000002.
            Insert("IV000001");
            Insert("IV000002");
            Sql("INSERT INTO IVRDTLM VALUES ('IV000001', 1), ('IV000001', 2), ('IV000002', 1)");
            UID02806AE objEntity = new UID02806AE();
            objEntity.IV_NO = "IV000001";
            UID02806AM objLogic = Logic();
            Assert.Equal("", Errors(objLogic.Delete(objEntity)));
            objLogic.Trans.Commit();
            Assert.Equal("IV000002", TestDatabase.Scalar(_File, "SELECT group_concat(IV_NO) FROM IVRHDTM"));
            Assert.Equal("IV000002", TestDatabase.Scalar(_File, "SELECT group_concat(IV_NO) FROM IVRDTLM"));
            objEntity.IV_NO = "IV000001";
            // A second delete of the same key records DataNotFd on the entity instead of throwing.
            Assert.Equal("IV_NO:DataNotFd", Errors(Logic().Delete(objEntity)));
        }

        [Fact]
        public void RetrievesBrowsesInTheSetOrderAndReportsTheEnds()
        {
            // On an empty table FIRST reports DataBlank, while CANCEL with no key returns a
            // Verified entity and no error.
            Assert.Equal("IV_NO:DataBlank", Errors(Retrieve(Logic(), "FIRST", "")));
            Assert.Equal("Verified", Retrieve(Logic(), "CANCEL", "").DATA_STATUS_CODE);
            Insert("IV000001");
            Insert("IV000002");
            Insert("IV000003");
            UID02806AM objLogic = Logic();
            Assert.Equal("IV000001", Retrieve(objLogic, "FIRST", "").IV_NO);
            Assert.Equal("IV000003", Retrieve(objLogic, "LAST", "").IV_NO);
            Assert.Equal("IV000003", Retrieve(objLogic, "NEXT", "IV000002").IV_NO);
            Assert.Equal("IV000001", Retrieve(objLogic, "PREV", "IV000002").IV_NO);
            // CANCEL ignores the given key and returns the first row in the current order.
            Assert.Equal("IV000001", Retrieve(objLogic, "CANCEL", "IV000003").IV_NO);
            Assert.Equal("IV000002", Retrieve(objLogic, "ACTIVETAB", "IV000002").IV_NO);
            Assert.Equal("IV000002", Retrieve(objLogic, "", "IV000002").IV_NO);
            Assert.Equal("IV_NO:DataEOF", Errors(Retrieve(objLogic, "NEXT", "IV000003")));
            Assert.Equal("IV_NO:DataBOF", Errors(Retrieve(objLogic, "PREV", "IV000001")));
            // With IV_NO blank, P_DATA supplies the key that NEXT moves on from.
            UID02806AE objEntity = new UID02806AE();
            objEntity.P_DATA = "IV000001";
            XEventArgs objArgs = new XEventArgs();
            objArgs.UDEF_CODE = "NEXT";
            Assert.Equal("IV000002", objLogic.Retrieves(objArgs, objEntity).IV_NO);

            // Setting ZZOrderByAsc to NO reverses the order: FIRST gives IV000003, and NEXT from
            // IV000002 gives IV000001.
            Sql("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZOrderByAsc'");
            Assert.Equal("IV000003", Retrieve(Logic(), "FIRST", "").IV_NO);
            Assert.Equal("IV000001", Retrieve(Logic(), "NEXT", "IV000002").IV_NO);
        }

        [Fact]
        public void LookupFindsTheFirstMatchInOneColumnOrInAny()
        {
            Insert("IV000001");
            Insert("IV000002");
            Sql("UPDATE IVRHDTM SET PORT_TO = 'LAX', IV_ODTP_RMKS = 'urgent' WHERE IV_NO = 'IV000002'");
            // LOOKUP_COLUMN_NAME is either one column or a list of columns led by a semicolon.
            // "gen" finds IV000002 through "urgent", so the match is on part of the value.
            XEventArgs objArgs = new XEventArgs();
            objArgs.UDEF_CODE = "LOOKUP";
            objArgs.Data["LOOKUP_DATA"] = "LAX";
            objArgs.Data["LOOKUP_COLUMN_NAME"] = "IVRHDTM.PORT_TO";
            Assert.Equal("IV000002", Logic().Retrieves(objArgs, new UID02806AE()).IV_NO);
            objArgs.Data["LOOKUP_DATA"] = "gen";
            objArgs.Data["LOOKUP_COLUMN_NAME"] = ";IVRHDTM.IV_NO;IVRHDTM.PORT_TO;IVRHDTM.IV_ODTP_RMKS";
            Assert.Equal("IV000002", Logic().Retrieves(objArgs, new UID02806AE()).IV_NO);
            objArgs.Data["LOOKUP_DATA"] = "nothing";
            // When no row matches, the entity comes back with status Unproven.
            Assert.Equal("Unproven", Logic().Retrieves(objArgs, new UID02806AE()).DATA_STATUS_CODE);
        }

        [Fact]
        public void SearchListsTheFilteredQueryRowsWithTheirKeys()
        {
            Insert("IV000001");
            Insert("IV000002");
            Insert("IV000003");
            Sql("UPDATE IVRHDTM SET BPN_CODE = 'B001' WHERE IV_NO = 'IV000002'");
            // Tn names one or more columns separated by semicolons, and Vn is the value searched
            // for in them. "a" matches both partner names, and "0000" matches every IV_NO, so all
            // three rows pass both filters.
            XEventArgs objArgs = new XEventArgs();
            objArgs.Top = 10;
            objArgs.Data["T1"] = "BPNRTBM.BPN_NAME01";
            objArgs.Data["V1"] = "a";
            objArgs.Data["T2"] = "IVRHDTM.IV_NO;IVRHDTM.PORT_FM";
            objArgs.Data["V2"] = "0000";
            Wxf objWxf = Logic().Search(objArgs, new UID02806AE()).Wxf;
            Assert.Equal("IV000001 IV000002 IV000003", string.Join(" ", objWxf.Rows.Select(r => r["IVRHDTM.IV_NO"])));
            Assert.Equal("Alpha Trading Co.", objWxf.Rows[1]["BPNRTBM.BPN_NAME01"]);
            // PK_DATA carries the row key as the Base64 text of "IV_NO=<key>".
            Assert.Equal(ZZGeneral.Base64Encoder("IV_NO=IV000002"), objWxf.Rows[1]["PK_DATA"]);
            objArgs.Data["V1"] = "Alpha";
            Assert.Single(Logic().Search(objArgs, new UID02806AE()).Wxf.Rows);

            // The loop formats i as "04" to "12", adding IV000004 to IV000012 for twelve rows in
            // all. Top = 11 then limits the result to 11.
            for (int i = 4; i <= 12; i++) { Insert("IV0000" + i.ToString("00")); }
            objArgs = new XEventArgs();
            objArgs.Top = 11;
            Assert.Equal(11, Logic().Search(objArgs, new UID02806AE()).Wxf.Rows.Count);
        }

        [Fact]
        public void EachActionNeedsItsRight()
        {
            Insert("IV000001");
            // With ZZDOCSRIGHT emptied, each action records its own right error on the entity
            // instead of throwing.
            Sql("DELETE FROM ZZDOCSRIGHT");
            UID02806AE objEntity = Invoice();
            objEntity.IV_NO = "IV000001";
            UID02806AM objLogic = Logic();
            Assert.Equal("UID02806A:NotAccessRight", Errors(Retrieve(objLogic, "FIRST", "")));
            Assert.Equal("UID02806A:NotAccessRight", Errors(objLogic.Search(new XEventArgs(), new UID02806AE())));
            Assert.Equal("UID02806A:NotAddnewRight", Errors(objLogic.AddNew(Invoice())));
            Assert.Equal("UID02806A:NotUpdateRight", Errors(objLogic.Update(objEntity)));
            // The exceptions are cleared so that Delete's error is checked on its own.
            objEntity.Exceptions.Clear();
            Assert.Equal("UID02806A:NotDeleteRight", Errors(objLogic.Delete(objEntity)));
            objLogic.Trans.Commit();
            // After Commit the row still has its seeded SVIA_CODE AIR rather than SEA, and LAST_NO
            // is 0. The refused Update and AddNew therefore wrote nothing and used no number.
            Assert.Equal("AIR|0", TestDatabase.Scalar(_File, "SELECT SVIA_CODE || '|' || (SELECT LAST_NO FROM ZZHDKEY) FROM IVRHDTM"));
        }

        [Fact]
        public void SecurityCodesStampNewInvoicesAndHideOthers()
        {
            Insert("IV000009", "Draft", "S2");
            // The ADMIN data right ties code S1 and right 20 to IVRHDTM. New invoices are stamped
            // with them, and IV000009, which holds S2, stays hidden from browse, retrieve, update
            // and delete.
            Sql("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'IVRHDTM', 'S1', 20)");
            UID02806AM objLogic = Logic();
            UID02806AE objEntity = objLogic.AddNew(Invoice());
            objLogic.Trans.Commit();
            Assert.Equal("S1", objEntity.USECURITY_CODE1);
            Assert.Equal("S1|20", TestDatabase.Scalar(_File, "SELECT ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM IVRHDTM WHERE IV_NO = 'IV000001'"));
            Assert.Equal("IV000001", Retrieve(Logic(), "LAST", "").IV_NO);
            Assert.Equal("Unproven", Retrieve(Logic(), "", "IV000009").DATA_STATUS_CODE);
            UID02806AE objHidden = Invoice();
            objHidden.IV_NO = "IV000009";
            Assert.Equal("IV_NO:DataNotFd", Errors(Logic().Update(objHidden)));
            objHidden.Exceptions.Clear();
            Assert.Equal("IV_NO:DataNotFd", Errors(Logic().Delete(objHidden)));
        }
    }
}
