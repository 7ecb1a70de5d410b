using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr.ESOP;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.App.Mgr.ESOP
{
    /// <summary>
    /// 看板管理：看板的IP地址与名称，FrmIssueDocs 与 FrmKBPower 从这里取看板列表
    /// </summary>
    public partial class FrmKanbanMgr : Form
    {
        string catCode = "FrmKanbanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmKanbanMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmKanbanMgr_Load(object sender, EventArgs e)
        {
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "IPAddr", Txt("IPAddr", "IP地址"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "KBName", Txt("KBName", "看板名称"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "RecStatusStr", Txt("RecStatus", "启用"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", Txt("UserID", "操作人"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", Txt("ModifyTime", "修改时间"), true, true);
        }

        /// <summary>
        /// 绑定数据：IP地址为空时取全部看板
        /// </summary>
        private void BindData()
        {
            IList<KanbanInfo> list;
            try
            {
                list = new KanbanInfoDAL().Get(txtIPAddr.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetKBLstErr", "获取看板列表失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<KanbanInfo>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmKanbanInfo frm = new FrmKanbanInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                bsMain.Add(frm.Instance);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            KanbanInfo kb = bsMain.Current as KanbanInfo;
            if (kb == null)
            {
                return;
            }
            using (FrmKanbanInfo frm = new FrmKanbanInfo(ManageType.Edit, kb))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.ResetCurrentItem();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            KanbanInfo kb = bsMain.Current as KanbanInfo;
            if (kb == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDel", "是否确认删除看板 {0}？"), kb.KBName)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new KanbanInfoDAL().Delete(kb))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除看板失败"));
                return;
            }
            Program.WriteLog("删除看板:" + kb.IPAddr + " " + kb.KBName);
            bsMain.RemoveCurrent();
        }

        /// <summary>
        /// 启用/停用切换
        /// </summary>
        private void btnStatus_Click(object sender, EventArgs e)
        {
            KanbanInfo kb = bsMain.Current as KanbanInfo;
            if (kb == null)
            {
                return;
            }
            kb.RecStatus = !kb.RecStatus;
            kb.UserID = Program.CurrentLoginUser.UserID;
            try
            {
                new KanbanInfoDAL().UpdateStatus(kb);
            }
            catch (Exception ex)
            {
                kb.RecStatus = !kb.RecStatus;
                Program.ShowDBErrorDetailTips(ex, Txt("SaveErr", "数据保存失败"));
                return;
            }
            kb.ModifyTime = DateTime.Now;
            bsMain.ResetCurrentItem();
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnEdit_Click(sender, null);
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
