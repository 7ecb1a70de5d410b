/*
 * Lists inbound receipts in a date range, optionally filtered by bill number, with a tick column
 * in the upper grid and the material lines of the current receipt in the lower grid. The create
 * button groups the ticked receipts into new payment lists. In one transaction it marks the
 * receipts, adds the lists and adds the receipt links, then reloads the grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Query.MtrStockIn;
using IXTADOR.WMS.Entity.Query.MtrStockIn;

namespace IXTADOR.WMS.App.Query.MtrStockIn
{
    /// <summary>
    /// 物料入库应付款：已确认、未生成付款单的入库单，勾选后生成付款单
    /// </summary>
    public partial class FrmMtrStkInNoPayQuery : Form
    {
        string catCode = "FrmMtrStkInNoPayQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrStkInNoPayQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmMtrStkInNoPayQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<MtrStkInNoPayQuery>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<MtrStkInNoPayQueryDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildSelectCol(dgvMain, catCode, lngCode);
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "BillNo", "入库单号",
                "StockCode", "仓库",
                "SName", "供应商",
                "Amount", "金额",
                "PaymentCycle", "付款周期(天)",
                "Currency", "币种",
                "POBillNo", "采购单号",
                "PayTime", "付款日期",
                "ModifyTime", "入库时间",
                "CreateListStatusStr", "已生成付款单");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "MtrCode", "物料编码",
                "MtrName", "物料名称",
                "Qty", "数量",
                "Price", "单价",
                "Amount", "金额");
        }

        private void BindData()
        {
            // The bill number box is trimmed, while the date pickers are passed as they are,
            // including the time of day.
            _QueryForm.Bind(bsMain, () => new MtrStkInNoPayQueryDAL().Get(dtFrom.Value, dtTo.Value, txtBillNo.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取应付款数据失败"));
            // Called directly so the detail grid follows the current row of the freshly bound
            // list.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrStkInNoPayQuery cur = bsMain.Current as MtrStkInNoPayQuery;
            // Details are keyed by the receipt's RecID; with no current row an empty list is bound
            // instead of querying.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<MtrStkInNoPayQueryDetail>() : new MtrStkInNoPayQueryDAL().Get(cur.RecID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取入库明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 勾选的入库单按供应商、币种各生成一张付款单（金额合计，付款日期取最早的），
        /// 入库单标记为已生成，并记为付款单明细；在一个事务里完成
        /// </summary>
        private void btnCreateList_Click(object sender, EventArgs e)
        {
            // Commits a tick still in edit so that IsSelected reflects the last clicked box.
            dgvMain.EndEdit();
            IList<MtrStkInNoPayQuery> list = bsMain.List as IList<MtrStkInNoPayQuery>;
            List<MtrStkInNoPayQuery> selected = list == null ? new List<MtrStkInNoPayQuery>() : list.Where(p => p.IsSelected).ToList();
            if (selected.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ChooseRecTip", "请先勾选入库单！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureCreateList", "确认用勾选的入库单生成付款单？")) != DialogResult.Yes)
            {
                return;
            }
            bool ok = _QueryForm.RunTrans(trans =>
            {
                DateTime now = new ServerTimeDAL().GetDBServerTime();
                List<MtrPayInfo> payList = new List<MtrPayInfo>();
                // The grouping key is the supplier name and currency pair, compared by value.
                // Ticked receipts X/CNY 100, X/CNY 50 and X/USD 20 give two payment lists: X/CNY
                // for 150 and X/USD for 20.
                foreach (var g in selected.GroupBy(p => new { p.SName, p.Currency }))
                {
                    // Each list gets a fresh RowID. Amount is the sum over its group and PayTime
                    // is the earliest among its receipts, so if one receipt is due three days
                    // before the other, the list takes the earlier date.
                    MtrPayInfo info = new MtrPayInfo
                    {
                        RowID = Guid.NewGuid(),
                        SName = g.Key.SName,
                        Currency = g.Key.Currency,
                        Amount = g.Sum(p => p.Amount),
                        PayTime = g.Min(p => p.PayTime),
                        OpUserID = Program.CurrentLoginUser.UserID,
                        OpTime = now
                    };
                    foreach (MtrStkInNoPayQuery p in g)
                    {
                        // This link ties each receipt to its new list; FrmMtrPayListInfo passes
                        // the same RowID as its detail key.
                        p.PayListRowID = info.RowID;
                    }
                    payList.Add(info);
                }
                MtrStkInNoPayQueryDAL dal = new MtrStkInNoPayQueryDAL();
                // The receipts' status is updated before anything is inserted. When that call
                // reports false, the delegate returns at once and no payment list or link is
                // added.
                if (!dal.UpdateCreateListStatus(trans, selected))
                {
                    return false;
                }
                // Payment lists are added before the receipt links that refer to them by RowID.
                new MtrPayInfoDAL().Add(trans, payList);
                dal.Add(trans, selected);
                return true;
            }, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecChanged", "入库单已变化，请重新查询！"),
               Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateListErr", "生成付款单失败"));
            if (ok)
            {
                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateListOK", "付款单已生成！"));
                // Reloads only after success, so the processed receipts are re-queried from the
                // database.
                BindData();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<MtrStkInNoPayQuery>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "物料入库应付款"));
        }
    }
}
