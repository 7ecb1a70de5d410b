using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 箱SN标签打印记录：批量新增（FrmSNLabelInfo 保存并打印）、删除
    /// </summary>
    public partial class FrmSNLabelMgr : Form
    {
        string catCode = "FrmSNLabelMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmSNLabelMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmSNLabelMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Model", Txt("Model", "机种"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SN", Txt("SN", "SN"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", Txt("UserID", "打印人"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "BizTime", Txt("BizTime", "打印时间"), true, true);
            BindData();
        }

        /// <summary>
        /// 打印日期按整天查询，机种为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<BoxSNLabelPrintRec> list;
            try
            {
                list = new BoxSNLabelPrintRecDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtModel.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetRecErr", "获取标签打印记录失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<BoxSNLabelPrintRec>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 打印失败时记录已保存、对话框不返回OK，所以关闭后总是重新查询
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmSNLabelInfo frm = new FrmSNLabelInfo())
            {
                frm.ShowDialog();
            }
            BindData();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            BoxSNLabelPrintRec rec = bsMain.Current as BoxSNLabelPrintRec;
            if (rec == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDel", "是否确认删除SN {0}？"), rec.SN)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new BoxSNLabelPrintRecDAL().Delete(rec.SN))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除失败"));
                return;
            }
            Program.WriteLog("删除箱SN标签记录:" + rec.SN);
            bsMain.RemoveCurrent();
        }

        private void dgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
    }
}
