/*
 * Checks StreamContext against a freshly built database: condition grouping, Top, reading into a
 * nullable property, and an insert, update, read and delete cycle within one writeable context.
 * Each read-only query opens its own context and therefore its own connection.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Dot.StreamObject.Schema;
using Ixlelin.Entity;
using Xunit;

namespace Ixlelin.Tests
{
    public class StreamContextTests
    {
        /// <summary>
        /// Rebuilds the test database before each test and points DataDirectory at its folder; the
        /// path is kept for direct checks with TestDatabase.Scalar.
        /// </summary>
        private string _File = TestDatabase.Fresh();

        /// <summary>
        /// Runs a criteria on a new read-only context and returns the BPN_CODE values in result
        /// order.
        /// </summary>
        private List<string> Codes(CriteriaRetrieve objCriteria)
        {
            List<string> _Codes = new List<string>();
            foreach (BPNRTBMEntity objEntity in new StreamContext("ixlelin").RetrieveEntitys<BPNRTBMEntity>(objCriteria))
            {
                _Codes.Add(objEntity.BPN_CODE);
            }
            return _Codes;
        }

        /// <summary>
        /// The expected B003 and B001 show that groups matching B002 by an unknown or empty column
        /// add no rows. The second query shows that conditions added directly to the criteria must
        /// all hold, leaving only B002 between B001 and B003.
        /// </summary>
        [Fact]
        public void ConditionAndsItsTermsAndOrsItsGroups()
        {
            CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(BPNRTBMEntity));
            Condition objCondition = objCriteria.NewCondition();
            objCondition.Expression("BPNRTBM.BPN_NAME01", "a");
            objCondition.NewCondition().Equals("BPN_CODE", "B001");
            objCondition.NewCondition().Equals("BPN_CODE", "B003");
            objCondition.NewCondition().Equals("NO_SUCH_COLUMN", "B002");
            objCondition.NewCondition().Equals("", "B002");
            objCriteria.OrderBy("BPN_CODE", false);
            Assert.Equal(new[] { "B003", "B001" }, Codes(objCriteria));

            objCriteria = new CriteriaRetrieve(typeof(BPNRTBMEntity));
            objCriteria.NewCondition().GreaterThan("BPN_CODE", "B001");
            objCriteria.NewCondition().LessThan("BPN_CODE", "B003");
            Assert.Equal(new[] { "B002" }, Codes(objCriteria));
        }

        /// <summary>
        /// Reads only the exchange-rate column of CCYRTBM, into a nullable decimal.
        /// </summary>
        public class RateEntity : EntityObject
        {
            private Decimal? _XCHG_RATE;

            [AttributeMapping(TableName = "CCYRTBM", ColumnName = "XCHG_RATE")]
            public Decimal? XCHG_RATE
            {
                get { return _XCHG_RATE; }
                set { _XCHG_RATE = value; }
            }
        }

        [Fact]
        public void NullablePropertiesReadTheirColumns()
        {
            CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(RateEntity));
            objCriteria.OrderBy("XCHG_RATE", true);
            Assert.Equal(1m, new StreamContext("ixlelin").RetrieveEntitys<RateEntity>(objCriteria)[0].XCHG_RATE);
        }

        /// <summary>
        /// Top applies after ordering, so descending order with Top 2 keeps the two highest codes.
        /// </summary>
        [Fact]
        public void TopLimitsTheOrderedRows()
        {
            CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(BPNRTBMEntity));
            objCriteria.Top = 2;
            objCriteria.OrderBy("BPN_CODE", false);
            Assert.Equal(new[] { "B003", "B002" }, Codes(objCriteria));
        }

        /// <summary>
        /// The first SaveChanges inserts and marks the entity verified, so the second one updates.
        /// After Commit, the same context reads the row back, with unsaved text columns as empty
        /// strings and an unsaved date as the default DateTime. A separate connection confirms each
        /// commit; after delete, commit and Close, a new context finds no row and leaves Verified
        /// false.
        /// </summary>
        [Fact]
        public void SaveChangesInsertsThenUpdatesAndDeleteEntityRemovesByKey()
        {
            StreamContext objTrans = new StreamContext("ixlelin");
            objTrans.Writeable = true;
            IVRHDTMEntity objEntity = new IVRHDTMEntity();
            objEntity.IV_NO = "IV900001";
            objEntity.XCHG_RATE = 1.085m;
            objEntity.IV_DUE_DATE = new DateTime(2026, 12, 31);
            objTrans.SaveChanges(objEntity);
            Assert.True(objEntity.Verified);
            objEntity.BPN_CODE = "B002";
            objTrans.SaveChanges(objEntity);
            objTrans.Commit();

            IVRHDTMEntity objRead = new IVRHDTMEntity();
            objRead.IV_NO = "IV900001";
            objTrans.RetrieveEntity(objRead);
            Assert.True(objRead.Verified);
            Assert.Equal("B002", objRead.BPN_CODE);
            Assert.Equal(1.085m, objRead.XCHG_RATE);
            Assert.Equal(new DateTime(2026, 12, 31), objRead.IV_DUE_DATE);
            Assert.Equal("", objRead.PORT_FM);
            Assert.Equal(new DateTime(), objRead.ZCHG_DATE);
            Assert.Equal(1L, TestDatabase.Scalar(_File, "SELECT COUNT(*) FROM IVRHDTM"));

            objTrans.DeleteEntity(objRead);
            objTrans.Commit();
            objTrans.Close();
            Assert.Equal(0L, TestDatabase.Scalar(_File, "SELECT COUNT(*) FROM IVRHDTM"));

            IVRHDTMEntity objMissing = new IVRHDTMEntity();
            objMissing.IV_NO = "IV900001";
            new StreamContext("ixlelin").RetrieveEntity(objMissing);
            Assert.False(objMissing.Verified);
        }
    }
}
