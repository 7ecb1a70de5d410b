using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.Data.Mgr;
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
        public FirstScreensTests()
        {
            AppSession.SignIn();
        }

        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Set(Form form, string control, string text) => TestEnv.Field<Control>(form, control).Text = text;

        private static void Click(Form form, string handler) => TestEnv.Call(form, handler, null, EventArgs.Empty);

        /// <summary>Clicks the dialog's OK; closes it when OK refused, so the caller's ShowDialog returns.</summary>
        private static void Ok(Form dialog)
        {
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
            bs.Position = bs.List.Cast<object>().ToList().FindIndex(o => o is T t && match(t));
            Application.DoEvents();
        }

        /// <summary>Runs the export handler, answering its SaveFileDialog with a new file; returns the sheet's rows as text.</summary>
        private static List<List<string>> Export(Form screen)
        {
            string path = Path.Combine(Path.GetTempPath(), Unique("export") + ".xlsx");
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.EndsWith("CommonDialog+DialogForm"));
                if (box == null)
                {
                    return;
                }
                timer.Stop();
                object dlg = TestEnv.Field<object>(box, "owner");
                TestEnv.Field<ComboBox>(dlg, "fileNameComboBox").Text = path;
                TestEnv.Field<Button>(dlg, "openSaveButton").PerformClick();
            };
            timer.Start();
            Click(screen, "btnExport_Click");
            timer.Dispose();
            using (FileStream fs = File.OpenRead(path))
            {
                ISheet sheet = new XSSFWorkbook(fs).GetSheetAt(0);
                var rows = new List<List<string>>();
                for (int i = 0; i <= sheet.LastRowNum; i++)
                {
                    rows.Add(sheet.GetRow(i).Cells.Select(c => c.ToString()).ToList());
                }
                return rows;
            }
        }

        private static Action<FrmSupplierInfo> FillSupplier(string code, string name) => f =>
        {
            Set(f, "txtSCode", code);
            Set(f, "txtSName", name);
            Set(f, "txtContractUser", "张三");
            Set(f, "txtAddr", "深圳");
            TestEnv.Field<ComboBox>(f, "cbCurrency").SelectedIndex = 1;
            Set(f, "txtPaymentCycle", "30");
            Set(f, "txtTaxRate", "13.5");
            Ok(f);
        };

        [Fact]
        public void J17_SupplierIsAddedEditedAuditedExportedAndDeleted()
        {
            string code = Unique("S");
            var screen = Show(new FrmSupplierMgr());
            using (var dialogs = new Dialogs().On(FillSupplier(code, "甲供应商")))
            {
                Click(screen, "btnNew_Click");
                Assert.Empty(dialogs.Messages);
            }
            Assert.Contains(code, Column(screen, "SCode"));

            Set(screen, "txtSCode", code);
            Click(screen, "btnQuery_Click");
            Assert.Equal(new object[] { code }, Column(screen, "SCode"));
            Assert.Equal(13.5m, Column(screen, "TaxRate").Single());

            using (new Dialogs().On<FrmSupplierInfo>(f => { Set(f, "txtSName", "乙供应商"); Ok(f); }))
            {
                Click(screen, "btnEdit_Click");
            }
            Assert.Equal("乙供应商", new SupplierDAL().Get(code).Single().SName);

            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnAudit_Click");
                Assert.Equal(new[] { "确认审核选中的供应商?", "审核完成" }, dialogs.Messages);
            }
            Assert.Equal("Y", Column(screen, "AuditStatus").Single());

            List<List<string>> rows = Export(screen);
            Assert.Equal(new[] { "供应商代码", "供应商名称", "联系人名称", "联系电话", "地址", "付款周期(天)", "币种", "税率(%)", "审核", "创建人", "创建时间" }, rows[0]);
            Assert.Equal(new[] { code, "乙供应商", "张三" }, rows[1].Take(3));

            using (new Dialogs())
            {
                Click(screen, "btnUnAudit_Click");
            }
            Assert.False(new SupplierDAL().Get(code).Single().IsAudit);

            using (new Dialogs())
            {
                Click(screen, "btnDelete_Click");
            }
            Assert.Empty(new SupplierDAL().Get(code));
            Assert.Empty(Column(screen, "SCode"));
            screen.Close();
        }

        [Fact]
        public void J20_CustomerIsAddedFoundAuditedExportedAndDeleted()
        {
            string code = Unique("C");
            var screen = Show(new FrmCustomerMgr());
            using (new Dialogs().On<FrmCustomerInfo>(f =>
            {
                Set(f, "txtSCode", code);
                Set(f, "txtSName", "客户" + code);
                Set(f, "txtReceiveUser", "李四");
                TestEnv.Field<ComboBox>(f, "cbCurrency").SelectedIndex = 2;
                Set(f, "txtPaymentCycle", "45");
                Set(f, "txtTaxRate", "6");
                Ok(f);
            }))
            {
                Click(screen, "btnNew_Click");
            }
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
            Assert.Equal(new[] { code, "客户" + code, "", "", "李四" }, rows[1].Take(5));
            Assert.Equal(2, rows.Count);

            using (new Dialogs())
            {
                Click(screen, "btnUnAudit_Click");
                Click(screen, "btnDelete_Click_1");
            }
            Assert.Empty(new CustomerDAL().Get(code, null));
            screen.Close();
        }

        /// <summary>An audited customer, a colour and a box model for the product-standard pick lists.</summary>
        private static Customer SeedCustomer()
        {
            var c = new Customer { SID = Guid.NewGuid(), SCode = Unique("C"), SName = Unique("客户"), Currency = "RMB", UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            new CustomerDAL().Add(c);
            new CustomerDAL().UpdateIsAudit(c);
            return c;
        }

        private static Action<FrmPrdStdInfo> FillPrdStd(string prdCode, string customer) => f =>
        {
            foreach (var name in new[] { "txtModelName", "txtPrdName", "txtPallet", "txtProfile", "txtSpec", "txtGate", "txtFormingPriceCycle", "txtAccess" })
            {
                Set(f, name, name.Substring(3) + "1");
            }
            Set(f, "txtPrdCode", prdCode);
            foreach (var name in new[] { "txtStdQty", "txtFormingMachineTons", "txtPrdPriceWeight", "txtRecyclingRatio", "txtRunnerQuoteWeight", "txtPackagingMaterialPrice", "txtLow", "txtHigh", "txtModelingPrice", "txtExpiredDay" })
            {
                Set(f, name, "10");
            }
            ComboBox cb = TestEnv.Field<ComboBox>(f, "cbCustormer");
            cb.SelectedIndex = cb.FindStringExact(customer);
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
                screen = Show(new FrmPrdStdMgr());
            }
            using (var dialogs = new Dialogs().On(FillPrdStd(prd, customer.SName)))
            {
                Click(screen, "btnNew_Click");
                Assert.Empty(dialogs.Messages);
            }
            Set(screen, "txtPrdCode", prd);
            Click(screen, "btnQuery_Click");
            Assert.Equal(new object[] { customer.SName }, Column(screen, "SName"));
            Assert.Equal("Y", Column(screen, "RecStatusStr").Single());

            using (new Dialogs())
            {
                Click(screen, "btnLock_Click");
            }
            Assert.Equal("N", Column(screen, "RecStatusStr").Single());
            using (var dialogs = new Dialogs())
            {
                Click(screen, "btnLock_Click");
                Assert.Equal(new[] { "当前已经是停用状态" }, dialogs.Messages);
            }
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
            screen.Close();
        }
    }
}
