/*
 * Lets a user pick product codes and kanban displays, sends the chosen products' document lists to
 * each selected kanban over HTTP, and records each successful send in the database. The Load
 * handler fills two grids, from the kanban table and the document summary, through BindingSources.
 * OK reads the checkbox state back from the bound objects, checks it, fetches the documents for
 * each product, posts one request per kanban, then saves the records in one transaction. The bound
 * lists are the only state the handlers share, so OK and Clear return early if Load never bound
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;
using Newtonsoft.Json;

using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr.ESOP;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr.ESOP;
using System.Data.SqlClient;
using System.Threading;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    public partial class FrmIssueDocs : Form
    {
        #region 多语言相关的
        string catCode = "FrmIssueDocs";
        /// <summary>
        /// Read once when the form is created, so a later change to the thread's UI culture does
        /// not affect the texts looked up here.
        /// </summary>
        string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
        #endregion

        public FrmIssueDocs()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon; 
            }
        }

        /// <summary>
        /// Builds the grid columns by hand, one per bound property name. Load turns off
        /// AutoGenerateColumns first, so these are the only columns shown. Both grids look up the
        /// IsSelected caption with the same key.
        /// </summary>
        void InitCols()
        {
            string txt = string.Empty;
            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择");
            _DataGridView.BuildCol<DataGridViewCheckBoxColumn>(this.dgvPrdCode, "IsSelected", txt, false, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FirstShow", "首选");
            _DataGridView.BuildCol<DataGridViewCheckBoxColumn>(this.dgvPrdCode, "FirstShow", txt, false, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCode", "品番");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvPrdCode, "PrdCode", txt, true, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "DocCount", "文档数");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvPrdCode, "DocCount", txt, true, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择");
            _DataGridView.BuildCol<DataGridViewCheckBoxColumn>(this.dgvKanban, "IsSelected", txt, false, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IPAddr", "IP地址");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvKanban, "IPAddr", txt, true, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "KBName", "看板名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvKanban, "KBName", txt, true, true);
        }

        private void FrmIssueDocs_Load(object sender, EventArgs e)
        {
            // The grid fonts use the form's font family at the configured grid size, and the
            // headers use the bold variant.
            Font fontGrid = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid);
            Font fontGridHead = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            this.dgvKanban.DefaultCellStyle.Font = fontGrid;
            this.dgvKanban.ColumnHeadersDefaultCellStyle.Font = fontGridHead;
            this.dgvPrdCode.DefaultCellStyle.Font = fontGrid;
            this.dgvPrdCode.ColumnHeadersDefaultCellStyle.Font = fontGridHead;
            // Must be off before DataSource is assigned below, or each grid would add a column for
            // every public property of the bound items.
            this.dgvKanban.AutoGenerateColumns = false;
            this.dgvPrdCode.AutoGenerateColumns = false;
            InitCols();

            // If this query fails, the method returns before the product grid is bound. The
            // product BindingSource then holds no DocSummaryInfo list, so OK stops at its
            // null-list check.
            IList<KanbanInfo> kbList = null;
            try
            {
                kbList = new KanbanInfoDAL().Get(string.Empty);
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetKBLstErr", "获取看板列表失败");
                Program.ShowDBErrorDetailTips(ex, msg);
                return;
            }
            bsKanban.DataSource = kbList;
            dgvKanban.DataSource = bsKanban;

            IList<DocSummaryInfo> prdCodesList = null;
            try
            {
                prdCodesList = new DocInfoDAL().GetSummary();
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDocCountErr", "获取文档统计信息失败"); 
                Program.ShowDBErrorDetailTips(ex, msg);
                return;
            }
            bsPrdCode.DataSource = prdCodesList;
            dgvPrdCode.DataSource = bsPrdCode;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits any pending checkbox edit, so the IsSelected and FirstShow values read below
            // are on the bound objects and not only in the editing cell.
            this.dgvPrdCode.EndEdit();
            this.dgvKanban.EndEdit();

            IList<DocSummaryInfo> prdCodeList = this.bsPrdCode.List as IList<DocSummaryInfo>;
            if (prdCodeList == null)
            {
                return;
            }

            #region 得到选中的品番列表，并确保有且仅有一个首选品番
            // FirstShow is counted only among selected rows. Take A (selected, first), B
            // (selected) and C (unselected, first): the count is 1 and the check passes. Marking B
            // as first too, or marking no selected row, gives 2 or 0 and stops here.
            List<DocSummaryInfo> selectedPrdCodes = prdCodeList.Where(p => p.IsSelected == true).ToList();
            List<DocSummaryInfo> firstPrdCodes = selectedPrdCodes.Where(p => p.FirstShow).ToList();

            if (firstPrdCodes.Count != 1)
            {
                _MsgBox.ShowError(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FirstShowOnlyOne", "首选品番允许有且仅有一个"));
                return;
            }
            #endregion

            #region 得到选中的看板列表
            IList<KanbanInfo> kbList = this.bsKanban.List as IList<KanbanInfo>;
            if (kbList == null)
            {
                return;
            }

            List<KanbanInfo> selectedKBs = kbList.Where(p => p.IsSelected == true).ToList();
            if (selectedKBs.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NotSelectKB", "未选中任何看板"));
                return;
            }
            #endregion

            #region 前置检查，并得到文档信息列表
            // The documents for every selected product are loaded before any kanban is contacted.
            // A read error or a product with no documents therefore cancels the whole send with
            // nothing sent. The fetched list is stored on the DocSummaryInfo itself and travels in
            // the serialized payload.
            foreach (DocSummaryInfo ds in selectedPrdCodes)
            {
                try
                {
                    ds.DocList = new DocInfoDAL().Get(ds.PrdCode);
                }
                catch (Exception ex)
                {
                    string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDocInfoErr", "获取文档信息失败");
                    Program.ShowDBErrorDetailTips(ex, msg);
                    return;
                }

                if (ds.DocList.Count == 0)
                {
                    _MsgBox.ShowWarning(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoDocForPrdCode", "品番:{0}未定义文档，请定义后再进行操作"), ds.PrdCode));
                    return;
                }
            }
            #endregion

            // One wrapper holds the selected products for every kanban. Only KBName is overwritten
            // on each pass before the wrapper is serialized again.
            LoadDocsDataWrapper wrapper = new LoadDocsDataWrapper();
            wrapper.List = selectedPrdCodes;

            #region 开始发送下发操作
            IList<IssueDocRec> issueingList = new List<IssueDocRec>();
            string json = string.Empty;
            byte[] reqData;
            string respTxt = string.Empty;

            foreach (KanbanInfo kb in selectedKBs)
            {
                // Each kanban is reached at its stored IP on port 7890. The payload goes as the
                // form fields action=LoadDocs and json.
                string url = string.Format("http://{0}:7890/", kb.IPAddr);
                json = string.Empty;
                wrapper.KBName = kb.KBName;
                json = JsonConvert.SerializeObject(wrapper);
                reqData = Encoding.UTF8.GetBytes(json);
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("action", "LoadDocs");
                nvc.Add("json", json);
                try
                {
                    // A transport failure returns at once. Kanbans later in the list are not
                    // contacted, and nothing is saved, including records for kanbans that already
                    // loaded successfully.
                    respTxt = HttpRequestHelper.SendHttpPost(url, Encoding.UTF8, nvc, true);
                }
                catch (Exception ex)
                {
                    string msg2 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IssueReqErr", "看板下发请求失败");
                    _MsgBox.ShowError(kb.KBName + msg2 + Environment.NewLine + ex.Message);
                    return;
                }

                OperationResponse<bool> opResp = null;
                try
                {
                    // A response that cannot be parsed is reported and leaves opResp null. The
                    // continue below then skips that kanban without a record.
                    opResp = JsonConvert.DeserializeObject<OperationResponse<bool>>(respTxt);
                }
                catch (Exception ex)
                {
                    _MsgBox.ShowError(ex.Message + Environment.NewLine + "JSON:" + Environment.NewLine + respTxt);
                }

                if (opResp == null)
                {
                    continue;
                }

                if (!opResp.IsOK)
                {
                    string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IssueOpErr", "看板 下发操作发生异常");
                    _MsgBox.ShowError(kb.KBName + msg + Environment.NewLine + opResp.Message);
                    continue;
                }
                else
                {
                    // Only kanbans that answered IsOK get a record. Every record carries the
                    // single first-show product code, not the whole selection.
                    IssueDocRec issueing = new IssueDocRec();
                    issueing.RecID = Guid.NewGuid();
                    issueing.PrdCode = firstPrdCodes.First().PrdCode;
                    issueing.KBID = kb.KBID;
                    issueing.IPAddr = kb.IPAddr;
                    issueing.KBName = kb.KBName;
                    issueing.UserID = Program.CurrentLoginUser.UserID;
                    issueing.BizTime = DateTime.Now;
                    issueingList.Add(issueing);
                }
            }
            #endregion

            #region 保存到下发品番信息表
            try
            {
                // All records are written in one transaction, so a failure rolls back every row.
                // The outer catch covers failures in opening the connection or starting the
                // transaction.
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            new IssueDocRecDAL().Add(trans, issueingList);
                            CommonDAL.CommitTransaction(trans);
                        }
                        catch (Exception ex)
                        {
                            CommonDAL.RollbackTransaction(trans);
                            string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败");
                            Program.ShowDBErrorDetailTips(ex, msg);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "DBOpenErr", "打开数据库连接及启用事务操作失败");
                Program.ShowDBErrorDetailTips(ex, msg);
                return;
            }
            #endregion

            // Reached only after the save succeeds, including when no kanban reported success and
            // the list was empty. For a modal dialog this closes the form with OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears only the kanban selection. The product selections and the first-show mark
            // stay as they were.
            IList<KanbanInfo> kbList = this.bsKanban.List as IList<KanbanInfo>;
            if (kbList == null)
            {
                return;
            }

            foreach(KanbanInfo kb in kbList)
            {
                if (kb.IsSelected == true)
                {
                    kb.IsSelected = false;
                }
            }

            // The flags were changed directly on the objects, so the grid is told to re-read all
            // values. Passing false means the list's structure has not changed.
            this.bsKanban.ResetBindings(false);
        }

        private void dgvKanban_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Shared rows report index -1 and are skipped. Other rows get their 1-based position,
            // so index 0 shows "1".
            if (e.Row.Index < 0)
                return;
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}
