using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 胶头实际用量：按日期与订单号查询，新增、修改、删除
    /// </summary>
    public partial class FrmGlueHeadActualAmountMgr : Form
    {
        string catCode = "FrmGlueHeadActualAmountMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmGlueHeadActualAmountMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmGlueHeadActualAmountMgr_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today.AddDays(-1);
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModelNo", Txt("ModelNo", "机种"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "OrderNo", Txt("OrderNo", "订单号"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Weight", Txt("Weight", "重量"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", Txt("UserID", "操作人"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", Txt("ModifyTime", "修改时间"), true, true);
            BindData();
        }

        /// <summary>
        /// 日期按整天查询，订单号为空时不过滤
        /// </summary>
        private void BindData()
        {
            IList<GlueHeadActualAmount> list;
            try
            {
                list = new GlueHeadDAL().Get(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1), txtOrderNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetErr", "获取胶头实际用量失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<GlueHeadActualAmount>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmGlueHeadActualAmountInfo frm = new FrmGlueHeadActualAmountInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.Add(frm.Instance);
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            GlueHeadActualAmount obj = bsMain.Current as GlueHeadActualAmount;
            if (obj == null)
            {
                return;
            }
            using (FrmGlueHeadActualAmountInfo frm = new FrmGlueHeadActualAmountInfo(ManageType.Edit, obj))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.ResetCurrentItem();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            GlueHeadActualAmount obj = bsMain.Current as GlueHeadActualAmount;
            if (obj == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Txt("SureToDel", "是否确认删除？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new GlueHeadDAL().Delete(obj))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除失败"));
                return;
            }
            bsMain.RemoveCurrent();
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnEdit_Click(sender, null);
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
