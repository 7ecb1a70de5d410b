/*
 * Runs the data layer's DAL classes against the test database. Each test seeds its own rows under
 * new GUIDs or DL-prefixed codes, so earlier runs and other tests leave nothing it would match.
 * Rows go in through a DAL or directly with TestEnv.Sql, and are read back through a DAL or a raw
 * query. The checks cover values, running bill indexes, identities, transactions, batch inserts,
 * joins over several tables and deletes of detail lines. The xUnit "db" collection keeps these
 * tests from running in parallel with one another.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.BaseInfo;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Data.Query.BoxMgr;
using IXTADOR.WMS.Data.Query.MtrStockIn;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// The data layer's T-SQL through the SQL Server stand-in, one construct family a test.
    /// </summary>
    [Collection("db")]
    public class DataLayerTests
    {
        /// <summary>
        /// Each call gives a new SID and an SCode of DL plus eight hex digits, so a test can find
        /// its own supplier by code with Single().
        /// </summary>
        private static Supplier NewSupplier() => new Supplier
        {
            SID = Guid.NewGuid(), SCode = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8), SName = "测试供应商",
            UserID = "admin", PaymentCycle = 30, TaxRate = 0.13m, Currency = "RMB",
        };

        [Fact]
        public void SupplierIsAddedReadAndAudited()
        {
            var dal = new SupplierDAL();
            Supplier s = NewSupplier();
            Assert.True(dal.Add(s));
            Supplier read = dal.Get(s.SCode).Single();
            // NewSupplier sets TaxRate to 0.13, so this checks that the decimal comes back from
            // the table unchanged.
            Assert.Equal(0.13m, read.TaxRate);
            Assert.False(read.IsAudit);
            // NewSupplier leaves ModifyTime unset, so a value within five minutes of now shows it
            // was filled in on the way into or out of the table.
            Assert.True((DateTime.Now - read.ModifyTime).TotalMinutes < 5);

            read.IsAudit = true;
            read.AuditUserID = "admin";
            Assert.True(dal.UpdateIsAudit(read));
            Assert.True(dal.Get(s.SCode).Single().IsAudit);
        }

        [Fact]
        public void BillNumbersCountUpPerDayAndName()
        {
            string name = "DL" + Guid.NewGuid().ToString("N");
            // For a fresh name, asking for 3 gives 3 and then asking for 2 gives 5. The result is
            // the running total for that day and name, not the count just asked for.
            Assert.Equal(3, BillNoDAL.GetMaxIdx(DateTime.Today, name, 3));
            Assert.Equal(5, BillNoDAL.GetMaxIdx(DateTime.Today, name, 2));
        }

        [Fact]
        public void LogGetsItsIdentity()
        {
            var first = new Log { UserID = "admin", UserName = "管理员", OperDetail = "a", OrderNo = "" };
            var second = new Log { UserID = "admin", UserName = "管理员", OperDetail = "b", OrderNo = "" };
            new LogDAL().Add(first);
            new LogDAL().Add(second);
            Assert.True(first.ID > 0);
            // The two adds are expected to get consecutive identity values, so the second ID must
            // be the first plus one.
            Assert.Equal(first.ID + 1, second.ID);
        }

        [Fact]
        public void TransactionCommitsOrRollsBack()
        {
            var dal = new SupplierDAL();
            Supplier s = NewSupplier();
            // The supplier is audited first so that the two transactions below make a visible
            // change: after the rollback IsAudit is still true, after the commit it is false.
            s.IsAudit = true;
            dal.Add(s);
            dal.UpdateIsAudit(s);
            s.IsAudit = false;
            using (var trans = new Trans())
            {
                dal.UnAudit(trans.DbTrans, s);
                trans.RollBack();
            }
            // This read runs outside the transaction, after the transaction has been disposed.
            Assert.True(dal.Get(s.SCode).Single().IsAudit);
            using (var trans = new Trans())
            {
                dal.UnAudit(trans.DbTrans, s);
                trans.Commit();
            }
            Assert.False(dal.Get(s.SCode).Single().IsAudit);
        }

        [Fact]
        public void RightsAreBulkCopied()
        {
            string user = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8);
            new UserRoleDAL().BatchAdd(new List<UserRole> { new UserRole { UserID = user, ResourceID = 1 }, new UserRole { UserID = user, ResourceID = 2 } });
            // The fresh user code means only the two rows just added can be counted.
            // Convert.ToInt32 accepts whatever numeric type TestEnv.Sql returns for the count.
            Assert.Equal(2, Convert.ToInt32(TestEnv.Sql("SELECT COUNT(*) FROM T_UserRole WHERE UserID = @u", "@u", user)));
        }

        [Fact]
        public void BoxInRecordsAreQueriedThroughDeclaredLocals()
        {
            string model = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TestEnv.Sql("INSERT INTO BoxInRec (RecID, Model, BoxCount, BoxNo, BizTime, UserID) VALUES (NEWID(), @m, 2, 'B1', @t, 'admin')", "@m", model, "@t", DateTime.Now.AddDays(-1));
            TestEnv.Sql("INSERT INTO BoxInRec (RecID, Model, BoxCount, BoxNo, BizTime, UserID) VALUES (NEWID(), @m, 3, 'B2', @t, 'admin')", "@m", model, "@t", DateTime.Now.AddDays(-10));
            // Of the two seeded rows, only the one dated a day ago (BoxCount 2) lies in the
            // two-day window asked for. The one ten days back (BoxCount 3) must be left out, so
            // Single() tests the date filter.
            IList<BoxInRec> list = new BoxInRecDAL().Get(DateTime.Now.AddDays(-2), DateTime.Now, model, "admin");
            Assert.Equal(2, list.Single().BoxCount);
        }

        [Fact]
        public void LoginFindsTheUserByCodeAndHashedPassword()
        {
            // The admin account with password abc123 must already exist in the test database.
            // GetHash runs before the call, so Get receives the hash rather than the password.
            User admin = new UserDAL().Get("admin", Common._DataFun._String.GetHash("abc123"), out bool found);
            Assert.True(found);
            Assert.False(string.IsNullOrEmpty(admin.CharactorNo));
            new UserDAL().Get("admin", Common._DataFun._String.GetHash("wrong"), out found);
            Assert.False(found);
        }

        [Fact]
        public void UnpaidStockInsAreSummedThroughTempTables()
        {
            Guid rec = Guid.NewGuid(), mtr = Guid.NewGuid(), sid = Guid.NewGuid(), po = Guid.NewGuid(), pod = Guid.NewGuid();
            string bill = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TestEnv.Sql("INSERT INTO MD.Supplier (SID, SCode, SName, IsAudit) VALUES (@s, @c, '甲', 1)", "@s", sid, "@c", bill);
            TestEnv.Sql("INSERT INTO MD.Material (MtrID, MtrCode, MtrName, SID, IsAudit) VALUES (@m, @c, '料', @s, 1)", "@m", mtr, "@c", bill, "@s", sid);
            TestEnv.Sql("INSERT INTO MD.MtrPrice (PID, MtrID, Price, IsAudit) VALUES (NEWID(), @m, 2.5, 1)", "@m", mtr);
            TestEnv.Sql("INSERT INTO BL.PurchaseOrder (POID, BillNo, PaymentCycle, Currency) VALUES (@p, @b, 30, 'RMB')", "@p", po, "@b", bill);
            TestEnv.Sql("INSERT INTO BL.PurchaseOrderDetail (DetailID, POID, MtrID) VALUES (@d, @p, @m)", "@d", pod, "@p", po, "@m", mtr);
            // The record's ModifyTime of now falls inside the window of one hour either side that
            // is passed to Get below.
            TestEnv.Sql("INSERT INTO BL.MtrStockInRec (RecID, BillNo, StockCode, ConfirmStatus, CreateListStatus, ModifyTime) VALUES (@r, @b, 'S1', 1, 0, @t)", "@r", rec, "@b", bill, "@t", DateTime.Now);
            foreach (decimal qty in new[] { 3m, 4m })
            {
                Guid sn = Guid.NewGuid();
                TestEnv.Sql("INSERT INTO BL.MtrStockInRecDetail (DetailID, RecID, SNID, MtrID) VALUES (NEWID(), @r, @sn, @m)", "@r", rec, "@sn", sn, "@m", mtr);
                TestEnv.Sql("INSERT INTO MtrLablePrint (SNID, SN, Qty, PODetailID) VALUES (@sn, 'SN', @q, @d)", "@sn", sn, "@q", qty, "@d", pod);
            }
            var row = new MtrStkInNoPayQueryDAL().Get(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), bill).Single();
            // The two labels' quantities, 3 and 4, at the price 2.5 give 2.5 × 7 = 17.5. Both
            // stock-in lines must therefore be summed into the single row returned for the bill.
            Assert.Equal(17.5m, row.Amount);
        }

        [Fact]
        public void DuplicateKeyReachesTheCallerAsSqlException()
        {
            string code = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TestEnv.Sql("INSERT INTO PrdStdInfo (PrdCode, PrdName) VALUES (@c, 'x')", "@c", code);
            // The first insert has already succeeded, so the second with the same PrdCode must
            // fail. It must reach the caller as a SqlException with 2627, SQL Server's number for
            // a primary or unique key violation.
            var ex = Assert.Throws<SqlException>(() => TestEnv.Sql("INSERT INTO PrdStdInfo (PrdCode, PrdName) VALUES (@c, 'y')", "@c", code));
            Assert.Equal(2627, ex.Number);
        }

        [Fact]
        public void DeletingAHeaderTakesItsLinesWithIt()
        {
            Guid id = Guid.NewGuid();
            // Each key is a table and its key column separated by '|'. The detail table is named
            // by adding Detail to the header table's name, and one id is used for every pair.
            var deletes = new Dictionary<string, Func<bool>>
            {
                { "BL.SalesFocus|SFID", () => new SalesFocusDAL().Delete(new SalesFocus { SFID = id }) },
                { "BL.MtrRequirement|ReqID", () => new MtrRequirementDAL().Delete(new MtrRequirement { ReqID = id }) },
                { "BL.PurchaseOrder|POID", () => new PurchaseOrderDAL().Delete(new PurchaseOrder { POID = id }) },
                { "BL.SalesOrder|SOID", () => new SalesOrderDAL().Delete(new SalesOrder { SOID = id }) },
                { "MD.PBOM|BID", () => new PBOMDAL().Delete(new PBOM { BID = id }) },
                { "BL.WarningNotice|WarnID", () => new WarningNoticeDAL().Delete(new WarningNotice { WarnID = id }) },
            };
            foreach (var delete in deletes)
            {
                string[] t = delete.Key.Split('|');
                // The header row and one detail row go in as a single batch of two statements,
                // with only the key column filled.
                TestEnv.Sql(string.Format("INSERT INTO {0} ({1}) VALUES (@id); INSERT INTO {0}Detail ({1}) VALUES (@id)", t[0], t[1]), "@id", id);
                Assert.True(delete.Value());
                // After Delete returns true, no detail row may remain under the id.
                Assert.Equal(0, TestEnv.Sql(string.Format("SELECT COUNT(*) FROM {0}Detail WHERE {1} = @id", t[0], t[1]), "@id", id));
            }
        }
    }
}
