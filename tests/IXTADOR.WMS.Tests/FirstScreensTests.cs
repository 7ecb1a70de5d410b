/*
 * Each test opens a screen as a tab of a freshly shown FrmMain, calls its click handlers by name,
 * and answers the modal info dialogs with fill-and-OK actions handed to Dialogs.On. The results
 * are checked three ways: the grid's cell values, the rows read back through the data-layer
 * classes, and the message boxes Dialogs collects. Export answers the screen's save dialog from a
 * timer and reads the written workbook back with NPOI. Codes and names come from Unique, so each
 * run works on its own suppliers, customers and products. The constructor signs the session in
 * before any screen opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.App.Mgr.MtrPriceMgr;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockIn;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// Suppliers, customers, product standards, product prices and product returns (J17, J20, J21, J22, J50),
    /// driven through the screens' own handlers.
    /// </summary>
    [Collection("db")]
    public class FirstScreensTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts signed in.
        /// </summary>
        public FirstScreensTests()
        {
            AppSession.SignIn();
        }

        /// <summary>
        /// Appends eight hex digits of a new Guid; for example, Unique("S") gives S followed by
        /// eight characters such as 3f2a9c1b.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Opens a screen through a shown FrmMain's menu handler, as a tab.</summary>
        private static T Open<T>(string handler) where T : Form
        {
            // Each call creates and shows a new main window, and the screen is opened through the
            // named menu handler so its own load path runs.
            var main = new FrmMain();
            main.Show();
            return AppSession.Open<T>(main, handler);
        }

        private static void Set(Form form, string control, string text) => TestEnv.Field<Control>(form, control).Text = text;

        private static void Pick(Form form, string combo, string text)
        {
            ComboBox cb = TestEnv.Field<ComboBox>(form, combo);
            // FindStringExact returns −1 when no item matches, which clears the selection instead
            // of throwing.
            cb.SelectedIndex = cb.FindStringExact(text);
        }

        /// <summary>
        /// Handlers are invoked by name with a null sender and empty event args.
        /// </summary>
        private static void Click(Form form, string handler) => TestEnv.Call(form, handler, null, EventArgs.Empty);

        /// <summary>Clicks the dialog's OK; closes it when OK refused, so the caller's ShowDialog returns.</summary>
        private static void Ok(Form dialog)
        {
            // When the OK handler refuses the input, DialogResult stays other than OK; closing the
            // dialog is what lets the ShowDialog that opened it return, so the test does not hang.
            Click(dialog, "btnOK_Click");
            if (dialog.DialogResult != DialogResult.OK)
            {
                dialog.Close();
            }
        }

        private static List<object> Column(Form screen, string column, string grid = "dgvMain") =>
            TestEnv.Field<DataGridView>(screen, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value).ToList();

        private static void Select<T>(Form screen, Func<T, bool> match)
        {
            BindingSource bs = TestEnv.Field<BindingSource>(screen, "bsMain");
            // The position becomes the index of the first row of type T that matches.
            bs.Position = bs.List.Cast<object>().ToList().FindIndex(o => o is T t && match(t));
            // DoEvents runs queued window messages, such as grid updates after the position
            // change, before the test reads the history grid.
            Application.DoEvents();
        }

        /// <summary>Runs the export handler, answering its SaveFileDialog with a new file; returns the sheet's rows as text.</summary>
        private static List<List<string>> Export(Form screen)
        {
            // A new file in the temp folder, for example export1a2b3c4d.xlsx.
            string path = Path.Combine(Path.GetTempPath(), Unique("export") + ".xlsx");
            // The export handler blocks inside a modal save dialog, so the answer must come from a
            // Forms timer whose ticks run in that dialog's message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The save dialog is found by the type name of its open form; until it appears the
                // tick does nothing and the timer keeps polling every 100 ms.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.EndsWith("CommonDialog+DialogForm"));
                if (box == null)
                {
                    return;
                }
                // Stopping first keeps a later tick from driving the dialog again while the save
                // click is still being handled.
                timer.Stop();
                // The form's owner field holds the dialog object whose file name box and save
                // button are driven here.
                object dlg = TestEnv.Field<object>(box, "owner");
                TestEnv.Field<ComboBox>(dlg, "fileNameComboBox").Text = path;
                TestEnv.Field<Button>(dlg, "openSaveButton").PerformClick();
            };
            timer.Start();
            Click(screen, "btnExport_Click");
            // The handler has returned, so the dialog is gone and the timer is no longer needed.
            timer.Dispose();
            using (FileStream fs = File.OpenRead(path))
            {
                ISheet sheet = new XSSFWorkbook(fs).GetSheetAt(0);
                var rows = new List<List<string>>();
                // LastRowNum is the zero-based index of the last row, so the loop is inclusive;
                // row 0 is the header row the tests compare.
                for (int i = 0; i <= sheet.LastRowNum; i++)
                {
                    // Each cell is turned into text with ToString, so numbers come back as strings
                    // such as "7".
                    rows.Add(sheet.GetRow(i).Cells.Select(c => c.ToString()).ToList());
                }
                return rows;
            }
        }

        /// <summary>
        /// Returns the filling action instead of filling directly, so the same fill serves the
        /// screen's add flow and the dialog built by hand in the duplicate-code test.
        /// </summary>
        private static Action<FrmSupplierInfo> FillSupplier(string code, string name) => f =>
        {
            Set(f, "txtSCode", code);
            Set(f, "txtSName", name);
            Set(f, "txtContractUser", "张三");
            Set(f, "txtAddr", "深圳");
            Pick(f, "cbCurrency", "RMB");
            Set(f, "txtPaymentCycle", "30");
            Set(f, "txtTaxRate", "13.5");
            Ok(f);
        };

        [Fact]
        public void J17_SupplierIsAddedEditedAuditedExportedAndDeleted()
        {
            string code = Unique("S");
            var screen = Open<FrmSupplierMgr>("tsmiSupplierMgr_Click");
            using (var dialogs = new Dialogs().On(FillSupplier(code, "甲供应商")))
            {
                // No message box during the add means the dialog accepted every field.
                Click(screen, "btnNew_Click");
                Assert.Empty(dialogs.Messages);
            }
            Assert.Contains(code, Column(screen, "SCode"));

            Set(screen, "txtSCode", code);
            Click(screen, "btnQuery_Click");
            Assert.Equal(new object[] { code }, Column(screen, "SCode"));
            // TaxRate comes back as the decimal 13.5 typed into the dialog.
            Assert.Equal(13.5m, Column(screen, "TaxRate").Single());

            using (new Dialogs().On<FrmSupplierInfo>(f => { Set(f, "txtSName", "乙供应商"); Ok(f); }))
            {
                Click(screen, "btnEdit_Click");
            }
            // The rename is read back through SupplierDAL, not from the grid.
            Assert.Equal("乙供应商", new SupplierDAL().Get(code).Single().SName);

            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnAudit_Click");
                Assert.Equal(new[] { "确认审核选中的供应商?", "审核完成" }, dialogs.Messages);
            }
            Assert.Equal("Y", Column(screen, "AuditStatus").Single());

            List<List<string>> rows = Export(screen);
            // The header row lists every exported column in order; the first data row starts with
            // the code, the new name and the contact.
            Assert.Equal(new[] { "供应商代码", "供应商名称", "联系人名称", "联系电话", "地址", "付款周期(天)", "币种", "税率(%)", "审核", "创建人", "创建时间" }, rows[0]);
            Assert.Equal(new[] { code, "乙供应商", "张三" }, rows[1].Take(3));

            using (new Dialogs())
            {
                Click(screen, "btnUnAudit_Click");
            }
            // After unaudit, IsAudit is false again in the stored row.
            Assert.False(new SupplierDAL().Get(code).Single().IsAudit);

            using (new Dialogs())
            {
                Click(screen, "btnDelete_Click");
            }
            Assert.Empty(new SupplierDAL().Get(code));
            // Deleting also empties the grid, which was filtered to this one code.
            Assert.Empty(Column(screen, "SCode"));
        }

        [Fact]
        public void J20_CustomerIsAddedFoundAuditedExportedAndDeleted()
        {
            string code = Unique("C");
            var screen = Open<FrmCustomerMgr>("tsmiCustomerMgr_Click");
            using (new Dialogs().On<FrmCustomerInfo>(f =>
            {
                Set(f, "txtSCode", code);
                Set(f, "txtSName", "客户" + code);
                Set(f, "txtReceiveUser", "李四");
                Pick(f, "cbCurrency", "USD");
                Set(f, "txtPaymentCycle", "45");
                Set(f, "txtTaxRate", "6");
                Ok(f);
            }))
            {
                Click(screen, "btnNew_Click");
            }
            // This customer is looked up by name rather than by code.
            Set(screen, "txtSName", "客户" + code);
            Click(screen, "btnQuery_Click");
            Assert.Equal(new object[] { code }, Column(screen, "SCode"));
            Assert.Equal("USD", Column(screen, "Currency").Single());

            using (new Dialogs())
            {
                Click(screen, "btnAudit_Click");
            }
            Assert.True(new CustomerDAL().Get(code, null).Single().IsAudit);

            List<List<string>> rows = Export(screen);
            Assert.Equal(new[] { "客户代码", "客户名称", "联系人名称", "联系电话", "收货人", "收货地址", "收货人联系电话", "币种", "税率（%）", "账期（天）", "创建人", "创建时间" }, rows[0]);
            // The two phone columns are empty because the dialog never filled them; the receiver
            // is the fifth column.
            Assert.Equal(new[] { code, "客户" + code, "", "", "李四" }, rows[1].Take(5));
            // Header plus one data row, so the export holds only the customer the query found.
            Assert.Equal(2, rows.Count);

            using (new Dialogs())
            {
                Click(screen, "btnUnAudit_Click");
                // Unaudit then delete; this screen's delete handler is named btnDelete_Click_1.
                Click(screen, "btnDelete_Click_1");
            }
            Assert.Empty(new CustomerDAL().Get(code, null));
        }

        /// <summary>An audited customer, a colour and a box model for the product-standard pick lists.</summary>
        private static Customer SeedCustomer()
        {
            var c = new Customer { SID = Guid.NewGuid(), SCode = Unique("C"), SName = Unique("客户"), Currency = "RMB", UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            new CustomerDAL().Add(c);
            new CustomerDAL().UpdateIsAudit(c);
            // The colour and box model are named after the customer, so FillPrdStd can pick all
            // three combo boxes with the same text.
            TestEnv.Sql("INSERT INTO MD.Color (CID, ColorName, UserID, ModifyTime, IsAudit) VALUES (NEWID(), @n, 'admin', GETDATE(), 1)", "@n", c.SName);
            TestEnv.Sql("INSERT INTO BoxInRec (RecID, Model, BoxCount, BoxNo, BizTime, UserID) VALUES (NEWID(), @n, 1, 'B1', GETDATE(), 'admin')", "@n", c.SName);
            return c;
        }

        private static Action<FrmPrdStdInfo> FillPrdStd(string prdCode, string customer) => f =>
        {
            foreach (var name in new[] { "txtModelName", "txtPrdName", "txtPallet", "txtProfile", "txtSpec", "txtGate", "txtFormingPriceCycle", "txtAccess" })
            {
                // Each text field gets its name without the txt prefix plus 1, e.g. txtModelName
                // becomes ModelName1, which the J21 export check expects.
                Set(f, name, name.Substring(3) + "1");
            }
            Set(f, "txtPrdCode", prdCode);
            foreach (var name in new[] { "txtStdQty", "txtFormingMachineTons", "txtPrdPriceWeight", "txtRecyclingRatio", "txtRunnerQuoteWeight", "txtPackagingMaterialPrice", "txtLow", "txtHigh", "txtModelingPrice", "txtExpiredDay" })
            {
                // Every numeric field gets 10.
                Set(f, name, "10");
            }
            Pick(f, "cbCustormer", customer);
            Pick(f, "cbColor", customer);
            Pick(f, "cbBoxModel", customer);
            Ok(f);
        };

        [Fact]
        public void J21_ProductStandardIsAddedLockedUnlockedAndExported()
        {
            Customer customer = SeedCustomer();
            string prd = Unique("P");
            FrmPrdStdMgr screen;
            using (new Dialogs())
            {
                screen = Open<FrmPrdStdMgr>("tsmiPrdStdMgr_Click");
            }
            using (var dialogs = new Dialogs().On(FillPrdStd(prd, customer.SName)))
            {
                Click(screen, "btnNew_Click");
                Assert.Empty(dialogs.Messages);
            }
            Set(screen, "txtPrdCode", prd);
            Click(screen, "btnQuery_Click");
            Assert.Equal(new object[] { customer.SName }, Column(screen, "SName"));
            // A customer name that matches nothing gives a single message and an empty grid.
            Set(screen, "txtSName", "另一客户");
            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnQuery_Click");
                Assert.Equal(new[] { "没有查询到数据" }, dialogs.Messages);
            }
            Assert.Empty(Column(screen, "SName"));
            Set(screen, "txtSName", customer.SName);
            Click(screen, "btnQuery_Click");
            // A new standard starts with RecStatusStr Y.
            Assert.Equal("Y", Column(screen, "RecStatusStr").Single());

            using (new Dialogs())
            {
                // Lock turns the status to N; a second lock is refused with a message instead of
                // changing anything.
                Click(screen, "btnLock_Click");
            }
            Assert.Equal("N", Column(screen, "RecStatusStr").Single());
            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnLock_Click");
                Assert.Equal(new[] { "当前已经是停用状态" }, dialogs.Messages);
            }
            // Re-querying shows the lock state was stored, not just shown in the grid.
            Click(screen, "btnQuery_Click");
            Assert.Equal("N", Column(screen, "RecStatusStr").Single());
            using (new Dialogs())
            {
                Click(screen, "btnUnLock_Click");
            }
            Click(screen, "btnQuery_Click");
            Assert.Equal("Y", Column(screen, "RecStatusStr").Single());

            List<List<string>> rows = Export(screen);
            Assert.Equal(new[] { "机种名", "客户", "品番", "品名" }, rows[0].Take(4));
            Assert.Equal(new[] { "ModelName1", customer.SName, prd, "PrdName1" }, rows[1].Take(4));
        }

        /// <summary>An audited product standard of a seeded customer.</summary>
        private static PrdStdInfo SeedPrdStd()
        {
            Customer c = SeedCustomer();
            // The standard is made audited through Add followed by UpdateIsAudit, the same pattern
            // SeedCustomer uses.
            var p = new PrdStdInfo { PrdCode = Unique("P"), ModelName = "M", PrdName = "品", SName = c.SName, UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            new PrdStdInfoDAL().Add(p);
            new PrdStdInfoDAL().UpdateIsAudit(p);
            return p;
        }

        private static Action<FrmPrdPriceInfo> FillPrice(string prdCode, string price, string reason) => f =>
        {
            // A null prdCode leaves the product combo untouched, as the edit call in J22 passes.
            if (prdCode != null)
            {
                // SelectedValue matches the combo on its value member rather than its shown text.
                TestEnv.Field<ComboBox>(f, "cbPrdCode").SelectedValue = prdCode;
            }
            Set(f, "txtPrice", price);
            Set(f, "txtReson", reason);
            Ok(f);
        };

        [Fact]
        public void J22_ProductPriceChangesWriteTheHistory()
        {
            PrdStdInfo prd = SeedPrdStd();
            FrmPrdPriceMgr screen;
            using (new Dialogs())
            {
                screen = Open<FrmPrdPriceMgr>("tsmiPrdPriceMgr_Click");
            }
            using (var dialogs = new Dialogs().On(FillPrice(prd.PrdCode, "12.5", "初始定价")))
            {
                Click(screen, "btnNew_Click");
                Assert.Empty(dialogs.Messages);
            }
            // The history grid is read only after the price row is selected.
            Select<PrdPrice>(screen, p => p.PrdCode == prd.PrdCode);
            Assert.Equal(new object[] { 12.5m }, Column(screen, "Price", "dgvHistory"));

            using (new Dialogs().On(FillPrice(null, "13", "调价")))
            {
                Click(screen, "btnEdit_Click");
            }
            Select<PrdPrice>(screen, p => p.PrdCode == prd.PrdCode);
            PrdPrice row = (PrdPrice)TestEnv.Field<BindingSource>(screen, "bsMain").Current;
            Assert.Equal(13m, row.Price);
            Assert.Equal(prd.SName, row.SName);
            // History lists newest first: 13 above 12.5, with the reasons in the same order.
            Assert.Equal(new object[] { 13m, 12.5m }, Column(screen, "Price", "dgvHistory"));
            Assert.Equal(new object[] { "调价", "初始定价" }, Column(screen, "MtReason", "dgvHistory"));

            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnAudit_Click");
                Select<PrdPrice>(screen, p => p.PrdCode == prd.PrdCode);
                Click(screen, "btnEdit_Click");
                // Edit after audit is refused; Last is taken because the audit shows its own
                // messages first.
                Assert.Equal("品番价格已审核，不能编辑！", dialogs.Messages.Last());
            }
            Assert.True(new PrdPriceDAL().Get(prd.PrdCode).Single().IsAudit);
        }

        /// <summary>
        /// Returns of the customer from a day ago up to an hour ahead.
        /// </summary>
        private static List<PrdReturnGoods> Returns(string customer) =>
            new PrdReturnGoodsDAL().Get(DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1), customer);

        [Fact]
        public void J50_ProductReturnIsAddedEditedAuditedAndExported()
        {
            PrdStdInfo prd = SeedPrdStd();
            var screen = Open<FrmPrdReturnMgr>("tsmiPrdReturnMgr_Click");
            using (var dialogs = new Dialogs().On<FrmPrdReturnInfo>(f =>
            {
                Pick(f, "cbCustomer", prd.SName);
                TestEnv.Field<ComboBox>(f, "cbPrdCode").SelectedItem = prd.PrdCode;
                Set(f, "txtQty", "5");
                Ok(f);
            }))
            {
                Click(screen, "btnNew_Click");
                Assert.Empty(dialogs.Messages);
            }
            PrdReturnGoods saved = Returns(prd.SName).Single();
            Assert.Equal(prd.PrdCode, saved.PrdCode);
            // The bill number is built from RT-, the customer's SCode and a further suffix after a
            // dash.
            Assert.StartsWith("RT-" + saved.SCode + "-", saved.BillNo);

            // The end date is moved an hour ahead so the query window covers the return just made.
            TestEnv.Field<DateTimePicker>(screen, "dtTo").Value = DateTime.Now.AddHours(1);
            Set(screen, "txtCustomer", prd.SName);
            Click(screen, "btnQuery_Click");
            Assert.Equal(new object[] { 5 }, Column(screen, "Qty"));
            using (new Dialogs().On<FrmPrdReturnInfo>(f => { Set(f, "txtQty", "7"); Ok(f); }))
            {
                Click(screen, "btnEdit_Click");
            }
            Assert.Equal(7, Returns(prd.SName).Single().Qty);

            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnAudit_Click");
                Click(screen, "btnDelete_Click");
                // Delete after audit is refused, so the record is kept as audited.
                Assert.Equal(new[] { "确认审核选中的退库记录？", "审核完成！", "已审核的记录不可删除" }, dialogs.Messages);
            }
            Assert.True(Returns(prd.SName).Single().AuditStatus);
            Assert.Equal("admin", Column(screen, "AuditUserID").Single());

            List<List<string>> rows = Export(screen);
            Assert.Equal(new[] { "客户名称", "品番", "退货数量", "创建人", "创建时间" }, rows[0]);
            // Qty comes back from the sheet as the text 7.
            Assert.Equal(new[] { prd.SName, prd.PrdCode, "7", "admin" }, rows[1].Take(4));
        }

        [Fact]
        public void AuditedSupplierRefusesEditAndUnauditedRefusesUnaudit()
        {
            var s = new Supplier { SID = Guid.NewGuid(), SCode = Unique("S"), SName = "审", Currency = "RMB", UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            new SupplierDAL().Add(s);
            new SupplierDAL().UpdateIsAudit(s);
            var screen = Open<FrmSupplierMgr>("tsmiSupplierMgr_Click");
            Set(screen, "txtSCode", s.SCode);
            Click(screen, "btnQuery_Click");
            // If the edit dialog opens, the handler closes it and throws, failing the test, so
            // editing an audited supplier must be refused before any dialog shows.
            using (var dialogs = new Dialogs().On<FrmSupplierInfo>(f => { f.Close(); throw new InvalidOperationException("edit dialog opened"); }))
            {
                Click(screen, "btnEdit_Click");
                Click(screen, "btnAudit_Click");
                Click(screen, "btnUnAudit_Click");
                Click(screen, "btnUnAudit_Click");
                // Five messages in order: edit refused, audit refused as already done, unaudit
                // confirmation and success, then a second unaudit refused because the supplier is
                // no longer audited.
                Assert.Equal(new[] { "供应商已审核，不能编辑！", "供应商已审核！", "确认反审选中的供应商？", "反审成功！", "选中的供应商未进行审核！" }, dialogs.Messages);
            }
            Supplier read = new SupplierDAL().Get(s.SCode).Single();
            // Unaudit clears AuditUserID and records who unaudited.
            Assert.Equal(new object[] { false, null, "admin" }, new object[] { read.IsAudit, read.AuditUserID, read.UnAuditUserID });
        }

        [Fact]
        public void TakenCodesAreRefusedByTheDialogs()
        {
            PrdStdInfo prd = SeedPrdStd();
            var s = new Supplier { SID = Guid.NewGuid(), SCode = Unique("S"), SName = "重", Currency = "RMB", UserID = "admin" };
            new SupplierDAL().Add(s);
            // The info dialogs are built directly and never shown; Ok still runs their OK handler
            // and closes any that refused.
            using (var dialogs = new Dialogs())
            using (var supplier = new FrmSupplierInfo(ManageType.Add, null))
            using (var std = new FrmPrdStdInfo(ManageType.Add, null))
            using (var price = new FrmPrdPriceInfo(ManageType.Add, null))
            using (var price2 = new FrmPrdPriceInfo(ManageType.Add, null))
            {
                FillSupplier(s.SCode, "另一家")(supplier);
                FillPrdStd(prd.PrdCode, prd.SName)(std);
                // The same price dialog is filled twice: abc is refused as not a price, then 9 is
                // accepted and saved.
                FillPrice(prd.PrdCode, "abc", "")(price);
                FillPrice(prd.PrdCode, "9", "")(price);
                // A second add for the same product is refused because the price from the first
                // dialog now exists.
                FillPrice(prd.PrdCode, "10", "")(price2);
                Assert.Equal(new[]
                {
                    "供应商代码：" + s.SCode + "已存在！", "品番：" + prd.PrdCode + "的标准定义已存在！",
                    "请输入正确的价格", "品番代码：" + prd.PrdCode + "的定义已存在！",
                }, dialogs.Messages);
                // The first price dialog ended with OK after its second try.
                Assert.Equal(DialogResult.OK, price.DialogResult);
            }
            Assert.Single(new SupplierDAL().Get(s.SCode));
            // Only the accepted price of 9 was stored, and the refused supplier left just the one
            // seeded row.
            Assert.Equal(9m, new PrdPriceDAL().Get(prd.PrdCode).Single().Price);
        }
    }
}
