/*
 * Drives the material payables and product receivables screens end to end against the shared test
 * database. Rows are seeded with raw SQL through QueryKit, a screen is opened through its menu
 * handler, and its query and toolbar handlers are called before the bound rows and the recorded
 * message boxes are checked. The payable tests build pay lists from confirmed stock-ins and then
 * walk one list through its four status steps; the receivables tests do the same for stock-outs
 * and returns. Each test keys its rows on the value of QueryKit.U() and, where screens filter by
 * date, on a random minute from Slot. dlg.Messages is cleared between actions, so each assert sees
 * only the last action's boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.App.Query.MtrStockIn;
using IXTADOR.WMS.App.Query.StockIn;
using IXTADOR.WMS.Entity.Query.MtrStockIn;
using IXTADOR.WMS.Entity.Query.StockOut;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// The db collection keeps these tests from running in parallel with the other classes in the
    /// same collection that share the database.
    /// </summary>
    [Collection("db")]
    public class FinanceScreensTests
    {
        /// <summary>A minute of its own in 2020, so the screens' date range holds only this test's rows.</summary>
        private static DateTime Slot()
        {
            // Next(500000) draws at most 499,999 minutes, about 347 days, so the slot always falls
            // inside 2020; seeding from a fresh Guid rather than the clock makes two calls in the
            // same instant unlikely to share a seed.
            return new DateTime(2020, 1, 1).AddMinutes(new Random(Guid.NewGuid().GetHashCode()).Next(500000));
        }

        private static List<T> Rows<T>(Form f)
        {
            // Reads the rows bound to the screen's bsMain binding source, in their current order,
            // cast to the screen's row type; the cast throws if T does not match.
            return TestEnv.Field<BindingSource>(f, "bsMain").List.Cast<T>().ToList();
        }

        /// <summary>A confirmed (or not) material stock-in of supplier sName: one label of 4 at price 2.5.</summary>
        private static void MtrStockIn(string billNo, string sName, DateTime time, bool confirmed)
        {
            // sid keys the supplier, poId and poDetailId the purchase order and its line, and
            // recId the stock-in record; poDetailId is also passed to QueryKit.Material.
            Guid sid = Guid.NewGuid(), poId = Guid.NewGuid(), poDetailId = Guid.NewGuid(), recId = Guid.NewGuid();
            QueryKit.Exec("INSERT INTO MD.Supplier (SID, SCode, SName, IsAudit) VALUES (@p0, @p1, @p1, 1)", sid, sName);
            // Item1 of the result goes in below as the material id and Item2 as the detail row's
            // SNID.
            var m = QueryKit.Material(billNo, sid, poDetailId);
            QueryKit.Exec("INSERT INTO MD.MtrPrice (PID, MtrID, Price, IsAudit) VALUES (@p0, @p1, 2.5, 1)", Guid.NewGuid(), m.Item1);
            QueryKit.Exec("INSERT INTO BL.PurchaseOrder (POID, BillNo, Currency, PaymentCycle, IsAudit) VALUES (@p0, @p1, 'RMB', 30, 1)", poId, "PO" + billNo);
            // Price 2.5 and purchase quantity 4 give each stock-in 4 × 2.5 = 10, the amount the
            // first test expects in the detail grid.
            QueryKit.Exec("INSERT INTO BL.PurchaseOrderDetail (DetailID, POID, MtrID, Price, PurchaseQty) VALUES (@p0, @p1, @p2, 2.5, 4)", poDetailId, poId, m.Item1);
            // ConfirmStatus takes the confirmed flag and CreateListStatus starts false, so each
            // record starts out not yet part of a pay list.
            QueryKit.Exec("INSERT INTO BL.MtrStockInRec (RecID, BillNo, StockCode, ModifyTime, UserID, ConfirmStatus, CreateListStatus) VALUES (@p0, @p1, 'M1', @p2, 'admin', @p3, @p4)",
                recId, billNo, time, confirmed, false);
            QueryKit.Exec("INSERT INTO BL.MtrStockInRecDetail (DetailID, RecID, SNID, MtrID) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid(), recId, m.Item2, m.Item1);
        }

        [Fact]
        public void TwoUnpaidStockInsMakeOnePayListThatListsThemAsItsDetails()
        {
            string u = QueryKit.U();
            DateTime t = Slot();
            // A and B are confirmed and one second apart; C is unconfirmed, so the no-pay query
            // below returns only A and B.
            MtrStockIn(u + "A", u + "S", t, true);
            MtrStockIn(u + "B", u + "S", t.AddSeconds(1), true);
            MtrStockIn(u + "C", u + "S", t.AddSeconds(2), false);
            QueryKit.With<FrmMtrStkInNoPayQuery>("tsmiStkInNoPay_Click", (f, dlg) =>
            {
                // The range t − 1 s to t + 3 s covers all three records and, with Slot's random
                // minute, very little else.
                QueryKit.Range(f, t.AddSeconds(-1), t.AddSeconds(3));
                QueryKit.Query(f);
                Assert.Equal(new[] { u + "A", u + "B" }, QueryKit.Col(f, "BillNo").OrderBy(b => b));
                // The detail grid holds one amount, 10, from 4 × 2.5.
                Assert.Equal(new[] { "10.0" }, QueryKit.Col(f, "Amount", "dgvDetail").Select(a => decimal.Parse(a).ToString("0.0")));
                TestEnv.Call(f, "btnCreateList_Click", null, null);
                Assert.Equal(new[] { "确认用勾选的入库单生成付款单？", "付款单已生成！" }, dlg.Messages);
                dlg.Messages.Clear();
                // After the list is made the same query returns nothing, so records already in a
                // pay list drop out of this screen.
                QueryKit.Query(f);
                Assert.Empty(QueryKit.Col(f, "BillNo"));
            });
            QueryKit.With<FrmMtrPayListInfo>("tsmiMtrPayLIstInfo_Click", (f, dlg) =>
            {
                // The pay list is created now, not at the slot time, so the range sits around
                // DateTime.Now.
                QueryKit.Range(f, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
                QueryKit.Query(f, "txtSName", u + "S");
                MtrPayInfo list = Assert.Single(Rows<MtrPayInfo>(f));
                // One list for the supplier adds both confirmed stock-ins, 10 + 10 = 20, and a new
                // list starts at ListStatus 0.
                Assert.Equal(20m, list.Amount);
                Assert.Equal(0, list.ListStatus);
                Assert.Equal(new[] { u + "A", u + "B" }, QueryKit.Col(f, "BillNo", "dgvDetail").OrderBy(b => b));
            });
        }

        private static void PayList(string sName, int status)
        {
            // Inserts a pay list of amount 10 stamped now at the given ListStatus; the tests find
            // it by SName alone.
            QueryKit.Exec("INSERT INTO MtrPayInfo (RowID, SName, Amount, Currency, PayTime, OpUserID, OpTime, ListStatus) VALUES (@p0, @p1, 10, 'RMB', @p2, 'admin', @p2, @p3)",
                Guid.NewGuid(), sName, DateTime.Now, status);
        }

        /// <summary>Ticks every listed row, clicks a status-step button and returns the message boxes it showed.</summary>
        private static List<string> Step(Form f, string button, Dialogs dlg)
        {
            foreach (object row in TestEnv.Field<BindingSource>(f, "bsMain").List)
            {
                // IsSelected is set by reflection because the rows are only typed as object here;
                // every listed row gets ticked, so callers query narrowly first.
                row.GetType().GetProperty("IsSelected").SetValue(row, true);
            }
            // Clearing before the click and copying after means the returned list holds only this
            // click's message boxes.
            dlg.Messages.Clear();
            TestEnv.Call(f, button, null, null);
            List<string> shown = dlg.Messages.ToList();
            dlg.Messages.Clear();
            return shown;
        }

        [Fact]
        public void PayListsGoThroughAuditInvoicePaymentAuditAndPayInThatOrder()
        {
            string u = QueryKit.U();
            PayList(u, 0);
            QueryKit.With<FrmMtrPayListInfo>("tsmiMtrPayLIstInfo_Click", (f, dlg) =>
            {
                // txtInfo is filled once here; the final asserts expect the invoice and pay steps
                // to copy this text into InvoiceInfo and PayInfo.
                QueryKit.Query(f, "txtSName", u, "txtInfo", "INV-" + u);
                // Paying a list still at status 0 is refused with a single message and the status
                // stays 0, so a step cannot be skipped.
                Assert.Equal(new[] { "勾选的付款单不在此步骤！" }, Step(f, "btnPay_Click", dlg));
                Assert.Equal(0, Rows<MtrPayInfo>(f).Single().ListStatus);
                string[] steps = { "btnAuditList_Click", "btnInvoice_Click", "btnAuditPay_Click", "btnPay_Click" };
                // Each step moves the ticked list up by one: list audit to 1, invoice to 2,
                // payment audit to 3, pay to 4; Last is taken because a step may show a
                // confirmation box first.
                for (int i = 0; i < steps.Length; i++)
                {
                    Assert.Equal("处理完成！", Step(f, steps[i], dlg).Last());
                    Assert.Equal(i + 1, Rows<MtrPayInfo>(f).Single().ListStatus);
                }
                MtrPayInfo done = Rows<MtrPayInfo>(f).Single();
                Assert.Equal("已完成付款流程", done.ListStatusStr);
                Assert.Equal("INV-" + u, done.InvoiceInfo);
                Assert.Equal("INV-" + u, done.PayInfo);
                Assert.Equal("admin", done.OpPayInfoUserID);
            });
        }

        [Fact]
        public void ATickClickedInTheGridCountsForTheToolbarButtonClickedNext()
        {
            string u = QueryKit.U();
            PayList(u, 0);
            QueryKit.With<FrmMtrPayListInfo>("tsmiMtrPayLIstInfo_Click", (f, dlg) =>
            {
                TestEnv.Field<TextBox>(f, "txtSName").Text = u;
                TestEnv.Field<Button>(f, "btnQuery").PerformClick();
                // As a click on the check box does under Mono: edit mode, the toggled edited value, the dirty notice.
                DataGridView grid = TestEnv.Field<DataGridView>(f, "dgvMain");
                var cell = (DataGridViewCheckBoxCell)grid.Rows[0].Cells["IsSelected"];
                grid.CurrentCell = cell;
                grid.BeginEdit(false);
                cell.EditingCellFormattedValue = true;
                cell.EditingCellValueChanged = true;
                grid.NotifyCurrentCellDirty(true);
                // The toolbar button is clicked while the edit is still pending; the confirmation
                // and completion messages and status 1 show the tick was counted.
                TestEnv.Field<ToolStripButton>(f, "btnAuditList").PerformClick();
                Assert.Equal(new[] { "确认处理勾选的付款单？", "处理完成！" }, dlg.Messages);
                dlg.Messages.Clear();
                Assert.Equal(1, Rows<MtrPayInfo>(f).Single().ListStatus);
            });
        }

        [Fact]
        public void AFailedStepRollsBackTheWholeAction()
        {
            string u = QueryKit.U();
            PayList(u, 0);
            PayList(u, 0);
            QueryKit.With<FrmMtrPayListInfo>("tsmiMtrPayLIstInfo_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtSName", u);
                // The screen's copies of both lists still show status 0 when the second is changed
                // behind its back.
                Assert.Equal(2, Rows<MtrPayInfo>(f).Count);
                // Someone else audits the second list after this screen loaded it.
                QueryKit.Exec("UPDATE MtrPayInfo SET ListStatus = 1 WHERE RowID = @p0", Rows<MtrPayInfo>(f)[1].RowID);
                // The audit finds the second list no longer at status 0 and reports that the lists
                // changed.
                Assert.Equal("付款单已变化，请重新查询！", Step(f, "btnAuditList_Click", dlg).Last());
                // After the re-query the statuses are 0 and 1, so the first list was not audited
                // even though it was still valid.
                Assert.Equal(new[] { 0, 1 }, Rows<MtrPayInfo>(f).Select(p => p.ListStatus).OrderBy(s => s));
                // No row has AuditListUserID set, so the first list's audit was undone together
                // with the failed one.
                Assert.Equal(0, Convert.ToInt32(QueryKit.Scalar("SELECT COUNT(*) FROM MtrPayInfo WHERE SName = @p0 AND AuditListUserID IS NOT NULL", u)));
            });
        }

        [Fact]
        public void StockOutsAndReturnsMakeOneReceivablesListThatListsThem()
        {
            string u = QueryKit.U();
            DateTime t = Slot();
            QueryKit.Exec("INSERT INTO MD.Customer (SID, SCode, SName, Currency, PaymentCycle, IsAudit) VALUES (@p0, @p1, @p1, 'RMB', 30, 1)", Guid.NewGuid(), u + "C");
            QueryKit.Exec("INSERT INTO MD.PrdPrice (PID, PrdCode, Price, IsAudit) VALUES (@p0, @p1, 3, 1)", Guid.NewGuid(), u + "P");
            // Two categories in one stock-out at time t, quantities 4 and 5 of the same product;
            // the asserts expect their bill numbers as u-0 and u-1, and cats keeps their ids for
            // the check after the screen closes.
            Guid[] cats = QueryKit.StockOut(u, u + "C", t, Tuple.Create(u + "P", 4), Tuple.Create(u + "P", 5));
            // This stock-out for the same customer lies two days before t, outside the range
            // below, so it must not be listed.
            QueryKit.StockOut(u + "X", u + "C", t.AddDays(-2), Tuple.Create(u + "P", 6));
            Guid ret = Guid.NewGuid();
            // The audited return of quantity 2 at price 3 takes 6 off the list: 4 × 3 + 5 × 3 − 2
            // × 3 = 21, the amount asserted on the list later.
            QueryKit.Exec("INSERT INTO PrdReturnGoods (RowID, Customer, SCode, BillNo, Qty, PrdCode, OpUserID, OpTime, AuditStatus, ReceivablesStatus) VALUES (@p0, @p1, @p1, @p2, 2, @p3, 'admin', @p4, @p5, @p6)",
                ret, u + "C", u + "R", u + "P", t, true, false);
            QueryKit.With<FrmPrdStkOutReceivablesQuery>("tsmiReceivablesQuery_Click", (f, dlg) =>
            {
                QueryKit.Range(f, t.AddSeconds(-1), t.AddSeconds(1));
                QueryKit.Query(f);
                List<PrdReceivablesDetail> rows = Rows<PrdReceivablesDetail>(f);
                // Audited returns are listed whatever the dates; only this test's rows stay ticked.
                rows.ForEach(p => p.IsSelected = p.Customer == u + "C");
                Assert.Equal(new[] { u + "-0", u + "-1", u + "R" }, rows.Where(p => p.IsSelected).Select(p => p.StkOutBillNo).OrderBy(b => b));
                // Moving bsMain's position to u-0 makes the detail grid show that category alone:
                // 4 × 3 = 12.
                TestEnv.Field<BindingSource>(f, "bsMain").Position = rows.FindIndex(p => p.StkOutBillNo == u + "-0");
                Assert.Equal(new[] { "12" }, QueryKit.Col(f, "Amount", "dgvDetail").Select(a => decimal.Parse(a).ToString("0")));
                TestEnv.Call(f, "btnCreateList_Click", null, null);
                Assert.Equal(new[] { "确认用勾选的记录生成对账单？", "对账单已生成！" }, dlg.Messages);
                dlg.Messages.Clear();
                QueryKit.Query(f);
                // After the list is made, this customer's rows no longer appear in the receivables
                // query.
                Assert.DoesNotContain(u + "C", Rows<PrdReceivablesDetail>(f).Select(p => p.Customer));
            });
            // The first category is flagged as listed in the database, not only hidden from the
            // screen.
            Assert.Equal(1, Convert.ToInt32(QueryKit.Scalar("SELECT COUNT(*) FROM StockOutPlanCat WHERE CatID = @p0 AND CreateListStatus = 1", cats[0])));
            QueryKit.With<FrmPrdReceivablesInfo>("tsmiReceivablesListQuery_Click", (f, dlg) =>
            {
                QueryKit.Range(f, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
                QueryKit.Query(f, "txtCustomer", u + "C");
                PrdReceivablesInfo list = Assert.Single(Rows<PrdReceivablesInfo>(f));
                Assert.Equal(21m, list.Amount);
                Assert.Equal(new[] { u + "-0", u + "-1", u + "R" }, QueryKit.Col(f, "StkOutBillNo", "dgvDetail").OrderBy(b => b));
            });
        }

        [Fact]
        public void ReceivablesListsGoThroughAuditBillingAuditInvoiceAndReceiptInThatOrder()
        {
            string u = QueryKit.U();
            // A receivables list at status 0, stamped now, that the test finds by customer.
            QueryKit.Exec("INSERT INTO PrdReceivablesInfo (RowID, Customer, Amount, Currency, CreditingTime, OpUserID, OpTime, ListStatus) VALUES (@p0, @p1, 10, 'RMB', @p2, 'admin', @p2, 0)",
                Guid.NewGuid(), u, DateTime.Now);
            QueryKit.With<FrmPrdReceivablesInfo>("tsmiReceivablesListQuery_Click", (f, dlg) =>
            {
                QueryKit.Query(f, "txtCustomer", u, "txtInfo", "INV-" + u);
                // Invoicing a list still at status 0 is refused and the status stays 0.
                Assert.Equal(new[] { "勾选的对账单不在此步骤！" }, Step(f, "btnInvoice_Click", dlg));
                Assert.Equal(0, Rows<PrdReceivablesInfo>(f).Single().ListStatus);
                // The steps move the list 0 → 1 → 2 → 3 → 4: list audit, billing audit, invoice,
                // receipt.
                string[] steps = { "btnAuditList_Click", "btnAuditBilling_Click", "btnInvoice_Click", "btnReceived_Click" };
                for (int i = 0; i < steps.Length; i++)
                {
                    Assert.Equal("处理完成！", Step(f, steps[i], dlg).Last());
                    Assert.Equal(i + 1, Rows<PrdReceivablesInfo>(f).Single().ListStatus);
                }
                PrdReceivablesInfo done = Rows<PrdReceivablesInfo>(f).Single();
                // The final status text, and the txtInfo text copied into both InvoiceInfo and
                // ReceivablesInfo.
                Assert.Equal("已完成收款流程", done.ListStatusStr);
                Assert.Equal("INV-" + u, done.InvoiceInfo);
                Assert.Equal("INV-" + u, done.ReceivablesInfo);
            });
        }
    }
}
