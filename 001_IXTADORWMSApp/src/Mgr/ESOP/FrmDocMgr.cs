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
    /// 文档管理：每个品番的作业指导文档，文件上传到 DocUploadUrl，FrmIssueDocs 按品番下发到看板
    /// </summary>
    public partial class FrmDocMgr : Form
    {
        string catCode = "FrmDocMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmDocMgr()
        {
            InitializeComponent();
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void FrmDocMgr_Load(object sender, EventArgs e)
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
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PrdCode", Txt("PrdCode", "品番"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "DocName", Txt("DocName", "文档名称"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "FileName", Txt("FileName", "文件名"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "RecStatusStr", Txt("RecStatus", "启用"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", Txt("UserID", "操作人"), true, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", Txt("ModifyTime", "修改时间"), true, true);
        }

        /// <summary>
        /// 绑定数据：品番为空时取全部文档
        /// </summary>
        private void BindData()
        {
            IList<DocInfo> list;
            try
            {
                list = new DocInfoDAL().Get(txtPrdCode.Text.Trim());
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetDocInfoErr", "获取文档信息失败"));
                return;
            }
            // 换数据源前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<DocInfo>(list);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmDocInfo frm = new FrmDocInfo(ManageType.Add, null))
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
            DocInfo doc = bsMain.Current as DocInfo;
            if (doc == null)
            {
                return;
            }
            using (FrmDocInfo frm = new FrmDocInfo(ManageType.Edit, doc))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    bsMain.ResetCurrentItem();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DocInfo doc = bsMain.Current as DocInfo;
            if (doc == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(string.Format(Txt("SureToDel", "是否确认删除文档 {0}？"), doc.DocName)) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (!new DocInfoDAL().Delete(doc))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("DelErr", "删除文档失败"));
                return;
            }
            Program.WriteLog("删除文档:" + doc.PrdCode + " " + doc.DocName);
            bsMain.RemoveCurrent();
        }

        /// <summary>
        /// 启用/停用切换
        /// </summary>
        private void btnStatus_Click(object sender, EventArgs e)
        {
            DocInfo doc = bsMain.Current as DocInfo;
            if (doc == null)
            {
                return;
            }
            doc.RecStatus = !doc.RecStatus;
            doc.UserID = Program.CurrentLoginUser.UserID;
            try
            {
                new DocInfoDAL().UpdateStatus(doc);
            }
            catch (Exception ex)
            {
                doc.RecStatus = !doc.RecStatus;
                Program.ShowDBErrorDetailTips(ex, Txt("SaveErr", "数据保存失败"));
                return;
            }
            doc.ModifyTime = DateTime.Now;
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
