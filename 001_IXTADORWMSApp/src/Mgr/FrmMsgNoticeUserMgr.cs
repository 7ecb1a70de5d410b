using IXTADOR.WMS.App.Mgr.WarningNoticeMgr;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 通知人员设置：每个功能的消息通知人员
    /// </summary>
    public partial class FrmMsgNoticeUserMgr : Form
    {
        string catCode = "FrmMsgNoticeUserMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmMsgNoticeUserMgr()
        {
            InitializeComponent();
        }

        private void FrmMsgNoticeUserMgr_Load(object sender, EventArgs e)
        {
            Font dataFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            Font headFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.DefaultCellStyle.Font = dataFont;
            dgvMain.ColumnHeadersDefaultCellStyle.Font = headFont;
            dgvDetail.DefaultCellStyle.Font = dataFont;
            dgvDetail.ColumnHeadersDefaultCellStyle.Font = headFont;
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            dgvDetail.AutoGenerateColumns = false;
            dgvDetail.DataSource = bsDetail;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            string strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FuncCode", "功能编码");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "FuncCode", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "FuncDesc", "功能名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "FuncDesc", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoticeUserID", "通知人员");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "NoticeUserID", strText, false, true);
        }

        private void BindData()
        {
            IList<MsgNoticeUserRec> list;
            try
            {
                list = new MsgNoticeUserDAL().Get();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取通知功能列表失败"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<MsgNoticeUserRec>(list);
            dgvMain.AutoResizeColumns();
            bsMain_CurrentChanged(null, null);
        }

        /// <summary>
        /// 每次都从数据库取通知人员，编辑对话框改动的列表不会留在这里
        /// </summary>
        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            MsgNoticeUserRec rec = bsMain.Current as MsgNoticeUserRec;
            IList<MsgNoticeUserRecDetail> list = new List<MsgNoticeUserRecDetail>();
            if (rec != null)
            {
                try
                {
                    list = new MsgNoticeUserDAL().GetDetail(rec.FuncID);
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取通知人员失败"));
                }
            }
            bsDetail.Position = 0;
            bsDetail.DataSource = list;
            dgvDetail.AutoResizeColumns();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmMsgNoticeUserInfo frm = new FrmMsgNoticeUserInfo(ManageType.AddNew, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                BindData();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            MsgNoticeUserRec rec = bsMain.Current as MsgNoticeUserRec;
            if (rec == null)
            {
                return;
            }
            // 编辑对话框直接绑定DetailList，须先加载
            try
            {
                rec.DetailList = new MsgNoticeUserDAL().GetDetail(rec.FuncID);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetDetailErr", "获取通知人员失败"));
                return;
            }
            using (FrmMsgNoticeUserInfo frm = new FrmMsgNoticeUserInfo(ManageType.Edit, rec))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                BindData();
            }
        }

        /// <summary>
        /// 删除选中功能的全部通知人员（功能本身保留）
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            MsgNoticeUserRec rec = bsMain.Current as MsgNoticeUserRec;
            if (rec == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "确认删除选中功能的全部通知人员？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                using (Trans trans = new Trans())
                {
                    new MsgNoticeUserDAL().DeleteDetail(trans.DbTrans, rec.FuncID);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "DelErr", "删除通知人员失败"));
                return;
            }
            bsMain_CurrentChanged(bsMain, EventArgs.Empty);
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.btnEdit_Click(sender, null);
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
