/*
 * Seeds rows straight into the database with parameterized SQL, opens each query screen through
 * the main form's menu handler, sets its filters, runs its query and reads back grid cells to
 * check which rows the screen lists. QueryKit holds the shared helpers: Exec and Scalar open a new
 * connection per call from the DBCONN connection string, the seeding methods write linked parent
 * and child rows, and With signs in, reuses one FrmMain and fails the test if any recorded message
 * box is left over. Each test takes a fresh prefix from U and builds every code, bill and box
 * number from it, so its rows can be told apart from whatever else the database holds. Seeding
 * always happens before With. Some tests read the grid without clicking query, so they rely on
 * what the screen lists as soon as it opens.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.App.Query.FSMtrStock;
using IXTADOR.WMS.App.Query.StockIn;
using IXTADOR.WMS.App.Query.StockMgr;
using IXTADOR.WMS.App.Query.StockOut;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>Seeding, opening and driving the query screens.</summary>
    internal static class QueryKit
    {
        /// <summary>
        /// Taken once, when the class is first used, and set thirty minutes back, so seeded times
        /// lie before the moment any screen runs its query.
        /// </summary>
        public static readonly DateTime Now = DateTime.Now.AddMinutes(-30);

        public static string U()
        {
            // The "N" format gives 32 hex digits with no dashes, and only the first ten are kept,
            // so each call yields a short code that is very unlikely to repeat within a run.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>Runs one statement with @p0, @p1 ... bound to args (null as DBNull).</summary>
        public static void Exec(string sql, params object[] args)
        {
            // No connection or transaction is shared, so each statement stands alone and its rows
            // are written as soon as it runs.
            using (var cn = new SqlConnection(ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Parameter names follow the argument index, so the SQL must use @p0 for the
                    // first argument. A null value is swapped for DBNull because SqlClient treats
                    // a parameter whose Value is null as not supplied, and the statement would
                    // then fail.
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                }
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var cn = new SqlConnection(ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Unlike Exec, null arguments are not turned into DBNull here.
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }
                cn.Open();
                // ExecuteScalar returns the first column of the first row, null when there are no
                // rows, and DBNull when that value is NULL.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Static, so every test in the process shares it; it is created on the first With and is
        /// not closed here.
        /// </summary>
        private static FrmMain main;

        /// <summary>
        /// Signs in, opens the screen through the shown FrmMain's menu handler (one FrmMain for the run, as its
        /// clock thread outlives a test) and runs body on it, then closes the screen; message boxes are answered
        /// and recorded, and any the body leaves in the list fails the test.
        /// </summary>
        public static void With<T>(string handler, Action<T, Dialogs> body) where T : Form
        {
            // Sign-in runs on every call, before the screen is opened, not only when FrmMain is
            // first created.
            AppSession.SignIn();
            if (main == null)
            {
                main = new FrmMain();
                main.Show();
            }
            using (var dlg = new Dialogs())
            {
                // The handler is passed by name, such as "tsmiStockQuery_Click", and resolved on
                // the shared FrmMain.
                T f = AppSession.Open<T>(main, handler);
                try
                {
                    body(f, dlg);
                }
                finally
                {
                    // Closing in finally means a failing assertion inside body still closes the
                    // screen before the exception leaves With.
                    f.Close();
                }
                // This only runs when body finished without throwing, so it never hides the body's
                // own failure. Because it runs after Close, a message box raised while the screen
                // closes also fails the test.
                Assert.Empty(dlg.Messages);
            }
        }

        /// <summary>Fills the named filter boxes (name, text, ...) and clicks the query button.</summary>
        public static void Query(Form f, params string[] boxes)
        {
            // Arguments are read as name/text pairs, so a trailing odd name is ignored. Boxes that
            // are not named keep whatever text they already had. For example, ("txtMtrCode", "",
            // "txtUserID", "x") clears one box and fills another.
            for (int i = 0; i + 1 < boxes.Length; i += 2)
            {
                TestEnv.Field<TextBox>(f, boxes[i]).Text = boxes[i + 1];
            }
            // The query handler is invoked directly with a null sender and null event args,
            // without going through the button itself.
            TestEnv.Call(f, "btnQuery_Click", null, null);
        }

        public static void Range(Form f, DateTime from, DateTime to)
        {
            // DateTimePicker.Value throws ArgumentOutOfRangeException for dates outside the
            // picker's MinDate and MaxDate.
            TestEnv.Field<DateTimePicker>(f, "dtFrom").Value = from;
            TestEnv.Field<DateTimePicker>(f, "dtTo").Value = to;
        }

        /// <summary>The shown cell texts of one column.</summary>
        public static List<string> Col(Form f, string col, string grid = "dgvMain")
        {
            // Cells are read by column name across every row, in grid order. Convert.ToString
            // turns a null or DBNull cell into "", and a number such as 12 into "12".
            return TestEnv.Field<DataGridView>(f, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToString(r.Cells[col].Value)).ToList();
        }

        /// <summary>A stock-in bill (confirmed when confirmTime is set) with one box per qty; returns the box numbers.</summary>
        public static string[] InRec(string billNo, string prdCode, DateTime modify, DateTime? confirmTime, params int[] qtys)
        {
            // One master row, then one box row per quantity, linked through recId.
            Guid recId = Guid.NewGuid();
            // ConfirmStatus is bound to confirmTime.HasValue, so a bill counts as confirmed
            // exactly when a time is given; otherwise ConfirmTime is written as NULL through Exec.
            // BoxCount and TotalQty come from the quantities: 5 and 6 give 2 boxes and 11.
            Exec("INSERT INTO StockInRec (RecID, BillNo, PrdCode, Stock, ModifyTime, UserID, ConfirmStatus, ConfirmUserID, ConfirmTime, BoxCount, TotalQty) VALUES (@p0, @p1, @p2, 'W1', @p3, 'admin', @p4, 'admin', @p5, @p6, @p7)",
                recId, billNo, prdCode, modify, confirmTime.HasValue, confirmTime, qtys.Length, qtys.Sum());
            var boxes = new string[qtys.Length];
            for (int i = 0; i < qtys.Length; i++)
            {
                // Box numbers are the bill number plus a 0-based index, for example billNo-0 and
                // billNo-1, while ScanIdx counts from 1. Every box starts at position 'A-01' with
                // IsOut 0 and PosChangedTime equal to the modify time.
                boxes[i] = billNo + "-" + i;
                Exec("INSERT INTO StockInRecBoxDetail (RowID, RecID, BoxNo, ScanIdx, Qty, CurrentStockPos, PosChangedTime, IsOut) VALUES (@p0, @p1, @p2, @p3, @p4, 'A-01', @p5, 0)",
                    Guid.NewGuid(), recId, boxes[i], i + 1, qtys[i], modify);
            }
            return boxes;
        }

        public static void PrdStd(string prdCode, decimal low, decimal high, decimal expiredDays)
        {
            // @p0 fills both PrdCode and PrdName. The low and high stock limits and the expiry
            // days drive the safe-range and expiry tests.
            Exec("INSERT INTO PrdStdInfo (PrdCode, PrdName, LowStkQty, HighStkQty, StkExpiredDay) VALUES (@p0, @p0, @p1, @p2, @p3)", prdCode, low, high, expiredDays);
        }

        /// <summary>A material with its label (SN) and supplier; returns (MtrID, SNID).</summary>
        public static Tuple<Guid, Guid> Material(string mtrCode, Guid sid, Guid poDetailId)
        {
            // The material is audited, with its code reused as its name. Its label's SN is "SN"
            // plus the code, which is the text the tests look for in SN columns.
            Guid mtrId = Guid.NewGuid(), snId = Guid.NewGuid();
            Exec("INSERT INTO MD.Material (MtrID, MtrCode, MtrName, MtrSpec, SID, IsAudit) VALUES (@p0, @p1, @p1, 'S', @p2, 1)", mtrId, mtrCode, sid);
            Exec("INSERT INTO dbo.MtrLablePrint (SNID, SN, PrdCode, Qty, PODetailID) VALUES (@p0, @p1, 'P', 4, @p2)", snId, "SN" + mtrCode, poDetailId);
            // Item1 is the material id and Item2 is the label id; the tests use them as the MtrID
            // and SNID of detail rows.
            return Tuple.Create(mtrId, snId);
        }

        /// <summary>A stock-out plan for customer with one shipped category per (prdCode, qty); returns the category ids.</summary>
        public static Guid[] StockOut(string billNo, string customer, DateTime time, params Tuple<string, int>[] lines)
        {
            Guid recId = Guid.NewGuid();
            // The plan row is written with RecStatus 1. Each line then gets its own category, with
            // StkOutBillNo set to billNo-i and the stock-out time.
            Exec("INSERT INTO StockOutPlan (RecID, BillNo, Customer, RecStatus) VALUES (@p0, @p1, @p2, 1)", recId, billNo, customer);
            var cats = new Guid[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                Guid catId = cats[i] = Guid.NewGuid(), rowId = Guid.NewGuid();
                Exec("INSERT INTO StockOutPlanCat (CatID, RecID, CatName, StkOutBillNo, StkOutConfirmUserID, StkOutTime, CreateListStatus) VALUES (@p0, @p1, 'C', @p2, 'admin', @p3, 0)",
                    catId, recId, billNo + "-" + i, time);
                // The detail row id links the plan line to its prepared box, which is numbered
                // billNo-Bi and carries the same quantity. For example, lines (P1, 4) and (P2, 5)
                // give boxes billNo-B0 and billNo-B1.
                Exec("INSERT INTO StockOutPlanCatDetail (RowID, CatID, PrdCode, Qty) VALUES (@p0, @p1, @p2, @p3)", rowId, catId, lines[i].Item1, lines[i].Item2);
                Exec("INSERT INTO GoodsPrepareDetail (DtRowID, BoxNo, Qty) VALUES (@p0, @p1, @p2)", rowId, billNo + "-B" + i, lines[i].Item2);
            }
            return cats;
        }
    }

    /// <summary>
    /// xUnit does not run tests of the same named collection in parallel, so the tests here do not
    /// run at the same time as each other.
    /// </summary>
    [Collection("db")]
    public class QueryScreensTests
    {
        private static readonly DateTime Now = QueryKit.Now;

        [Fact]
        public void StockInRecordsFilterByProductAndShowTheBoxesOfTheCurrentBill()
        {
            string u = QueryKit.U();
            // Bill A holds two boxes, 5 and 6, of P1; bill B holds one box of P2. Neither bill is
            // confirmed.
            string[] boxes = QueryKit.InRec(u + "A", u + "P1", Now, null, 5, 6);
            QueryKit.InRec(u + "B", u + "P2", Now, null, 7);
            QueryKit.With<FrmStockInRecQuery>("tsmiStkInRecQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtPrdCode", u + "P1");
                Assert.Equal(new[] { u + "A" }, QueryKit.Col(f, "BillNo"));
                // The detail grid is sorted before comparing, so the test does not depend on the
                // order the screen lists the boxes.
                Assert.Equal(boxes, QueryKit.Col(f, "BoxNo", "dgvDetail").OrderBy(b => b));
            });
        }

        [Fact]
        public void ARequeryWithFewerRowsThanTheSelectedRowShowsTheNewRows()
        {
            string u = QueryKit.U();
            // All three bills carry the same product, so the first query lists three master rows.
            string[] boxes = QueryKit.InRec(u + "A", u + "P", Now, null, 1, 2);
            QueryKit.InRec(u + "B", u + "P", Now, null, 3);
            QueryKit.InRec(u + "C", u + "P", Now, null, 4);
            QueryKit.With<FrmStockInRecQuery>("tsmiStkInRecQuery_Click", (f, dlg) =>
            {
                DataGridView grid = TestEnv.Field<DataGridView>(f, "dgvMain");
                TestEnv.Field<TextBox>(f, "txtPrdCode").Text = u + "P";
                // Here the real button is clicked, which goes through its Click event rather than
                // calling the handler directly.
                TestEnv.Field<Button>(f, "btnQuery").PerformClick();
                // Selects the third row; the Rows indexer throws if the first query listed fewer
                // than three rows.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                // The product box is cleared so the second query filters by bill number alone and
                // returns one row, fewer than the index of the selected row.
                TestEnv.Field<TextBox>(f, "txtPrdCode").Text = "";
                TestEnv.Field<TextBox>(f, "txtBillNo").Text = u + "A";
                TestEnv.Field<Button>(f, "btnQuery").PerformClick();
                Assert.Equal(new[] { u + "A" }, QueryKit.Col(f, "BillNo"));
                Assert.Equal(boxes, QueryKit.Col(f, "BoxNo", "dgvDetail").OrderBy(b => b));
            });
        }

        [Fact]
        public void AQueryThatFindsNothingClearsTheDetailGrid()
        {
            string u = QueryKit.U();
            QueryKit.InRec(u + "A", u + "P", Now, null, 1, 2);
            QueryKit.With<FrmStockInRecQuery>("tsmiStkInRecQuery_Click", (f, dlg) =>
            {
                TestEnv.Field<TextBox>(f, "txtBillNo").Text = u + "A";
                TestEnv.Field<Button>(f, "btnQuery").PerformClick();
                // A's two boxes show in the detail grid before the empty query, so the next
                // assertions check that they are cleared.
                Assert.Equal(2, QueryKit.Col(f, "BoxNo", "dgvDetail").Count);
                // No bill has the Z suffix, so this query matches nothing.
                TestEnv.Field<TextBox>(f, "txtBillNo").Text = u + "Z";
                TestEnv.Field<Button>(f, "btnQuery").PerformClick();
                Assert.Empty(QueryKit.Col(f, "BillNo"));
                Assert.Empty(QueryKit.Col(f, "BoxNo", "dgvDetail"));
            });
        }

        [Fact]
        public void StockInDetailsListOneRowPerBoxOfTheBill()
        {
            string u = QueryKit.U();
            // These bills are confirmed, unlike those in the stock-in record tests above.
            string[] boxes = QueryKit.InRec(u + "A", u + "P", Now, Now, 5, 6);
            QueryKit.InRec(u + "B", u + "P", Now, Now, 7);
            QueryKit.With<FrmStockInDetailQuery>("tsmiStkInDtQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtBillNo", u + "A");
                Assert.Equal(boxes, QueryKit.Col(f, "BoxNo").OrderBy(b => b));
            });
        }

        [Fact]
        public void StockInSummaryTotalsTheProduct()
        {
            string u = QueryKit.U();
            // P1 gets 5 and 7 across two bills, so its total is 12; P2's 9 must not be added in.
            QueryKit.InRec(u + "A", u + "P1", Now, null, 5);
            QueryKit.InRec(u + "B", u + "P1", Now, null, 7);
            QueryKit.InRec(u + "C", u + "P2", Now, null, 9);
            QueryKit.With<FrmStockInSummaryQuery>("tsmiStkInSummaryQeury_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtPrdCode", u + "P1");
                Assert.Equal(new[] { u + "P1" }, QueryKit.Col(f, "PrdCode"));
                Assert.Equal(new[] { "12" }, QueryKit.Col(f, "TotalQty"));
            });
        }

        [Fact]
        public void StockOperationLogFiltersByBillNo()
        {
            string u = QueryKit.U();
            foreach (string bill in new[] { u + "A", u + "A", u + "B" })
            {
                // Two log rows for bill A and one for B. Each BoxNo gets its own extra code, and
                // StkInRowID is a fresh id not tied to any seeded box.
                QueryKit.Exec("INSERT INTO StkOpLog (LogID, BillNo, PrdCode, BoxNo, Qty, StkInRowID, OpType, UserID, BizTime) VALUES (@p0, @p1, 'P', @p2, 3, @p3, 1, 'admin', @p4)",
                    Guid.NewGuid(), bill, bill + QueryKit.U(), Guid.NewGuid(), Now);
            }
            QueryKit.With<FrmStkProcessLogQuery>("tsmiStkProcessLog_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtBillNo", u + "A");
                Assert.Equal(new[] { u + "A", u + "A" }, QueryKit.Col(f, "BillNo"));
            });
        }

        [Fact]
        public void MaterialStockInRecordsFilterByBillNoWithTheirLabels()
        {
            string u = QueryKit.U();
            // Both bills point at the same material and label, so filtering by bill A must give
            // one master row and that label's SN once.
            var m = QueryKit.Material(u, Guid.NewGuid(), Guid.NewGuid());
            foreach (string bill in new[] { u + "A", u + "B" })
            {
                Guid recId = Guid.NewGuid();
                QueryKit.Exec("INSERT INTO BL.MtrStockInRec (RecID, BillNo, StockCode, ModifyTime, UserID, ConfirmStatus, CreateListStatus) VALUES (@p0, @p1, 'M1', @p2, 'admin', 1, 0)", recId, bill, Now);
                QueryKit.Exec("INSERT INTO BL.MtrStockInRecDetail (DetailID, RecID, SNID, MtrID, StkPos) VALUES (@p0, @p1, @p2, @p3, 'R1')", Guid.NewGuid(), recId, m.Item2, m.Item1);
            }
            QueryKit.With<FrmMtrStockInRecQuery>("tsmiMtrInRec_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtBillNo", u + "A");
                Assert.Equal(new[] { u + "A" }, QueryKit.Col(f, "BillNo"));
                Assert.Equal(new[] { "SN" + u }, QueryKit.Col(f, "SN", "dgvDetail"));
            });
        }

        [Fact]
        public void MaterialReturnsFilterByReturnNoWithTheirDetails()
        {
            string u = QueryKit.U();
            // Both returns share one material and label; only return A and its single detail
            // should be listed.
            var m = QueryKit.Material(u, Guid.NewGuid(), Guid.NewGuid());
            foreach (string no in new[] { u + "A", u + "B" })
            {
                Guid recId = Guid.NewGuid();
                QueryKit.Exec("INSERT INTO BL.MtrReturn (RecID, ReturnNo, ReturnReson, UserID, ModifyTime) VALUES (@p0, @p1, 'bad', 'admin', @p2)", recId, no, Now);
                QueryKit.Exec("INSERT INTO BL.MtrReturnDetail (DetailID, RecID, MtrID, SNID, Qty) VALUES (@p0, @p1, @p2, @p3, 2)", Guid.NewGuid(), recId, m.Item1, m.Item2);
            }
            QueryKit.With<FrmMtrReturn>("tsmiMtrReturn_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtReturnNo", u + "A");
                Assert.Equal(new[] { u + "A" }, QueryKit.Col(f, "ReturnNo"));
                Assert.Equal(new[] { "SN" + u }, QueryKit.Col(f, "SN", "dgvDetail"));
            });
        }

        [Fact]
        public void MaterialStockOutsOfTheDateRangeWithTheirDetails()
        {
            string u = QueryKit.U();
            var m = QueryKit.Material(u, Guid.NewGuid(), Guid.NewGuid());
            // Bill A is dated now and bill B three days back. No query is run, so the test checks
            // the range the screen uses when it opens: it must include now but not three days ago.
            foreach (var bill in new[] { Tuple.Create(u + "A", Now), Tuple.Create(u + "B", Now.AddDays(-3)) })
            {
                Guid id = Guid.NewGuid();
                QueryKit.Exec("INSERT INTO BL.MtrStockOut (MSOID, MSNo, NewLineStock, UserID, ModifyTime, ConfirmStatus) VALUES (@p0, @p1, 'L1', 'admin', @p2, 1)", id, bill.Item1, bill.Item2);
                QueryKit.Exec("INSERT INTO BL.MtrStockOutDetail (DetailID, MSOID, SNID, MtrID, Qty) VALUES (@p0, @p1, @p2, @p3, 2)", Guid.NewGuid(), id, m.Item2, m.Item1);
            }
            QueryKit.With<FrmMtrOut>("tsmiMtrOut_Click", (f, dlg) =>
            {
                List<string> shown = QueryKit.Col(f, "MSNo");
                Assert.Contains(u + "A", shown);
                Assert.DoesNotContain(u + "B", shown);
                // Other rows may be listed too, so A's position is looked up before it is made
                // current; the detail grid must then follow to A's one label.
                TestEnv.Field<BindingSource>(f, "bsMain").Position = shown.IndexOf(u + "A");
                Assert.Equal(new[] { "SN" + u }, QueryKit.Col(f, "SN", "dgvDetail"));
            });
        }

        [Fact]
        public void MaterialRealTimeStockByMaterialCodeOrByTheProductsBom()
        {
            string u = QueryKit.U();
            var m1 = QueryKit.Material(u + "1", Guid.NewGuid(), Guid.NewGuid());
            var m2 = QueryKit.Material(u + "2", Guid.NewGuid(), Guid.NewGuid());
            // Both materials have 8 in real-time stock.
            foreach (var m in new[] { m1, m2 })
            {
                QueryKit.Exec("INSERT INTO BL.MtrRealTimeStock (StkID, MtrID, StkQty, UpdateTime, UserID) VALUES (@p0, @p1, 8, @p2, 'admin')", Guid.NewGuid(), m.Item1, Now);
            }
            Guid bid = Guid.NewGuid();
            QueryKit.PrdStd(u + "P", 0, 100, 30);
            QueryKit.Exec("INSERT INTO MD.PBOM (BID, PrdCode, IsAudit, IsAble) VALUES (@p0, @p1, 1, 1)", bid, u + "P");
            // The product's audited, enabled BOM holds only the second material.
            QueryKit.Exec("INSERT INTO MD.PBOMDetail (DetailID, BID, MtrID) VALUES (@p0, @p1, @p2)", Guid.NewGuid(), bid, m2.Item1);
            QueryKit.With<FrmMtrRealTime>("tsmiMtrRealTimeStock_Click", (f, dlg) =>
            {
                // Matching u1 must not also match u2, even though both codes share the prefix.
                QueryKit.Query(f, "txtMtrCode", u + "1");
                Assert.Equal(new[] { u + "1" }, QueryKit.Col(f, "MtrCode"));
                // The material box still holds u1 from the first query, because Query sets only
                // the boxes it is given, yet only the BOM's material u2 is expected.
                QueryKit.Query(f, "txtPrdCode", u + "P");
                Assert.Equal(new[] { u + "2" }, QueryKit.Col(f, "MtrCode"));
            });
        }

        [Fact]
        public void StockOutDetailsFilterByProduct()
        {
            string u = QueryKit.U();
            // One plan with two lines makes boxes u-B0 for P1 and u-B1 for P2.
            QueryKit.StockOut(u, u + "C", Now, Tuple.Create(u + "P1", 4), Tuple.Create(u + "P2", 5));
            QueryKit.With<FrmStockOutQuery>("tsmiStkOutDetailQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtPrdCode", u + "P1");
                Assert.Equal(new[] { u + "-B0" }, QueryKit.Col(f, "BoxNo"));
            });
        }

        [Fact]
        public void StockOutSummaryTotalsTheCustomersProducts()
        {
            string u = QueryKit.U();
            QueryKit.PrdStd(u + "P", 0, 100, 30);
            // Customer C1 has two categories of P, 4 and 5, and C2 has one of 6. A single row of 9
            // is expected, so C1's categories are summed and C2's are left out.
            QueryKit.StockOut(u + "X", u + "C1", Now, Tuple.Create(u + "P", 4), Tuple.Create(u + "P", 5));
            QueryKit.StockOut(u + "Y", u + "C2", Now, Tuple.Create(u + "P", 6));
            QueryKit.With<FrmStockOutSummaryQuery>("tsmiStkOutSummaryQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtCustomer", u + "C1");
                Assert.Equal(new[] { "9" }, QueryKit.Col(f, "Qty"));
            });
        }

        [Fact]
        public void ExpiredStockListsBoxesPastTheProductsDays()
        {
            string u = QueryKit.U();
            // The product expires after 10 days. Both bills have ModifyTime now and differ only in
            // ConfirmTime, 11 days ago against 5, so expiry is judged from the confirm time.
            QueryKit.PrdStd(u + "P", 0, 100, 10);
            string[] old = QueryKit.InRec(u + "A", u + "P", Now, DateTime.Now.AddDays(-11), 5);
            string[] fresh = QueryKit.InRec(u + "B", u + "P", Now, DateTime.Now.AddDays(-5), 5);
            QueryKit.With<FrmStockExpiredQuery>("tsmiStockExpiredQuery_Click", (f, dlg) =>
            {
                List<string> shown = QueryKit.Col(f, "BoxNo");
                Assert.Contains(old[0], shown);
                Assert.DoesNotContain(fresh[0], shown);
            });
        }

        [Fact]
        public void ExpiryStartsAfterTheDaysAndEndsWithAConfirmedStockOut()
        {
            string u = QueryKit.U();
            QueryKit.PrdStd(u + "P", 0, 100, 10);
            // Five minutes either side of the ten-day limit: past is over the limit and notYet is
            // still within it.
            string[] past = QueryKit.InRec(u + "A", u + "P", Now, DateTime.Now.AddDays(-10).AddMinutes(-5), 1);
            string[] notYet = QueryKit.InRec(u + "B", u + "P", Now, DateTime.Now.AddDays(-10).AddMinutes(5), 1);
            string[] shipped = QueryKit.InRec(u + "C", u + "P", Now, DateTime.Now.AddDays(-20), 1);
            string[] pending = QueryKit.InRec(u + "D", u + "P", Now, DateTime.Now.AddDays(-20), 1);
            string[] returned = QueryKit.InRec(u + "E", u + "P", Now, DateTime.Now.AddDays(-20), 1);
            // Each tuple holds a box number, the stock-out record's ConfirmStatus and the detail's
            // IsReturn flag. Shipped has a confirmed out, pending an unconfirmed out, and returned
            // an unconfirmed out flagged as a return.
            foreach (var box in new[] { Tuple.Create(shipped[0], true, false), Tuple.Create(pending[0], false, false), Tuple.Create(returned[0], false, true) })
            {
                Guid outId = Guid.NewGuid();
                QueryKit.Exec("INSERT INTO StockOutRec (RecID, ConfirmStatus) VALUES (@p0, @p1)", outId, box.Item2);
                // The out detail is linked to the box's RowID by box number; box numbers are
                // unique per prefix, so one row is inserted.
                QueryKit.Exec("INSERT INTO StockOutRecDetail (RecID, BoxDtRowID, IsReturn) SELECT @p0, RowID, @p1 FROM StockInRecBoxDetail WHERE BoxNo = @p2", outId, box.Item3, box.Item1);
            }
            QueryKit.With<FrmStockExpiredQuery>("tsmiStockExpiredQuery_Click", (f, dlg) =>
            {
                List<string> shown = QueryKit.Col(f, "BoxNo");
                Assert.Contains(past[0], shown);
                // A box whose stock-out is not yet confirmed is still expected on the expired
                // list.
                Assert.Contains(pending[0], shown);
                Assert.DoesNotContain(notYet[0], shown);
                Assert.DoesNotContain(shipped[0], shown);
                Assert.DoesNotContain(returned[0], shown);
            });
        }

        [Fact]
        public void OutOfSafeRangeListsProductsBelowTheLowLimit()
        {
            string u = QueryKit.U();
            // Both products have limits of 10 to 20. P1 holds 5, below the range, and P2 holds 15,
            // within it.
            QueryKit.PrdStd(u + "P1", 10, 20, 30);
            QueryKit.PrdStd(u + "P2", 10, 20, 30);
            QueryKit.InRec(u + "A", u + "P1", Now, Now, 5);
            QueryKit.InRec(u + "B", u + "P2", Now, Now, 15);
            QueryKit.With<FrmStockOutOfSafeRangeQuery>("tsmiStockOutOfSafeRangeQuery_Click", (f, dlg) =>
            {
                List<string> shown = QueryKit.Col(f, "PrdCode");
                Assert.Contains(u + "P1", shown);
                Assert.DoesNotContain(u + "P2", shown);
            });
        }

        [Fact]
        public void SafeRangeIncludesItsLimitsAndCountsOnlyConfirmedBoxesInStock()
        {
            string u = QueryKit.U();
            // Lo and Hi sit exactly on the limits and must not be listed; Under (9) and Over (21)
            // fall outside and must be.
            var totals = new Dictionary<string, int> { { "Lo", 10 }, { "Hi", 20 }, { "Under", 9 }, { "Over", 21 } };
            foreach (var t in totals)
            {
                QueryKit.PrdStd(u + t.Key, 10, 20, 30);
                QueryKit.InRec(u + t.Key + "A", u + t.Key, Now, Now, t.Value);
            }
            QueryKit.PrdStd(u + "Out", 10, 20, 30);
            // Out has 12 in one confirmed box still in stock. If the unconfirmed 30 or the 30
            // marked as out were counted, its total would be 42 or 72, above 20, and Out would be
            // listed.
            QueryKit.InRec(u + "OutA", u + "Out", Now, Now, 12);
            QueryKit.InRec(u + "OutB", u + "Out", Now, null, 30);
            string[] gone = QueryKit.InRec(u + "OutC", u + "Out", Now, Now, 30);
            QueryKit.Exec("UPDATE StockInRecBoxDetail SET IsOut = 1 WHERE BoxNo = @p0", gone[0]);
            QueryKit.With<FrmStockOutOfSafeRangeQuery>("tsmiStockOutOfSafeRangeQuery_Click", (f, dlg) =>
            {
                // Rows from other prefixes are dropped and the rest are sorted, so the comparison
                // is exact.
                List<string> shown = QueryKit.Col(f, "PrdCode").Where(p => p.StartsWith(u)).OrderBy(p => p).ToList();
                Assert.Equal(new[] { u + "Over", u + "Under" }, shown);
            });
        }

        [Fact]
        public void StockTotalsTheProductsBoxesInStock()
        {
            string u = QueryKit.U();
            QueryKit.PrdStd(u + "P1", 0, 100, 30);
            QueryKit.PrdStd(u + "P2", 0, 100, 30);
            // P1 has two confirmed boxes, 5 and 6, so its total is 11; P2's 7 is separate.
            QueryKit.InRec(u + "A", u + "P1", Now, Now, 5, 6);
            QueryKit.InRec(u + "B", u + "P2", Now, Now, 7);
            QueryKit.With<FrmStockQuery>("tsmiStockQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtPrdCode", u + "P1");
                Assert.Equal(new[] { u + "P1" }, QueryKit.Col(f, "PrdCode"));
                Assert.Equal(new[] { "11" }, QueryKit.Col(f, "TotalQty"));
            });
        }

        [Fact]
        public void StockDetailsFilterByConfirmTimeWhenTicked()
        {
            string u = QueryKit.U();
            string[] recent = QueryKit.InRec(u + "A", u + "P", Now, Now, 5);
            string[] old = QueryKit.InRec(u + "B", u + "P", Now, Now.AddDays(-5), 6);
            QueryKit.With<FrmStockDetailQuery>("tsmiStockDetailQuery_Click", (f, dlg) =>
            {
                // With the time filter on, the screen's default date range must keep the bill
                // confirmed now and drop the one confirmed five days back.
                TestEnv.Field<CheckBox>(f, "chkUseTime").Checked = true;
                QueryKit.Query(f, "txtPrdCode", u + "P");
                Assert.Equal(recent, QueryKit.Col(f, "BoxNo"));
            });
        }

        [Fact]
        public void BoxInRecordsFilterByModel()
        {
            string u = QueryKit.U();
            BoxRec("BoxInRec", u + "M1", 10);
            BoxRec("BoxInRec", u + "M2", 5);
            QueryKit.With<FrmBoxInRecQuery>("tsmiBoxInRecQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtModel", u + "M1");
                Assert.Equal(new[] { u + "M1" }, QueryKit.Col(f, "Model"));
            });
        }

        [Fact]
        public void BoxOutRecordsFilterByModel()
        {
            string u = QueryKit.U();
            BoxRec("BoxOutRec", u + "M1", 10);
            BoxRec("BoxOutRec", u + "M2", 5);
            QueryKit.With<FrmBoxOutRecQuery>("tsmiBoxOutRecQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtModel", u + "M1");
                Assert.Equal(new[] { u + "M1" }, QueryKit.Col(f, "Model"));
            });
        }

        [Fact]
        public void BoxStockIsBoxesInLessBoxesOut()
        {
            string u = QueryKit.U();
            // M1 has 10 and 5 in and 3 out, so its stock is 12; M2's 4 belongs to another model.
            BoxRec("BoxInRec", u + "M1", 10);
            BoxRec("BoxInRec", u + "M1", 5);
            BoxRec("BoxOutRec", u + "M1", 3);
            BoxRec("BoxInRec", u + "M2", 4);
            QueryKit.With<FrmBoxStockQuery>("tsmiBoxStockQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtModel", u + "M1");
                Assert.Equal(new[] { u + "M1" }, QueryKit.Col(f, "Model"));
                Assert.Equal(new[] { "12" }, QueryKit.Col(f, "StkQty"));
            });
        }

        [Fact]
        public void FsMaterialStockRecordsFilterBySerialNumber()
        {
            string u = QueryKit.U();
            foreach (string sn in new[] { u + "A", u + "B" })
            {
                Guid snId = Guid.NewGuid();
                // Two labels, each with one IN operation, so filtering by label A must list just
                // A.
                QueryKit.Exec("INSERT INTO BL.FSMaterial (SNID, SN, NewMtrCode, PrdCode, ColorCode, Qty) VALUES (@p0, @p1, 'M-FS', 'P', 'C', 2)", snId, sn);
                QueryKit.Exec("INSERT INTO BL.FSMaterialStockOpeRec (SNID, OpeType, ModifyUserID, ModifyTime) VALUES (@p0, 'IN', 'admin', @p1)", snId, Now);
            }
            QueryKit.With<FrmFSMtrStockRecQuery>("tsmiFSMtrStockRecQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtSN", u + "A");
                Assert.Equal(new[] { u + "A" }, QueryKit.Col(f, "SN"));
            });
        }

        [Fact]
        public void FsMaterialInventoryFiltersByMaterialCodeOrUserWithItsInStockLabels()
        {
            string u = QueryKit.U();
            foreach (string code in new[] { u + "1", u + "2" })
            {
                Guid mtrId = Guid.NewGuid(), snId = Guid.NewGuid();
                QueryKit.Exec("INSERT INTO MD.Material (MtrID, MtrCode, MtrName, SID) VALUES (@p0, @p1, @p1, @p2)", mtrId, code, Guid.NewGuid());
                // Each material has 6 in stock under its own user code, made from the material
                // code plus "U".
                QueryKit.Exec("INSERT INTO BL.FSMaterialStock (MtrID, StkQty, UserID) VALUES (@p0, 6, @p1)", mtrId, code + "U");
                // The new code is the material code plus "-FS", which is what the NewMtrCode
                // column is checked against.
                QueryKit.Exec("INSERT INTO BL.FSMaterial (SNID, SN, MtrID, NewMtrCode, PrdCode, ColorCode, Qty) VALUES (@p0, @p1, @p2, @p3, 'P', 'C', 6)", snId, "SN" + code, mtrId, code + "-FS");
                QueryKit.Exec("INSERT INTO BL.FSMaterialInStockRec (SNID, MtrID, StkPos, UserID, ModifyTime) VALUES (@p0, @p1, 'R1', 'admin', @p2)", snId, mtrId, Now);
            }
            QueryKit.With<FrmFSMtrInventoryQuery>("tsmiFSMtrInventoryQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtMtrCode", u + "1");
                Assert.Equal(new[] { u + "1-FS" }, QueryKit.Col(f, "NewMtrCode"));
                Assert.Equal(new[] { "SN" + u + "1" }, QueryKit.Col(f, "SN", "dgvDetail"));
                // The material box is cleared in the same call, so this query filters by user
                // alone and must return the second material.
                QueryKit.Query(f, "txtMtrCode", "", "txtUserID", u + "2U");
                Assert.Equal(new[] { u + "2-FS" }, QueryKit.Col(f, "NewMtrCode"));
            });
        }

        private static void BoxRec(string table, string model, int count)
        {
            // Table names cannot be bound as parameters, so the table is joined into the SQL text;
            // the callers here pass only BoxInRec or BoxOutRec. BoxNo is the model plus a fresh
            // code, so each call adds a distinct row.
            QueryKit.Exec("INSERT INTO " + table + " (RecID, Model, BoxCount, BoxNo, BizTime, UserID) VALUES (@p0, @p1, @p2, @p3, @p4, 'admin')",
                Guid.NewGuid(), model, count, model + QueryKit.U(), Now);
        }
    }
}
