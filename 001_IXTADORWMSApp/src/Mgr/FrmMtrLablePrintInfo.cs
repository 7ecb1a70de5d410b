/*
 * Lets a user pick a purchase order, one of its material lines and a product code, then saves and
 * prints a run of numbered material labels. The constructor and the Load handler both fill the
 * purchase-order list. Choosing an order reloads the material combobox from its detail lines.
 * Choosing a material fills the read-only fields and looks up products by the material's colour,
 * and the product BindingSource supplies the colour code. The OK button checks the inputs,
 * reserves a block of sequence numbers from the database, builds one record and one template field
 * list per label, saves the records and only then sends the lists to BarTender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using System.Threading;

namespace IXTADOR.WMS.App.Mgr
{
    public partial class FrmMtrLablePrintInfo : Form
    {
        private MtrLablePrint instance;
        /// <summary>
        /// Holds the detail lines behind cbMtrCode. MtrComboBox starts it as a one-item blank list
        /// and cbBillNo_SelectedIndexChanged replaces it with the chosen order's lines.
        /// </summary>
        private IList<PurchaseOrderDetail> MtrNameList;
        private IList<PrdStdInfo> PrdCodeList;
        /// <summary>
        /// catCode and lngCode are the category and UI-culture keys passed to every multilingual
        /// text lookup in this form; each lookup also carries a fallback text.
        /// </summary>
        private string catCode = "FrmMtrLablePrintInfo";
        private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrLablePrintInfo()
        {
            InitializeComponent();

            if (Program.AppIcon != null)
            {
                //设置窗口图标为KT
                this.Icon = Program.AppIcon;
            }

            IList<PurchaseOrder> POList = null;//采购订单
            // If loading fails, the constructor returns right after the error tip, leaving
            // cbBillNo unbound and txtPrintNum empty until Load runs PurchaseComboBox.
            try
            {
                POList = (new PurchaseOrderDAL()).GetA();
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "GetPOErr", "获取采购订单列表失败");
                Program.ShowDBErrorDetailTips(ex, msg);
                return;
            }
            // The blank first entry lets the list show no order; with an empty BillNo the OK
            // button stops at its first check.
            POList.Insert(0, new PurchaseOrder() { BillNo = "" });
            cbBillNo.DataSource = POList;
            cbBillNo.DisplayMember = "BillNo";
            cbBillNo.ValueMember = "POID";
            cbBillNo.DataSource = POList;

            // Copies per label default to one.
            txtPrintNum.Text = 1.ToString();
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        private void InitComboBox()
        {
            // Runs from Load after the constructor, so the order list is fetched a second time,
            // and cbMtrCode gets its display and value members and an empty starting list.
            PurchaseComboBox();//采购订单列表
            MtrComboBox();//物料编码
        }

        /// <summary>
        /// 采购订单
        /// </summary>
        private void PurchaseComboBox()
        {
            IList<PurchaseOrder> POList = new PurchaseOrderDAL().GetA();
            cbBillNo.DataSource = POList;
            // The blank entry is added after binding; its empty BillNo and Guid.Empty POID match
            // the constructor's placeholder.
            POList.Insert(0, new PurchaseOrder() { BillNo = string.Empty, POID = Guid.Empty });
            cbBillNo.DisplayMember = "BillNo";
            cbBillNo.ValueMember = "POID";
            cbBillNo.SelectedIndexChanged += cbBillNo_SelectedIndexChanged;
        }

        private void cbBillNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting any order, the blank one included, queries the detail lines for its POID.
            PurchaseOrder poItem = cbBillNo.SelectedItem as PurchaseOrder;
            try
            {
                MtrNameList = (new PurchaseOrderDAL()).GetDetail(poItem.POID);
                // The placeholder detail carries only the order's POID, so it shows no material
                // code and the OK button rejects it as no material chosen.
                PurchaseOrderDetail _item = new PurchaseOrderDetail() { POID = poItem.POID };
                MtrNameList.Insert(0, _item);
                cbMtrCode.DataSource = MtrNameList;
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "GetMtrErr", "获取物料失败");
                Program.ShowDBErrorDetailTips(ex, msg);
            }
        }

        #region 物料下拉列表

        /// <summary>
        /// 物料编码
        /// </summary>
        private void MtrComboBox()
        {
            MtrNameList = new List<PurchaseOrderDetail>();
            cbMtrCode.DataSource = MtrNameList;
            // cbMtrCode's display and value members are set only here, so the lists bound later by
            // cbBillNo_SelectedIndexChanged rely on them.
            MtrNameList.Insert(0, new PurchaseOrderDetail() { MtrCode = string.Empty, MtrID = Guid.Empty });
            cbMtrCode.DisplayMember = "MtrCode";
            cbMtrCode.ValueMember = "MtrID";
            cbMtrCode.SelectedIndexChanged += cbMtrName_SelectedIndexChanged;
            bsMaterial.DataSource = MtrNameList;
        }

        private void cbMtrName_SelectedIndexChanged(object sender, EventArgs e)
        {
            PurchaseOrderDetail detail = cbMtrCode.SelectedItem as PurchaseOrderDetail;
            if (detail == null) return;
            txtSName.Text = detail.SName;
            txtMtrName.Text = detail.MtrName;
            txtMtrSpec.Text = detail.MtrSpec;
            txtMtrColor.Text = detail.Color;
            // With no colour there is nothing to look products up by, so the product list, its
            // binding source and the colour code are cleared; the OK button then stops at the
            // colour-code check.
            if (String.IsNullOrEmpty(txtMtrColor.Text.Trim()))
            {
                cbPrdCode.DataSource = null;
                cbPrdCode.Text = string.Empty;
                bsPrd.DataSource = null;
                txtColorCode.Text = string.Empty;
                return;
            }
            try
            {
                // Products are fetched by the material's colour text. Binding the combobox through
                // bsPrd means a change of selection raises bsPrd_CurrentChanged, which fills
                // txtColorCode.
                IList<PrdStdInfo> PrdList = new MtrLablePrintMgrDAL().GetP(txtMtrColor.Text);
                bsPrd.DataSource = PrdList;
                cbPrdCode.DataSource = bsPrd;
                cbPrdCode.DisplayMember = "PrdCode";
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "GetPrdErr", "获取品番列表失败");
                Program.ShowDBErrorDetailTips(ex, msg);
            }
        }

        private void bsPrd_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null for an empty list, and then the colour code already shown is left as
            // is.
            PrdStdInfo item = bsPrd.Current as PrdStdInfo;
            if (item == null) return;
            txtColorCode.Text = item.Color;
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks run in this order and stop at the first failure with one warning: order,
            // material, colour code, product, label count, weight, copies.
            string BillNo = cbBillNo.Text.Trim();
            if (String.IsNullOrEmpty(BillNo))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "SelectBillNo", "请选择采购单号"));
                return;
            }
            string MtrCode = cbMtrCode.Text.Trim();
            if (String.IsNullOrEmpty(MtrCode))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "SelectMtrName", "请选择物料编号"));
                return;
            }
            string ColorCode = txtColorCode.Text.Trim();
            if (String.IsNullOrEmpty(ColorCode))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "InputColorCode", "请输入色番号"));
                return;
            }
            if (String.IsNullOrEmpty(cbPrdCode.Text.Trim()))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "SelectPrdCode", "请选择品番"));
                return;
            }
            int printCnt = 0;
            if (!int.TryParse(txtPrintCount.Text.Trim(), out printCnt))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "InputCorrectPrintCount", "请输入正确的打印张数(1~100)"));
                return;
            }
            // The label count must be 1 to 100; a parse failure and an out-of-range value show the
            // same message.
            if (printCnt <= 0 || printCnt > 100)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "InputCorrectPrintCount", "请输入正确的打印张数(1~100)"));
                return;
            }
            decimal qty = 0;
            if (!decimal.TryParse(txtQty.Text.Trim(), out qty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "InputQty", "请输入正确的重量"));
                return;
            }

            // printcount is the number of copies of each label passed to BarTender, unlike
            // printCnt, the number of distinct labels and sequence numbers.
            int printcount = 0;
            if (!int.TryParse(txtPrintNum.Text.Trim(), out printcount))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "InputCoypCount", "请输入正确的打印份数"));
                return;
            }

            if (_MsgBox.ShowQuestion(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                   "SureToPrint", "是否打印BillNo :{0}的物料流水标签{1}张"), BillNo, printCnt))
                != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            int maxBillIdx = 999999;
            try
            {
                // Passes the server's date and printCnt. The loop below treats the returned value
                // as the last of printCnt consecutive sequence numbers.
                maxBillIdx = BillNoDAL.GetMaxIdx((new ServerTimeDAL()).GetDBServerTime().Date, "GetLablePrintBillIdx", printCnt);
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "GetIdxErr", "获取标签流水号失败");
                Program.ShowDBErrorDetailTips(ex, msg);
                return;
            }

            // Six digits is the highest allowed index, so a larger value stops the run before
            // anything is saved.
            if (maxBillIdx > 999999)
            {
                _MsgBox.ShowError(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "OutIDX", "流水号已用完，不能大于999999"));
                return;
            }

            IList<MtrLablePrint> printList = new List<MtrLablePrint>();
            IList<IList<KVPairEx<string, string>>> dataList = new List<IList<KVPairEx<string, string>>>();
            // Counting i down makes the numbers ascend: with printCnt 3 and maxBillIdx 120 the
            // labels get 118, 119 and 120, in that list order.
            for (int i = printCnt; i >= 1; i--)
            {
                int printIdx = maxBillIdx - (i - 1);

                MtrLablePrint item = new MtrLablePrint();
                item.SNID = Guid.NewGuid();
                // SN is the server date as yyMMdd followed by the index padded to at least five
                // digits, so index 118 gives the suffix 00118, while a six-digit index is written
                // unpadded.
                item.SN = String.Format("SN-{0}{1}",
                    (new ServerTimeDAL()).GetDBServerTime().ToString("yyMMdd"),
                    printIdx.ToString("00000"));//每一行都不一样
                // All labels of one run share this batch number, built from maxBillIdx padded to
                // at least three digits: 120 stays 120 and 7 becomes 007.
                item.BatchNo = String.Format("BN-{0}{1}",
                    (new ServerTimeDAL()).GetDBServerTime().ToString("yyMMdd"),
                    maxBillIdx.ToString("000"));//一张打印的是一批
                item.UserID = Program.CurrentLoginUser.UserID;
                item.ModifyTime = DateTime.Now;
                item.IncomDate = this.dtIncomDate.Value;
                item.MtrName = txtMtrName.Text;
                item.MtrCode = MtrCode;
                item.PrdCode = cbPrdCode.Text;
                item.MtrSpec = this.txtMtrSpec.Text;
                item.SName = this.txtSName.Text;
                item.ColorCode = ColorCode;
                item.BillNo = cbBillNo.Text;
                item.Qty = qty;
                // The blank detail entry cannot reach here, because its empty code failed the
                // material check above.
                item.PODetailID = (cbMtrCode.SelectedItem as PurchaseOrderDetail).DetailID;

                // The keys name fields of the label template; each label's list is added at the
                // same position as its record.
                List<KVPairEx<string, string>> data = new List<KVPairEx<string, string>>();
                data.Add(new KVPairEx<string, string>() { Key = "dsBillNo", Value = item.BillNo });
                data.Add(new KVPairEx<string, string>() { Key = "dsMtrName", Value = item.MtrName });
                data.Add(new KVPairEx<string, string>() { Key = "dsLotNo", Value = item.SN });
                data.Add(new KVPairEx<string, string>() { Key = "dsMtrCode", Value = item.MtrCode });
                data.Add(new KVPairEx<string, string>() { Key = "dsPrdCode", Value = item.PrdCode });
                data.Add(new KVPairEx<string, string>() { Key = "dsMtrSpec", Value = item.MtrSpec });
                data.Add(new KVPairEx<string, string>() { Key = "dsSName", Value = item.SName });
                data.Add(new KVPairEx<string, string>() { Key = "dsColorCode", Value = item.ColorCode });
                data.Add(new KVPairEx<string, string>() { Key = "dsQty", Value = item.Qty.ToString() });
                data.Add(new KVPairEx<string, string>() { Key = "dsIncomDate", Value = dtIncomDate.Value.ToString("yy/MM/dd") });

                dataList.Add(data);
                printList.Add(item);
            }
            // Records are saved before printing, so a save failure prints nothing, while a print
            // failure leaves the saved records in place and the form open without an OK result.
            try
            {
                (new MtrLablePrintMgrDAL()).BatchAdd(printList);
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "SaveErr", "保存打印记录失败");
                Program.ShowDBErrorDetailTips(ex, msg);
                return;
            }

            // The template is read from the application's startup folder.
            string templFile = Application.StartupPath + "\\MtrLable.BTW";
            try
            {
                BarTenderHelper.Print(templFile, dataList, printcount);
            }
            catch (Exception ex)
            {
                _MsgBox.ShowError(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode,
                    "PrintErr", "打印失败") + Environment.NewLine + ex.Message);
                return;
            }

            // Setting OK tells the caller that the labels were both saved and printed.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void FrmPrdStdInfoInfo_Load(object sender, EventArgs e)
        {
            InitComboBox();
        }
    }
}
