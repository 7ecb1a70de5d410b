/*
 * Lists receivable statements for a date range, optionally filtered by customer, with each
 * statement's outbound-bill lines below, and moves ticked statements through four workflow steps.
 * Each toolbar button calls DoStep with its step number. DoStep checks that every ticked statement
 * sits at the preceding status, stamps them with the current user and the database server time,
 * writes them in one transaction, then reloads the list. The master grid is left editable in the
 * designer so rows can be ticked, and txtInfo supplies the invoice or receipt text for steps 3 and
 * 4.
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
    /// 应收对账单：按 审核对账单 → 审核开票申请 → 登记开票 → 登记收款 逐步处理
    /// </summary>
    public partial class FrmPrdReceivablesInfo : Form
    {
        string catCode = "FrmPrdReceivablesInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmPrdReceivablesInfo()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void FrmPrdReceivablesInfo_Load(object sender, EventArgs e)
        {
            // 默认查询最近一天
            dtFrom.Value = DateTime.Now.AddDays(-1);
            _QueryForm.InitGrid<PrdReceivablesInfo>(dgvMain, bsMain, lngCode);
            _QueryForm.InitGrid<PrdReceivablesDetail>(dgvDetail, bsDetail, lngCode);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // The select column is built before the data columns; DoStep picks rows by each item's
            // IsSelected flag.
            _QueryForm.BuildSelectCol(dgvMain, catCode, lngCode);
            _QueryForm.BuildCols(dgvMain, catCode, lngCode,
                "Customer", "客户",
                "Amount", "金额",
                "Currency", "币种",
                "CreditingTime", "收款日期",
                "ListStatusStr", "单据状态",
                "OpUserID", "创建人",
                "OpTime", "创建时间",
                "AuditListUserID", "审核人",
                "AuditListTime", "审核时间",
                "AuditBillingUserID", "开票审核人",
                "AuditBillingTime", "开票审核时间",
                "InvoiceInfo", "开票信息",
                "OpInvoiceUserID", "开票登记人",
                "OpInvoiceTime", "开票登记时间",
                "ReceivablesInfo", "收款信息",
                "OpReceivablesUserID", "收款登记人",
                "OpReceivablesTime", "收款登记时间");
            _QueryForm.BuildCols(dgvDetail, catCode, lngCode,
                "StkOutBillNo", "出库单号",
                "Customer", "客户",
                "Amount", "金额",
                "PaymentCycle", "收款周期(天)",
                "Currency", "币种",
                "StkOutTime", "出库时间",
                "CreditingTimeStr", "收款日期");
        }

        private void BindData()
        {
            // Only the two dates and the customer text filter the list; txtInfo is not part of the
            // query.
            _QueryForm.Bind(bsMain, () => new PrdReceivablesInfoDAL().GetMtrPayInfoList(dtFrom.Value, dtTo.Value, txtCustomer.Text.Trim()),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDataErr", "获取对账单失败"));
            bsMain_CurrentChanged(null, null);
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            PrdReceivablesInfo cur = bsMain.Current as PrdReceivablesInfo;
            // Detail rows are fetched by the statement's RowID; with no current statement an empty
            // list clears the grid.
            _QueryForm.Bind(bsDetail, () => cur == null ? new List<PrdReceivablesDetail>() : new PrdReceivablesDetailDAL().GetReceivablesDetail(cur.RowID),
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取对账单明细失败"));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnAuditList_Click(object sender, EventArgs e)
        {
            // The buttons map to steps 1 to 4 in workflow order; DoStep's final else branch
            // handles step 4.
            DoStep(1);
        }

        private void btnAuditBilling_Click(object sender, EventArgs e)
        {
            DoStep(2);
        }

        private void btnInvoice_Click(object sender, EventArgs e)
        {
            DoStep(3);
        }

        private void btnReceived_Click(object sender, EventArgs e)
        {
            DoStep(4);
        }

        /// <summary>
        /// 单据状态 0 待审核对账单、1 待审核开票申请、2 待登记开票信息、3 待登记收款信息、4 已完成收款流程；
        /// 勾选的单据都处在上一步时才推进到 step，一次操作一个事务
        /// </summary>
        private void DoStep(int step)
        {
            // Commits a checkbox edit still in progress so a box ticked just before clicking
            // counts as selected.
            dgvMain.EndEdit();
            // If the bound list is not this typed list the cast yields null, nothing counts as
            // selected, and the warning below is shown.
            IList<PrdReceivablesInfo> list = bsMain.List as IList<PrdReceivablesInfo>;
            List<PrdReceivablesInfo> selected = list == null ? new List<PrdReceivablesInfo>() : list.Where(p => p.IsSelected).ToList();
            if (selected.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ChooseRecTip", "请先勾选对账单！"));
                return;
            }
            // Every ticked statement must sit exactly one status below the step: for step 3 each
            // needs ListStatus 2, and a single one at status 1 or 3 rejects the whole batch.
            if (selected.Any(p => p.ListStatus != step - 1))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StepErr", "勾选的对账单不在此步骤！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureStep", "确认处理勾选的对账单？")) != DialogResult.Yes)
            {
                return;
            }
            // Read once before the transaction; stored as invoice text at step 3 and receipt text
            // at step 4, and ignored at steps 1 and 2.
            string info = txtInfo.Text.Trim();
            bool ok = _QueryForm.RunTrans(trans =>
            {
                // One server timestamp for the whole batch, so every statement processed together
                // gets the same time.
                DateTime now = new ServerTimeDAL().GetDBServerTime();
                string usr = Program.CurrentLoginUser.UserID;
                PrdReceivablesInfoDAL dal = new PrdReceivablesInfoDAL();
                foreach (PrdReceivablesInfo p in selected)
                {
                    // The entities are changed in memory before the update; if the transaction
                    // fails, these values remain only in the objects, which the reload at the end
                    // replaces.
                    p.ListStatus = step;
                    if (step == 1)
                    {
                        p.AuditListUserID = usr;
                        p.AuditListTime = now;
                    }
                    else if (step == 2)
                    {
                        p.AuditBillingUserID = usr;
                        p.AuditBillingTime = now;
                    }
                    else if (step == 3)
                    {
                        p.InvoiceInfo = info;
                        p.OpInvoiceUserID = usr;
                        p.OpInvoiceTime = now;
                    }
                    else
                    {
                        p.ReceivablesInfo = info;
                        p.OpReceivablesUserID = usr;
                        p.OpReceivablesTime = now;
                    }
                }
                // The update method is chosen by the step, and all selected statements go through
                // it within the same transaction.
                return step == 1 ? dal.UpdateAuditList(trans, selected)
                    : step == 2 ? dal.UpdateAuditBilling(trans, selected)
                    : step == 3 ? dal.UpdateOpInvoice(trans, selected)
                    : dal.UpdateOpReceivablesInfo(trans, selected);
            }, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RecChanged", "对账单已变化，请重新查询！"),
               Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StepErrDB", "处理对账单失败"));
            if (ok)
            {
                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "StepOK", "处理完成！"));
            }
            // Reloads from the data layer whether or not the update succeeded, so the grid and its
            // ticks are rebuilt from fresh data.
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            _QueryForm.Export<PrdReceivablesInfo>(bsMain, dgvMain, catCode, lngCode,
                Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExportTitle", "应收对账单"));
        }
    }
}
