/*
 * Drives the warehouse screens end to end against a database. Each test seeds its own rows through
 * the data access classes, using codes made unique by U, then opens a screen through a main-form
 * menu handler and calls its private click handlers by name. A modal window is answered by a
 * callback registered with On before the click that opens it, and the messages the screens show
 * are compared with dlg.Messages. Results are checked both in the screens' binding sources and by
 * reading rows back through the data access classes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.App.Mgr.FocusMgr;
using IXTADOR.WMS.App.Mgr.MaterialMgr;
using IXTADOR.WMS.App.Mgr.MtrPriceMgr;
using IXTADOR.WMS.App.Mgr.PBOMMgr;
using IXTADOR.WMS.App.Mgr.PurchaseOrderMgr;
using IXTADOR.WMS.App.Mgr.SalesOrderMgr;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// Colours, materials, material prices, BOMs, forecasts with the MRP run, material requirements,
    /// purchase and sales orders (J16, J18, J19, J23-J27), driven through the screens' own handlers.
    /// </summary>
    [Collection("db")]
    public class OrderScreensTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts signed in.
        /// </summary>
        public OrderScreensTests()
        {
            AppSession.SignIn();
        }

        /// <summary>
        /// Eight hex digits of a new GUID keep codes and names from clashing with rows left by
        /// other tests and runs.
        /// </summary>
        static string U()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// A new main form is shown for each screen, and handler names the menu item's click
        /// handler that opens the screen from it.
        /// </summary>
        static T Open<T>(string handler) where T : Form
        {
            var main = new FrmMain();
            main.Show();
            return AppSession.Open<T>(main, handler);
        }

        /// <summary>Drives a dialog once its modal loop runs, so the boxes it shows are answered too.</summary>
        static void On<T>(Dialogs dlg, Action<T> drive) where T : Form
        {
            // BeginInvoke queues drive instead of running it at once; a failure is recorded as a
            // message and the window is closed, so ShowDialog returns and the test fails on its
            // message asserts instead of hanging.
            dlg.On<T>(f => f.BeginInvoke(new Action(() =>
            {
                try
                {
                    drive(f);
                }
                catch (Exception e)
                {
                    dlg.Messages.Add(e.ToString());
                    f.Close();
                }
            })));
        }

        static void Click(object form, string handler)
        {
            // Handlers are called with a null sender and EventArgs.Empty, so they must not rely on
            // either.
            TestEnv.Call(form, handler, null, EventArgs.Empty);
        }

        static T F<T>(object form, string field)
        {
            // Reads a non-public control or field of the form by its name, for example
            // txtColorName.
            return TestEnv.Field<T>(form, field);
        }

        static IList<T> Rows<T>(Form form, string bs = "bsMain")
        {
            // The cast fails if the binding source holds a list of some other type; bsMain is the
            // screen's main grid.
            return (IList<T>)F<BindingSource>(form, bs).List;
        }

        static void Select<T>(Form form, Func<T, bool> match, string bs = "bsMain")
        {
            BindingSource b = F<BindingSource>(form, bs);
            // The first item that matches becomes current; when none matches, FindIndex gives -1.
            b.Position = b.List.Cast<T>().ToList().FindIndex(x => match(x));
        }

        static void Exec(string sql, params object[] nameValues)
        {
            using (SqlConnection cn = CommonDAL.GetConnection())
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandText = sql;
                // Arguments come in name, value pairs; an odd count makes nameValues[i + 1] run
                // past the end.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                }
                cmd.ExecuteNonQuery();
            }
        }

        static void InTrans(Action<SqlTransaction> work)
        {
            using (Trans t = new Trans())
            {
                // Commit is reached only when work returns without throwing.
                work(t.DbTrans);
                t.Commit();
            }
        }

        static Supplier NewSupplier()
        {
            // PaymentCycle 30 and currency RMB are the values the purchase order test expects to
            // see copied onto the order.
            var s = new Supplier { SID = Guid.NewGuid(), SCode = "S" + U(), SName = "供" + U(), Currency = "RMB", PaymentCycle = 30, TaxRate = 13, UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            new SupplierDAL().Add(s);
            // Add is followed by UpdateIsAudit, so the supplier is stored as audited.
            new SupplierDAL().UpdateIsAudit(s);
            return s;
        }

        static Material NewMaterial(Supplier s, decimal price = 0)
        {
            // The Material type row is created only when missing, so the material's type exists on
            // any database.
            Exec("IF NOT EXISTS (SELECT 1 FROM MD.MtrType WHERE Type=@t) INSERT INTO MD.MtrType(RecID, Type) VALUES (NEWID(), @t)", "@t", "Material");
            var m = new Material { MtrID = Guid.NewGuid(), MtrCode = "M" + U(), MtrName = "料" + U(), MtrSpec = "S1", Color = "", MaterialType = "Material", SID = s.SID, UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            new MaterialDAL().Add(m);
            new MaterialDAL().UpdateIsAudit(m);
            // With the default price of 0 no price row is added; the purchase tests pass 3, giving
            // amounts such as 100 × 3 = 300.
            if (price > 0)
            {
                InTrans(t => new MtrPriceDAL().Add(t, new MtrPrice { PID = Guid.NewGuid(), MtrID = m.MtrID, MtrName = m.MtrName, MaterialType = m.MaterialType, Price = price, MtReason = "", UserID = "admin" }));
            }
            return m;
        }

        /// <summary>An audited product of a new customer, with a price.</summary>
        static PrdStdInfo NewProduct(decimal price)
        {
            // BoxStdQty 24 and Pallet 4 are what the sales order test uses to work out boxes and
            // pallets.
            var p = new PrdStdInfo { PrdCode = "P" + U(), ModelName = "MD", PrdName = "品", SName = "客" + U(), Pallet = "4", BoxStdQty = 24, FormingPriceCycle = "1", UserID = "admin", IsAudit = true, AuditUserID = "admin" };
            // The customer gets the product's SName, so screens that pick a customer by name find
            // this product.
            new CustomerDAL().Add(new Customer { SID = Guid.NewGuid(), SCode = "C" + U(), SName = p.SName, Currency = "USD", UserID = "admin" });
            new PrdStdInfoDAL().Add(p);
            new PrdStdInfoDAL().UpdateIsAudit(p);
            // The price feeds forecast and sales amounts, e.g. 100 pieces at 2.5 give 250.
            InTrans(t => new PrdPriceDAL().Add(t, new PrdPrice { PID = Guid.NewGuid(), PrdCode = p.PrdCode, Price = price, MtReason = "", UserID = "admin" }));
            return p;
        }

        static PBOM NewBom(string prdCode, Material m, decimal allWeight, bool audit)
        {
            // IsAble follows audit, so an audited BOM is also stored as the enabled version.
            var b = new PBOM { BID = Guid.NewGuid(), PrdCode = prdCode, VersonNo = "V1", UserID = "admin", IsAudit = audit, IsAble = audit, AuditUserID = "admin" };
            InTrans(t =>
            {
                PBOMDAL.Add(t, b);
                // One line with 40 standard, 2 loss weight and the given total weight; the MRP
                // tests take their figures from this line.
                PBOMDAL.AddDetail(t, new List<PBOMDetail> { new PBOMDetail { DetailID = Guid.NewGuid(), BID = b.BID, MtrID = m.MtrID, StdReqQty = 40, LossRate = 5, LossWeight = 2, WaterGateWeight = 8, AllWeight = allWeight } });
            });
            if (audit)
            {
                new PBOMDAL().UpdateIsAudit(b);
            }
            return b;
        }

        /// <summary>An audited forecast for one product, without going through the screen.</summary>
        static SalesFocus NewFocus(PrdStdInfo p, decimal qty, string month = "209901", bool audit = true)
        {
            // FocusDate is a year and month string such as 209901, the same form the MRP screen
            // queries by.
            var f = new SalesFocus { SFID = Guid.NewGuid(), BillNo = "SF-" + U(), SalesMan = "业务", SName = p.SName, UserID = "admin", FocusDate = month, IsAudit = audit, AuditUserID = "admin" };
            InTrans(t =>
            {
                new SalesFocusDAL().Add(t, f);
                // Amount is simply set to the quantity here; no price is applied.
                new SalesFocusDAL().AddDetail(t, new List<SalesFocusDetail> { new SalesFocusDetail { DetailID = Guid.NewGuid(), SFID = f.SFID, PrdCode = p.PrdCode, FocusQty = qty, Amount = qty } });
            });
            if (audit)
            {
                new SalesFocusDAL().UpdateIsAudit(f);
            }
            return f;
        }

        [Fact]
        public void ColoursAreAddedFromTheNameBoxAuditedAndDeleted()
        {
            string name = "色" + U();
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmColorMgr>("tsmiColorMgr_Click");
                F<TextBox>(frm, "txtColorName").Text = name;
                Click(frm, "btnNew_Click");
                // Single also proves the grid holds only the new colour.
                Colors c = Rows<Colors>(frm).Single();
                Assert.Equal(name, c.ColorName);
                Assert.False(c.IsAudit);

                Click(frm, "btnAudit_Click");
                // The audit is checked both in the database and in the row the grid shows.
                Assert.True(new ColorsDAL().GetA(name).Single().IsAudit);
                Assert.True(Rows<Colors>(frm).Single().IsAudit);

                Click(frm, "btnDelete_Click");
                Assert.Empty(new ColorsDAL().Get(name));
                Assert.Empty(Rows<Colors>(frm));
            }
        }

        [Fact]
        public void AColourNameIsRequiredAndAddedOnlyOnce()
        {
            string name = "色" + U();
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmColorMgr>("tsmiColorMgr_Click");
                // A blank name is refused with the first expected message and adds nothing.
                F<TextBox>(frm, "txtColorName").Text = " ";
                Click(frm, "btnNew_Click");
                F<TextBox>(frm, "txtColorName").Text = name;
                Click(frm, "btnNew_Click");
                // Adding the same name again is refused with the second message, so Single finds
                // one row.
                Click(frm, "btnNew_Click");
                Assert.Single(new ColorsDAL().Get(name));
                Assert.Equal(new[] { "请输入颜色名称！", "颜色：" + name + "已存在！" }, dlg.Messages);
            }
        }

        static void FillMaterial(FrmMaterialInfo f, string code, string name, Supplier s)
        {
            F<TextBox>(f, "txtMtrCode").Text = code;
            F<TextBox>(f, "txtMtrName").Text = name;
            F<ComboBox>(f, "cbType").Text = "Material";
            F<ComboBox>(f, "cbSupplier").Text = s.SName;
            Click(f, "btnOK_Click");
        }

        [Fact]
        public void MaterialsAreAddedEditedAuditedUnauditedAndDeleted()
        {
            Supplier s = NewSupplier();
            // This material of the same supplier is what the supplier filter finds at the end of
            // the test.
            NewMaterial(s);
            string code = "M" + U();
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmMaterialMgr>("tsmiMaterialMgr_Click");
                // The callback is registered before the click because btnNew_Click opens the info
                // window modally and only returns once it closes.
                On<FrmMaterialInfo>(dlg, f => FillMaterial(f, code, "新料", s));
                Click(frm, "btnNew_Click");
                Material m = new MaterialDAL().Get(code, Guid.Empty).Single();
                Assert.Equal(new object[] { "新料", "Material", s.SID }, new object[] { m.MtrName, m.MaterialType, m.SID });

                // The grid is queried by the new code so the edit, audit and delete below act on
                // that row.
                F<TextBox>(frm, "txtMtrCode").Text = code;
                Click(frm, "btnQuery_Click");
                On<FrmMaterialInfo>(dlg, f => FillMaterial(f, code, "改名", s));
                Click(frm, "btnEdit_Click");
                Assert.Equal("改名", new MaterialDAL().Get(code, Guid.Empty).Single().MtrName);

                Click(frm, "btnAudit_Click");
                Assert.True(Rows<Material>(frm).Single().IsAudit);
                // After unauditing, the row can be deleted on the next click.
                Click(frm, "btnUnAudit_Click");
                Assert.False(new MaterialDAL().Get(code, Guid.Empty).Single().IsAudit);

                Click(frm, "btnDelete_Click");
                Assert.Empty(new MaterialDAL().Get(code, Guid.Empty));

                // the supplier box filters by supplier: only the seeded material of this supplier is left
                F<TextBox>(frm, "txtMtrCode").Text = "";
                F<ComboBox>(frm, "cbSupplier").Text = s.SName;
                Click(frm, "btnQuery_Click");
                Assert.Single(Rows<Material>(frm));
            }
        }

        [Fact]
        public void AMaterialCodeIsAddedOnceAndAnAuditedMaterialIsNotEdited()
        {
            Supplier s = NewSupplier();
            Material m = NewMaterial(s);
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmMaterialMgr>("tsmiMaterialMgr_Click");
                bool stayedOpen = false;
                // A duplicate code keeps the window open after OK, so the callback records Visible
                // and closes it itself; otherwise ShowDialog would not return.
                On<FrmMaterialInfo>(dlg, f => { FillMaterial(f, m.MtrCode, "重复", s); stayedOpen = f.Visible; f.Close(); });
                Click(frm, "btnNew_Click");
                Assert.True(stayedOpen);
                // The stored name is unchanged, so the refused save wrote nothing.
                Assert.Equal(m.MtrName, new MaterialDAL().Get(m.MtrCode, Guid.Empty).Single().MtrName);

                F<TextBox>(frm, "txtMtrCode").Text = m.MtrCode;
                Click(frm, "btnQuery_Click");
                // The material was seeded audited, so edit is refused with the second expected
                // message.
                Click(frm, "btnEdit_Click");
                Assert.Equal(new[] { "物料编号：" + m.MtrCode + "已存在！", "物料已审核，不能编辑！" }, dlg.Messages);
            }
        }

        [Fact]
        public void MaterialPricesKeepAHistoryRowPerSaveAndAreAudited()
        {
            Material m = NewMaterial(NewSupplier());
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmMtrPriceMgr>("tsmiMtrPriceMgr_Click");
                Action<FrmMtrPriceInfo, string> fill = (f, price) =>
                {
                    // The material is chosen by its MtrID as the combo's value, not by its shown
                    // text.
                    F<ComboBox>(f, "cbMtrCode").SelectedValue = m.MtrID;
                    F<TextBox>(f, "txtPrice").Text = price;
                    F<TextBox>(f, "txtReason").Text = "调价";
                    Click(f, "btnOK_Click");
                };
                On<FrmMtrPriceInfo>(dlg, f => fill(f, "12.5"));
                Click(frm, "btnNew_Click");
                F<TextBox>(frm, "txtMtrName").Text = m.MtrName;
                Click(frm, "btnQuery_Click");
                Assert.Equal(12.5m, Rows<MtrPrice>(frm).Single().Price);

                On<FrmMtrPriceInfo>(dlg, f => fill(f, "13"));
                Click(frm, "btnEdit_Click");
                Assert.Equal(13m, Rows<MtrPrice>(frm).Single().Price);
                // Each save leaves a history row, newest first: 13 above 12.5.
                Assert.Equal(new[] { 13m, 12.5m }, Rows<MtrPriceHistory>(frm, "bsHistory").Select(h => h.Price));

                Click(frm, "btnAudit_Click");
                Assert.True(Rows<MtrPrice>(frm).Single().IsAudit);
                // Editing an audited price is refused; the message is checked further down.
                Click(frm, "btnEdit_Click");
                Click(frm, "btnUnAudit_Click");
                Assert.False(Rows<MtrPrice>(frm).Single().IsAudit);

                // a second price for the same material is refused
                bool stayedOpen = false;
                // A new price for a material that already has one keeps the window open, so the
                // callback closes it after reading Visible.
                On<FrmMtrPriceInfo>(dlg, f => { fill(f, "9"); stayedOpen = f.Visible; f.Close(); });
                Click(frm, "btnNew_Click");
                Assert.True(stayedOpen);
                Assert.Contains("物料价格已审核，不能编辑！", dlg.Messages);
                Assert.Contains("物料：" + m.MtrCode + "的价格已存在！", dlg.Messages);

                // The price row was unaudited above before it is deleted here.
                Click(frm, "btnDelete_Click");
                Assert.Empty(new MtrPriceDAL().Get(m.MtrName));
            }
        }

        static void AddBom(FrmPBOMInfo f, string prdCode, Material m, string ver)
        {
            F<ComboBox>(f, "cbPrdCode").Text = prdCode;
            F<TextBox>(f, "txtVersonNo").Text = ver;
            F<ComboBox>(f, "cbMtrCode").Text = m.MtrCode;
            F<TextBox>(f, "txtStdReqQty").Text = "40";
            F<TextBox>(f, "txtLossRate").Text = "5";
            F<TextBox>(f, "txtLossWeight").Text = "2";
            F<TextBox>(f, "txtWaterGateWeight").Text = "8";
            F<TextBox>(f, "txtAllWeight").Text = "50";
            // The material line is added to the window's list before OK saves the BOM with it.
            Click(f, "btnAddMtr_Click");
            Click(f, "btnOK_Click");
        }

        [Fact]
        public void BomsAreAddedWithDetailsAndOneAuditedVersionPerProductIsEnabled()
        {
            PrdStdInfo p = NewProduct(2);
            Material m = NewMaterial(NewSupplier());
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmPBOMMgr>("tsmiPBOMMgr_Click");
                // Filtering by the product code keeps both versions of this BOM in the grid and
                // nothing else.
                F<TextBox>(frm, "txtPrdCode").Text = p.PrdCode;
                On<FrmPBOMInfo>(dlg, f => AddBom(f, p.PrdCode, m, "V1"));
                Click(frm, "btnNew_Click");
                PBOMDetail d = Rows<PBOMDetail>(frm, "bsDetail").Single();
                Assert.Equal(new object[] { m.MtrCode, 40m, 50m }, new object[] { d.MtrCode, d.StdReqQty, d.AllWeight });

                // V1 is the only row, so it is the one audited.
                Click(frm, "btnAudit_Click");
                On<FrmPBOMInfo>(dlg, f => AddBom(f, p.PrdCode, m, "V2"));
                Click(frm, "btnNew_Click");
                Select<PBOM>(frm, b => b.VersonNo == "V2");
                Click(frm, "btnAudit_Click");
                Func<string> enabled = () => string.Join(",", new PBOMDAL().Get(p.PrdCode).Where(b => b.IsAble).Select(b => b.VersonNo));
                // Auditing V2 makes it the enabled version and V1 is no longer enabled, so only
                // one version per product is enabled.
                Assert.Equal("V2", enabled());

                Select<PBOM>(frm, b => b.VersonNo == "V1");
                // Enabling V1 moves the flag back, again leaving a single enabled version.
                Click(frm, "btnEnable_Click");
                Assert.Equal("V1", enabled());

                Select<PBOM>(frm, b => b.VersonNo == "V2");
                Click(frm, "btnUnAudit_Click");
                // V2 is selected again before enable instead of relying on the position the grid
                // keeps after the last click.
                Select<PBOM>(frm, b => b.VersonNo == "V2");
                Click(frm, "btnEnable_Click");
                Assert.False(new PBOMDAL().Get(p.PrdCode).Single(b => b.VersonNo == "V2").IsAudit);
                // An unaudited BOM cannot be enabled; V2 stays unaudited and the refusal is the
                // last message.
                Assert.Equal("只能启用已审核且未启用的BOM！", dlg.Messages.Last());

                Select<PBOM>(frm, b => b.VersonNo == "V2");
                Click(frm, "btnDelete_Click");
                // Deleting V2 leaves only V1 for the product.
                Assert.Equal("V1", string.Join(",", new PBOMDAL().Get(p.PrdCode).Select(b => b.VersonNo)));
            }
        }

        [Fact]
        public void AForecastAddedAndAuditedIsRunThroughMrpIntoAListedRequirement()
        {
            PrdStdInfo p = NewProduct(2.5m);
            Material m = NewMaterial(NewSupplier());
            NewBom(p.PrdCode, m, 50, true);
            // A random year from 2100 to 2899 with month 07 keeps this forecast's month apart from
            // other runs, since MRP reads every audited forecast of a month.
            string month = new Random().Next(2100, 2900) + "07";
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmSalesFocusMgr>("tsmiSalesFocusMgr_Click_1");
                On<FrmSalesFocusInfo>(dlg, f =>
                {
                    F<ComboBox>(f, "cbCustormer").Text = p.SName;
                    F<ComboBox>(f, "cbPrdCode").Text = p.PrdCode;
                    F<TextBox>(f, "txtFocusQty").Text = "100";
                    Click(f, "btnAddMtr_Click");
                    F<TextBox>(f, "txtSalesMan").Text = "业务";
                    // The picker is set to 1 July of that year, and the forecast is saved with its
                    // year and month, as checked below.
                    F<DateTimePicker>(f, "dtDate").Value = new DateTime(int.Parse(month.Substring(0, 4)), 7, 1);
                    Click(f, "btnOK_Click");
                });
                Click(frm, "btnNew_Click");
                F<TextBox>(frm, "txtSName").Text = p.SName;
                Click(frm, "btnQuery_Click");
                SalesFocus sf = Rows<SalesFocus>(frm).Single();
                Assert.Equal(month, sf.FocusDate);
                // The amount is priced: 100 pieces × 2.5 = 250.
                Assert.Equal(new object[] { p.PrdCode, 100m, 250m }, Rows<SalesFocusDetail>(frm, "bsDetail").Select(d => new object[] { d.PrdCode, d.FocusQty, d.Amount }).Single());

                Click(frm, "btnAudit_Click");
                Assert.True(Rows<SalesFocus>(frm).Single().IsAudit);

                On<FrmMRP>(dlg, f =>
                {
                    // The MRP window queries the month, calculates and saves with OK before being
                    // closed.
                    F<ComboBox>(f, "cbFocusDate").Text = month;
                    Click(f, "btnQuery_Click");
                    Click(f, "btnCal_Click");
                    Click(f, "btnOK_Click");
                    f.Close();
                });
                Click(frm, "btnMRP_Click");

                // The requirement written by MRP is looked up on its own screen by the forecast's
                // bill number.
                var req = Open<FrmMtrRequirementMgr>("tsmiMtrReq_Click");
                F<TextBox>(req, "txtBillNo").Text = sf.BillNo;
                Click(req, "btnQuery_Click");
                Assert.Equal(month, Rows<MtrRequirement>(req).Single().FocusDate);
                // no product or material stock: 100 pieces × 50 g = 5 kg
                MtrRequirementDetail d = Rows<MtrRequirementDetail>(req, "bsDetail").Single();
                Assert.Equal(new object[] { m.MtrCode, 5m }, new object[] { d.MtrCode, d.ReqQty });
            }
        }

        [Fact]
        public void MrpNetsAuditedForecastsAgainstProductStockThenMaterialStock()
        {
            // Month 08 with a random year keeps this run from meeting the forecasts of the other
            // MRP test.
            string month = new Random().Next(2100, 2900) + "08";
            Supplier s = NewSupplier();
            // covered and partly differ in product stock, unaudited has an unaudited forecast, and
            // reground draws on m2, which has reground stock.
            PrdStdInfo covered = NewProduct(2), partly = NewProduct(2), unaudited = NewProduct(2), reground = NewProduct(2);
            Material m = NewMaterial(s), m2 = NewMaterial(s);
            foreach (PrdStdInfo p in new[] { covered, partly, unaudited })
            {
                NewBom(p.PrdCode, m, 50, true);
            }
            NewBom(reground.PrdCode, m2, 50, true);
            // 200 pieces in stock cover the whole forecast of 100, so no requirement is made for
            // covered.
            Exec("INSERT INTO StockInventory(PrdCode, Qty) VALUES (@p, 200)", "@p", covered.PrdCode);
            Exec("INSERT INTO StockInventory(PrdCode, Qty) VALUES (@p, 30)", "@p", partly.PrdCode);
            Exec("INSERT INTO BL.MtrRealTimeStock(MtrID, StkQty) VALUES (@m, 100)", "@m", m.MtrID);
            Exec("INSERT INTO BL.MtrRealTimeStock(MtrID, StkQty) VALUES (@m, 100)", "@m", m2.MtrID);
            // Only m2 gets reground stock; 500 of it is enough for reground's need alone.
            Exec("INSERT INTO BL.FSMaterialStock(MtrID, StkQty) VALUES (@m, 500)", "@m", m2.MtrID);
            NewFocus(covered, 100, month);
            SalesFocus sf = NewFocus(partly, 100, month);
            // The unaudited forecast must not take part in the MRP run.
            NewFocus(unaudited, 100, month, false);
            NewFocus(reground, 100, month);
            // The callback runs inside the modal loop, so its results are kept in these locals and
            // asserted once the window has closed.
            List<MtrRequirementDetail> lines = null;
            MtrStockInventory left = null;
            bool again = false;
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmSalesFocusMgr>("tsmiSalesFocusMgr_Click_1");
                On<FrmMRP>(dlg, f =>
                {
                    F<ComboBox>(f, "cbFocusDate").Text = month;
                    Click(f, "btnQuery_Click");
                    Click(f, "btnCal_Click");
                    lines = F<BindingSource>(f, "bsMtrReq").List.Cast<MtrRequirementDetail>().ToList();
                    left = F<BindingSource>(f, "bsMtrStock").List.Cast<MtrStockInventory>().Single(x => x.MtrID == m2.MtrID);
                    // Querying again after a calculation enables the calculate button, read before
                    // the window is closed.
                    Click(f, "btnQuery_Click");
                    again = F<Button>(f, "btnCal").Enabled;
                    f.Close();
                });
                Click(frm, "btnMRP_Click");
            }
            // 200 in stock covers 100; 30 leaves 70 pieces × 2 kg loss weight = 140 kg against 100 kg of stock
            Assert.Equal(new object[] { sf.BillNo, partly.PrdCode, m.MtrCode, 40m }, lines.Select(d => new object[] { d.FCBillNo, d.PrdCode, d.MtrCode, d.ReqQty }).Single());
            // 100 pieces × 2 kg = 200 kg come out of the 500 kg of reground stock alone
            Assert.Equal(new object[] { 100m, 300m }, new object[] { left.StkQty, left.FSMtrStkQty });
            // a new query can be calculated again
            Assert.True(again);
        }

        [Fact]
        public void AnAuditedForecastIsNotEditedAndAnUnauditedOneIsEditedWithItsLines()
        {
            PrdStdInfo p = NewProduct(2);
            SalesFocus sf = NewFocus(p, 10);
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmSalesFocusMgr>("tsmiSalesFocusMgr_Click_1");
                F<TextBox>(frm, "txtSName").Text = p.SName;
                Click(frm, "btnQuery_Click");
                // NewFocus stored the forecast audited, so edit is refused with this message.
                Click(frm, "btnEdit_Click");
                Assert.Equal("销售预测已审核，不能编辑！", dlg.Messages.Last());

                Click(frm, "btnUnAudit_Click");
                int lines = 0;
                On<FrmSalesFocusInfo>(dlg, f =>
                {
                    // The edit window opens with the forecast's one stored line.
                    lines = F<BindingSource>(f, "bsDetail").Count;
                    F<ComboBox>(f, "cbPrdCode").Text = p.PrdCode;
                    F<TextBox>(f, "txtFocusQty").Text = "30";
                    // Update replaces the quantity of the line for the chosen product instead of
                    // adding a second line.
                    Click(f, "btnUpdate_Click");
                    Click(f, "btnOK_Click");
                });
                Click(frm, "btnEdit_Click");
                Assert.Equal(1, lines);
                // The stored line now holds 30 in place of the seeded 10.
                Assert.Equal(30m, new SalesFocusDAL().GetDetail(string.Empty, sf.SFID).Single().FocusQty);
                // and keeps its number and month
                SalesFocus saved = Rows<SalesFocus>(frm).Single();
                Assert.Equal(new[] { sf.BillNo, sf.FocusDate }, new[] { saved.BillNo, saved.FocusDate });

                Click(frm, "btnDelete_Click");
                Assert.Empty(Rows<SalesFocus>(frm));
            }
        }

        [Fact]
        public void RequirementQuantitiesAreSavedUntilTheRequirementIsAudited()
        {
            PrdStdInfo p = NewProduct(2);
            SalesFocus sf = NewFocus(p, 10);
            Material m = NewMaterial(NewSupplier(), 3);
            // The requirement and its line of 5 are written directly through the data access
            // class, without an MRP run.
            var r = new MtrRequirement { ReqID = Guid.NewGuid(), SFID = sf.SFID, ReqBillNo = sf.BillNo, UserID = "admin" };
            InTrans(t =>
            {
                new MRPDAL().AddMtrReq(t, new[] { r });
                new MRPDAL().AddMtrReqDetail(t, new[] { new MtrRequirementDetail { DetailID = Guid.NewGuid(), ReqID = r.ReqID, MtrID = m.MtrID, ReqQty = 5 } });
            });
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmMtrRequirementMgr>("tsmiMtrReq_Click");
                F<TextBox>(frm, "txtBillNo").Text = sf.BillNo;
                Click(frm, "btnQuery_Click");
                // The bound row is changed in memory; only the save handler writes it to the
                // database.
                Rows<MtrRequirementDetail>(frm, "bsDetail").Single().ReqQty = 7;
                Click(frm, "btnSave_Click");
                Func<decimal> saved = () => new MtrRequirementDAL().GetDetail(string.Empty, r.ReqID).Single().ReqQty;
                Assert.Equal(7m, saved());

                Click(frm, "btnAudit_Click");
                Assert.True(Rows<MtrRequirement>(frm).Single().IsAudit);
                Rows<MtrRequirementDetail>(frm, "bsDetail").Single().ReqQty = 9;
                // Saving after audit is refused, so the database keeps 7 instead of 9.
                Click(frm, "btnSave_Click");
                Assert.Equal(7m, saved());
                Assert.Equal("物料需求已审核，不能修改！", dlg.Messages.Last());

                Click(frm, "btnDelete_Click");
                Assert.Empty(Rows<MtrRequirement>(frm));
            }
        }

        [Fact]
        public void PurchaseOrdersAreAddedEditedAuditedAndUnaudited()
        {
            Supplier s = NewSupplier();
            Material m = NewMaterial(s, 3);
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmPurchaseOrderMgr>("tsmiPurchaseMgr_Click");
                // Shared by add and edit: picks the material, types the quantity, presses the
                // given line button, then OK.
                Action<FrmPurchaseOrderInfo, string, string> line = (f, qty, button) =>
                {
                    // the material is picked in the combo, which shows its price
                    F<BindingSource>(f, "bsMaterial").Position = 0;
                    Select<Material>(f, x => x.MtrID == m.MtrID, "bsMaterial");
                    F<TextBox>(f, "txtFocusQty").Text = qty;
                    Click(f, button);
                    Click(f, "btnOK_Click");
                };
                On<FrmPurchaseOrderInfo>(dlg, f => line(f, "100", "btnAddMtr_Click"));
                Click(frm, "btnNew_Click");
                F<TextBox>(frm, "txtMtrCode").Text = m.MtrCode;
                Click(frm, "btnQuery_Click");
                PurchaseOrder po = Rows<PurchaseOrder>(frm).Single();
                // Supplier name, currency and payment cycle come from the material's supplier as
                // set up by NewSupplier.
                Assert.Equal(new object[] { s.SName, "RMB", 30 }, new object[] { po.SName, po.Currency, po.PaymentCycle });
                PurchaseOrderDetail d = Rows<PurchaseOrderDetail>(frm, "bsDetail").Single();
                // The price 3 from the material's price row gives 100 × 3 = 300.
                Assert.Equal(new object[] { 100m, 300m, 3m }, new object[] { d.PurchaseQty, d.Amount, d.MtrPrice });

                On<FrmPurchaseOrderInfo>(dlg, f => line(f, "200", "btnEdit_Click"));
                Click(frm, "btnEdit_Click");
                // No message may be shown; the joined messages become the failure text.
                Assert.True(dlg.Messages.Count == 0, string.Join("|", dlg.Messages));
                // The edited line is stored with 200 × 3 = 600.
                Assert.Equal(new object[] { 200m, 600m }, new PurchaseOrderDAL().GetDetail(po.POID).Select(x => new object[] { x.PurchaseQty, x.Amount }).Single());

                Click(frm, "btnAudit_Click");
                Assert.True(Rows<PurchaseOrder>(frm).Single().IsAudit);
                Click(frm, "btnEdit_Click");
                // Editing an audited order is refused with this message; unaudit below lets it be
                // deleted.
                Assert.Equal("采购订单已审核，不能编辑！", dlg.Messages.Last());
                Click(frm, "btnUnAudit_Click");
                Assert.False(Rows<PurchaseOrder>(frm).Single().IsAudit);

                Click(frm, "btnDelete_Click");
                Assert.Empty(Rows<PurchaseOrder>(frm));
            }
        }

        [Fact]
        public void TheLineTheEditWindowOpensOnIsChangedAtItsSavedPrice()
        {
            Supplier s = NewSupplier();
            Material[] ms = { NewMaterial(s, 3), NewMaterial(s, 3) };
            var po = new PurchaseOrder { POID = Guid.NewGuid(), BillNo = "PO-" + U(), UserID = "admin", PurchaseDate = DateTime.Today, PaymentCycle = 30, Currency = "RMB" };
            InTrans(t =>
            {
                PurchaseOrderDAL.Add(t, po);
                // Line i has price 4 + i and 10 pieces, so the two stored lines are 10 × 4 = 40
                // and 10 × 5 = 50, not the price 3 on the material.
                PurchaseOrderDAL.AddDetail(t, ms.Select((m, i) => new PurchaseOrderDetail { DetailID = Guid.NewGuid(), POID = po.POID, MtrID = m.MtrID, PurchaseQty = 10, Amount = 10 * (4 + i), MtrPrice = 4 + i }).ToList());
            });
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmPurchaseOrderMgr>("tsmiPurchaseMgr_Click");
                F<TextBox>(frm, "txtMtrCode").Text = ms[0].MtrCode;
                // PerformClick goes through the button's own Click event instead of calling the
                // handler by name.
                F<Button>(frm, "btnQuery").PerformClick();
                PurchaseOrderDetail shown = null;
                string price = null;
                On<FrmPurchaseOrderInfo>(dlg, f =>
                {
                    // nothing is picked: only the quantity of the line the window opens on is changed
                    shown = (PurchaseOrderDetail)F<BindingSource>(f, "bsDetail").Current;
                    price = F<Label>(f, "lbMtrPrice").Text;
                    F<TextBox>(f, "txtFocusQty").Text = "50";
                    F<Button>(f, "btnEdit").PerformClick();
                    F<Button>(f, "btnOK").PerformClick();
                });
                F<ToolStripButton>(frm, "btnEdit").PerformClick();
                Assert.True(dlg.Messages.Count == 0, string.Join("|", dlg.Messages));
                // The price label shows the line's saved price in the 0.#### format, e.g. 4 as
                // "4".
                Assert.Equal(shown.MtrPrice.ToString("0.####"), price);
                // The new amount uses the saved price of the shown line, e.g. 50 × 4 = 200 for the
                // first line.
                Assert.Equal(50 * shown.MtrPrice, new PurchaseOrderDAL().GetDetail(po.POID).Single(d => d.MtrID == shown.MtrID).Amount);
            }
        }

        [Fact]
        public void SalesOrdersAreAddedFromAnAuditedForecastAndAudited()
        {
            PrdStdInfo p = NewProduct(2);
            // The audited forecast of 1000 is what the order line carries as FocusQty.
            SalesFocus sf = NewFocus(p, 1000);
            using (var dlg = new Dialogs())
            {
                var frm = Open<FrmSalesOrderMgr>("tsmiSalesOrderMgr_Click_1");
                On<FrmSalesOrderInfo>(dlg, f =>
                {
                    // The order is tied to the forecast by picking its bill number, which the
                    // order then keeps as BillNo.
                    F<ComboBox>(f, "cbFC").Text = sf.BillNo;
                    F<ComboBox>(f, "cbPrdCode").Text = p.PrdCode;
                    F<TextBox>(f, "txtReqQty").Text = "250";
                    F<TextBox>(f, "txtTodayPO").Text = "PO" + U();
                    Click(f, "btnAddMtr_Click");
                    Click(f, "btnOK_Click");
                });
                Click(frm, "btnNew_Click");
                F<TextBox>(frm, "txtSName").Text = p.SName;
                Click(frm, "btnQuery_Click");
                Assert.True(Rows<SalesOrder>(frm).Count == 1, string.Join("|", dlg.Messages));
                Assert.Equal(sf.BillNo, Rows<SalesOrder>(frm).Single().BillNo);
                // 250 at 2 = 500; 24 a box gives 11 boxes; 4 boxes a pallet gives 3 pallets
                SalesOrderDetail d = Rows<SalesOrderDetail>(frm, "bsDetail").Single();
                Assert.Equal(new object[] { p.PrdCode, 250m, 500m, 11m, 3m, 1000m }, new object[] { d.PrdCode, d.ReqQty, d.OutAmount, d.BoxNum, d.PalletNum, d.FocusQty });

                // saving the order again keeps its number
                string sono = Rows<SalesOrder>(frm).Single().SONO;
                // OK is pressed without changes; the re-queried order must still have the same
                // SONO.
                On<FrmSalesOrderInfo>(dlg, f => Click(f, "btnOK_Click"));
                Click(frm, "btnEdit_Click");
                Click(frm, "btnQuery_Click");
                Assert.Equal(sono, Rows<SalesOrder>(frm).Single().SONO);

                Click(frm, "btnAudit_Click");
                Assert.True(Rows<SalesOrder>(frm).Single().IsAudit);
                // After unauditing, the order can be deleted on the next click.
                Click(frm, "btnUnAudit_Click");
                Assert.False(Rows<SalesOrder>(frm).Single().IsAudit);
                Click(frm, "btnDelete_Click");
                Assert.Empty(Rows<SalesOrder>(frm));
            }
        }
    }
}
