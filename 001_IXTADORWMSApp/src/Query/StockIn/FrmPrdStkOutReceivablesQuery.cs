/*
 * Shows stock-out records and approved returns that can go into a receivables statement, with a
 * detail grid of product lines for the selected row. Load sets up both grids, their columns and
 * the first query. BindData fills the main BindingSource and then refreshes the detail grid from
 * bsMain's current row. btnCreateList_Click takes the checked rows and, in one transaction, writes
 * one statement per customer and currency, marks the source rows and records them as statement
 * details. The main grid is then re-queried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;

namespace IXTADOR.WMS.App.Query.StockIn
{
    /// <summary>
    /// 出库应收款：未生成对账单的出库记录和已审核的退货，勾选后生成对账单
    /// </summary>
    public partial class FrmPrdStkOutReceivablesQuery : Form
    {
        /// <summary>
        /// Key for the multi-language text lookups and for the column builders, so it has to stay
        /// the same as the form's name in the language table.
        /// </summary>
        string catCode = "FrmPrdStkOutReceivablesQuery";
        /// <summary>
        /// Culture name taken when the form is created; every text and column header on this form
        /// is looked up with it.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmPrdStkOutReceivablesQuery()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        /// <summary>
        /// The grids are initialised before the columns are built and before data is bound; dtTo
        /// keeps the picker's own default value.
        /// </summary>
        private void FrmPrdStkOutReceivablesQuery_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<PrdReceivablesDetail>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<PrdReceivablesStkOutDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Only the main grid gets a select column, because only its rows are checked when
            // creating a statement.
            _QueryForm.BuildSelectCol(dgvMain, catCode, lngCode);
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "StkOutBillNo", "出库单号",
                "Customer", "客户",
                "Amount", "金额",
                "PaymentCycle", "收款周期(天)",
                "Currency", "币种",
                "StkOutTime", "出库时间",
                "CreditingTime", "收款日期",
                "CreateListStatusStr", "已生成对账单");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "PrdCode", "品番",
                "Qty", "数量",
                "Price", "单价",
                "Amount", "金额");
        }

        private void BindData()
        {
            _QueryForm.Bind(bsMain, () => new PrdReceivablesDetailDAL().Get(dtFrom.Value, dtTo.Value, txtBillNo.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取应收款数据失败"));
            // Called directly so the detail grid follows the new current row; if the query returns
            // no rows, cur is null and the detail list is emptied.
            bsMain_CurrentChanged(null, null);
        }

        /// <summary>
        /// 退货行的 CatID 与 RecID 都是退货记录的 RowID
        /// </summary>
        private static bool IsReturn(PrdReceivablesDetail p)
        {
            return p.CatID == p.RecID;
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            PrdReceivablesDetail cur = bsMain.Current as PrdReceivablesDetail;
            // cur is read before the lambda runs; return rows load their lines from the return
            // record, and other rows load them from the stock-out record, both keyed by CatID.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<PrdReceivablesStkOutDetail>()
                : IsReturn(cur) ? new PrdReceivablesDetailDAL().GetReturnRec(cur.CatID) : new PrdReceivablesDetailDAL().Get(cur.CatID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取品番明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 勾选的记录按客户、币种各生成一张对账单（金额合计，收款日期取最早的），
        /// 出库记录和退货标记为已生成，并记为对账单明细；在一个事务里完成
        /// </summary>
        private void btnCreateList_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit, so the row that was clicked last has its IsSelected
            // value set before the selection is read.
            dgvMain.EndEdit();
            // If the list is not of this type, selected stays empty and the warning below is
            // shown.
            IList<PrdReceivablesDetail> list = bsMain.List as IList<PrdReceivablesDetail>;
            List<PrdReceivablesDetail> selected = list == null ? new List<PrdReceivablesDetail>() : list.Where(p => p.IsSelected).ToList();
            if (selected.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ChooseRecTip", "请先勾选出库记录！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureCreateList", "确认用勾选的记录生成对账单？")) != DialogResult.Yes)
            {
                return;
            }
            bool ok = _QueryForm.RunTrans(trans =>
            {
                // One database server time is used for OpTime on every statement created in this
                // batch.
                DateTime now = new ServerTimeDAL().GetDBServerTime();
                List<PrdReceivablesInfo> infoList = new List<PrdReceivablesInfo>();
                // Example: selected rows A/CNY 100, A/CNY 50 and B/CNY 20 give two statements, A
                // CNY 150 and B CNY 20, each with the earliest CreditingTime of its group.
                foreach (var g in selected.GroupBy(p => new { p.Customer, p.Currency }))
                {
                    PrdReceivablesInfo info = new PrdReceivablesInfo
                    {
                        RowID = Guid.NewGuid(),
                        Customer = g.Key.Customer,
                        Currency = g.Key.Currency,
                        Amount = g.Sum(p => p.Amount),
                        CreditingTime = g.Min(p => p.CreditingTime),
                        OpUserID = Program.CurrentLoginUser.UserID,
                        OpTime = now
                    };
                    foreach (PrdReceivablesDetail p in g)
                    {
                        // Each row is stamped with its statement's RowID before dal.Add, so the
                        // detail records point to the right statement.
                        p.CreditingListRowID = info.RowID;
                    }
                    infoList.Add(info);
                }
                PrdReceivablesDetailDAL dal = new PrdReceivablesDetailDAL();
                // Stock-out rows and return rows are updated by different DALs. Because of ||, the
                // return update is skipped if the stock-out update fails, and a false result
                // returns before any insert is made.
                if (!dal.UpdateCreateListStatus(trans, selected.Where(p => !IsReturn(p)).ToList())
                    || !new PrdReturnGoodsDAL().UpdateReceivablesStatus(trans, selected.Where(IsReturn).ToList()))
                {
                    return false;
                }
                new PrdReceivablesInfoDAL().Add(trans, infoList);
                dal.Add(trans, selected);
                return true;
            }, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecChanged", "出库记录已变化，请重新查询！"),
               Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateListErr", "生成对账单失败"));
            if (ok)
            {
                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateListOK", "对账单已生成！"));
                // Re-query so the grid reflects the rows just marked.
                BindData();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<PrdReceivablesDetail>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "出库应收款"));
        }
    }
}
