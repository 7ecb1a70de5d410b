/*
 * Takes payment lists through four stages: audit the list, register the invoice, audit the
 * payment, register the payment. Lists in the date range that match the supplier filter load into
 * the upper grid with a tick column. Whenever the current row changes, the lower grid reloads the
 * receipts linked to that list's RowID. Each stage button calls DoStep with its number, which
 * checks the ticked lists, stamps them inside one transaction and then reloads both grids.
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
    /// 付款单：按 审核单据 → 登记收票 → 审核付款 → 登记付款 逐步处理
    /// </summary>
    public partial class FrmMtrPayListInfo : Form
    {
        string catCode = "FrmMtrPayListInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMtrPayListInfo()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmMtrPayListInfo_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<MtrPayInfo>(dgvMain, bsMain, lngCode);
            // The detail grid shows MtrStkInNoPayQuery rows, the same type the receivables screen
            // lists, with one row per receipt that the payment list was built from.
            _QueryForm.InitGrid<MtrStkInNoPayQuery>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _QueryForm.BuildSelectCol(dgvMain, catCode, lngCode);
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "SName", "供应商",
                "Amount", "金额",
                "Currency", "币种",
                "PayTime", "付款日期",
                "ListStatusStr", "单据状态",
                "OpUserID", "创建人",
                "OpTime", "创建时间",
                "AuditListUserID", "审核人",
                "AuditListTime", "审核时间",
                "InvoiceInfo", "收票信息",
                "OpInvoiceUserID", "收票登记人",
                "OpInvoiceTime", "收票登记时间",
                "AuditPayUserID", "付款审核人",
                "AuditPayTime", "付款审核时间",
                "PayInfo", "付款信息",
                "OpPayInfoUserID", "付款登记人",
                "OpPayInfoTime", "付款登记时间");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "BillNo", "入库单号",
                "StockCode", "仓库",
                "SName", "供应商",
                "Amount", "金额",
                "PaymentCycle", "付款周期(天)",
                "Currency", "币种",
                "POBillNo", "采购单号",
                "PayTimeStr", "付款日期",
                "ModifyTime", "入库时间");
        }

        private void BindData()
        {
            // Only the dates and txtSName filter the query. txtInfo is not a filter; it holds the
            // text DoStep stores as invoice or payment information.
            _QueryForm.Bind(bsMain, () => new MtrPayInfoDAL().GetMtrPayList(dtFrom.Value, dtTo.Value, txtSName.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取付款单失败"));
            // Called directly so the detail grid follows whatever row is current once the new list
            // is bound.
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MtrPayInfo cur = bsMain.Current as MtrPayInfo;
            // cur is captured before the delegate runs. With no current row an empty list is bound
            // instead of querying. The key is the list's RowID, the same value
            // FrmMtrStkInNoPayQuery writes into each receipt's PayListRowID.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<MtrStkInNoPayQuery>() : new MtrStkInNoPayQueryDAL().GetPayInfoDetail(cur.RowID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取付款单明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnAuditList_Click(object sender, EventArgs e)
        {
            DoStep(1);
        }

        private void btnInvoice_Click(object sender, EventArgs e)
        {
            DoStep(2);
        }

        private void btnAuditPay_Click(object sender, EventArgs e)
        {
            DoStep(3);
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            DoStep(4);
        }

        /// <summary>
        /// 单据状态 0 待审核单据、1 待登记收票信息、2 待审核付款、3 待登记付款信息、4 已完成付款流程；
        /// 勾选的单据都处在上一步时才推进到 step，一次操作一个事务
        /// </summary>
        private void DoStep(int step)
        {
            // Commits a tick that is still being edited, otherwise the last clicked box would not
            // yet show in IsSelected.
            dgvMain.EndEdit();
            IList<MtrPayInfo> list = bsMain.List as IList<MtrPayInfo>;
            // If the bound list is not an IList<MtrPayInfo>, nothing counts as ticked and the
            // warning below is shown.
            List<MtrPayInfo> selected = list == null ? new List<MtrPayInfo>() : list.Where(p => p.IsSelected).ToList();
            if (selected.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ChooseRecTip", "请先勾选付款单！"));
                return;
            }
            // Every ticked list must be exactly one stage behind. For example, step 3 accepts only
            // ListStatus 2, so a selection that mixes status 1 and 2 is refused as a whole rather
            // than partly processed.
            if (selected.Any(p => p.ListStatus != step - 1))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StepErr", "勾选的付款单不在此步骤！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureStep", "确认处理勾选的付款单？")) != DialogResult.Yes)
            {
                return;
            }
            // Read once before the transaction and stored only by steps 2 and 4; an empty box
            // stores an empty string.
            string info = txtInfo.Text.Trim();
            bool ok = _QueryForm.RunTrans(trans =>
            {
                // One database server time stamps every ticked list, so all rows in this operation
                // carry the same time regardless of the client clock.
                DateTime now = new ServerTimeDAL().GetDBServerTime();
                string usr = Program.CurrentLoginUser.UserID;
                MtrPayInfoDAL dal = new MtrPayInfoDAL();
                foreach (MtrPayInfo p in selected)
                {
                    // The objects are changed in memory first; the DAL update chosen below
                    // receives them with the new status and stamp fields.
                    p.ListStatus = step;
                    if (step == 1)
                    {
                        p.AuditListUserID = usr;
                        p.AuditListTime = now;
                    }
                    else if (step == 2)
                    {
                        p.InvoiceInfo = info;
                        p.OpInvoiceUserID = usr;
                        p.OpInvoiceTime = now;
                    }
                    else if (step == 3)
                    {
                        p.AuditPayUserID = usr;
                        p.AuditPayTime = now;
                    }
                    else
                    {
                        // Any step other than 1 to 3 lands here; the buttons only pass 4.
                        p.PayInfo = info;
                        p.OpPayInfoUserID = usr;
                        p.OpPayInfoTime = now;
                    }
                }
                return step == 1 ? dal.UpdateAuditList(trans, selected)
                    : step == 2 ? dal.UpdateOpInvoice(trans, selected)
                    : step == 3 ? dal.UpdateAuditPay(trans, selected)
                    : dal.UpdateOpPayInfo(trans, selected);
            }, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecChanged", "付款单已变化，请重新查询！"),
               Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StepErrDB", "处理付款单失败"));
            if (ok)
            {
                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StepOK", "处理完成！"));
            }
            // Reloads whether or not the transaction succeeded, so the grid is re-read from the
            // database instead of showing the in-memory edits made above.
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<MtrPayInfo>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "付款单"));
        }
    }
}
