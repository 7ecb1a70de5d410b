using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr.ESOP;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    /// <summary>
    /// 下发记录查询：FrmIssueDocs 每个下发成功的看板记一条
    /// </summary>
    public partial class FrmIssueDocRecQuery : Form
    {
        string catCode = "FrmIssueDocRecQuery";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmIssueDocRecQuery()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmIssueDocRecQuery_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdCode", Txt("PrdCode", "首选品番"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "IPAddr", Txt("IPAddr", "IP地址"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "KBName", Txt("KBName", "看板名称"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", Txt("UserID", "操作人"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "BizTime", Txt("BizTime", "下发时间"), true, true);
        }

        /// <summary>
        /// 日期按整天查询，空的条件不参与过滤
        /// </summary>
        private void BindData()
        {
            IList<IssueDocRec> list;
            try
            {
                list = new IssueDocRecDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtIPAddr.Text.Trim(), txtKBName.Text.Trim(), txtUserID.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetRecErr", "获取下发记录失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<IssueDocRec>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            IList<IssueDocRec> list = bsMain.List as IList<IssueDocRec>;
            if (list == null || list.Count == 0)
            {
                _MsgBox.ShowWarning(Txt("NoDataToExport", "无任何记录可导出!"));
                return;
            }
            string saveFileName;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                saveFileName = sfd.FileName;
            }
            IDictionary<string, string> headerDic = new Dictionary<string, string>();
            foreach (DataGridViewColumn col in dgvMain.Columns)
            {
                headerDic.Add(col.DataPropertyName, col.HeaderText);
            }
            DataTable dt = _Collection.ListToDataTable<IssueDocRec>(list, headerDic);
            ExcelHelper.Export(saveFileName, dt, Txt("IssueDocRecLst", "下发记录"), false);
        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}
