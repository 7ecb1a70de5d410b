/*
 * Lists kanban displays in a grid and sends a shutdown or restart command over HTTP to each ticked
 * one. Load binds the kanban table through a BindingSource. Both power buttons call PowerCtrl,
 * which reads the selections back from the bound objects, with a flag that picks the command. The
 * dialog result is set to OK once a kanban accepts the command.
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
using System.Threading;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    public partial class FrmKBPower : Form
    {
        #region 多语言相关的
        string catCode = "FrmKBPower";
        /// <summary>
        /// Read once at construction from the current thread's UI culture, and used as the language
        /// for every caption and message lookup.
        /// </summary>
        string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
        #endregion

        public FrmKBPower()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon; 
            }
        }

        void InitCols()
        {
            string txt = string.Empty;
            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择");
            _DataGridView.BuildCol<DataGridViewCheckBoxColumn>(this.dgvKanban, "IsSelected", txt, false, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IPAddr", "IP地址");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvKanban, "IPAddr", txt, true, true);

            txt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "KBName", "看板名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvKanban, "KBName", txt, true, true);
        }

        private void FrmIssueDocs_Load(object sender, EventArgs e)
        {
            Font fontGrid = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid);
            Font fontGridHead = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            this.dgvKanban.DefaultCellStyle.Font = fontGrid;
            this.dgvKanban.ColumnHeadersDefaultCellStyle.Font = fontGridHead;
            // Turned off before binding, so only the three columns built in InitCols appear.
            this.dgvKanban.AutoGenerateColumns = false;
            InitCols();

            // If the query fails, the grid stays unbound, and PowerCtrl and Clear later return at
            // their null-list check.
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
        }

        private void btnShutdown_Click(object sender, EventArgs e)
        {
            PowerCtrl(false);
        }

        /// <summary>
        /// Reads the selections, then posts to each selected kanban in turn. A rejected or
        /// unparsable reply moves on to the next kanban, but a failed request ends the loop.
        /// </summary>
        void PowerCtrl(bool isRestart) //isRestart:true为重启，false为关机
        {
            // Commits a checkbox that is still being edited, so its value is on the bound
            // KanbanInfo before the selection is read.
            this.dgvKanban.EndEdit();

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

            #region 开始发送下发操作
            string respTxt = string.Empty;
            // The form fields are the same for every kanban, so one collection is built once. cmd
            // is r for restart and s for shutdown.
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("action", "PowerCtrl");
            nvc.Add("cmd", isRestart ? "r" : "s");

            // Setting DialogResult inside the loop does not close the dialog until this handler
            // returns, so every selected kanban is still processed.
            foreach (KanbanInfo kb in selectedKBs)
            {
                string url = string.Format("http://{0}:7890/", kb.IPAddr);
                try
                {
                    // A transport exception returns at once, so later kanbans get no command.
                    // DialogResult may already be OK from an earlier success.
                    respTxt = HttpRequestHelper.SendHttpPost(url, Encoding.UTF8, nvc, true);
                }
                catch (Exception ex)
                {
                    string msg2 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IssueReqErr", "看板请求失败");
                    _MsgBox.ShowError(kb.KBName + msg2 + Environment.NewLine + ex.Message);
                    return;
                }

                OperationResponse<bool> opResp = null;
                try
                {
                    // On a parse error opResp stays null, and the next check skips this kanban.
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
                    string msg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IssueOpErr", "控制操作发生异常");
                    _MsgBox.ShowError(kb.KBName + msg + Environment.NewLine + opResp.Message);
                    continue;
                }
                else
                {
                    //如果有一个看板返回成功，就当操作成功
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            #endregion
        }

        /// <summary>
        /// Unticks every kanban, then calls ResetBindings(false) so the grid shows the changed
        /// flags without rebuilding its columns.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            IList<KanbanInfo> kbList = this.bsKanban.List as IList<KanbanInfo>;
            if (kbList == null)
            {
                return;
            }

            foreach (KanbanInfo kb in kbList)
            {
                if (kb.IsSelected == true)
                {
                    kb.IsSelected = false;
                }
            }

            this.bsKanban.ResetBindings(false);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            PowerCtrl(true);
        }

        private void dgvKanban_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvKanban_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Rows with index -1 (shared rows) are skipped. Each other row gets its 1-based number
            // in its header cell.
            if (e.Row.Index < 0)
                return;
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

    }
}
