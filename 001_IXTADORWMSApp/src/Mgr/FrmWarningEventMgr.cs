using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 预警事件：新增预警并通知MajorAlarm功能的通知人员，发布预警
    /// </summary>
    public partial class FrmWarningEventMgr : Form
    {
        string catCode = "FrmWarningEventMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmWarningEventMgr()
        {
            InitializeComponent();
        }

        private void FrmWarningEventMgr_Load(object sender, EventArgs e)
        {
            dgvMain.DefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgvMain.ColumnHeadersDefaultCellStyle.Font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            dtFrom.Value = DateTime.Today.AddDays(-7);
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            if (lngCode == "zh-CN")
            {
                dgvMain.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }

            string strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "WarnName", "预警名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "WarnName", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "WarnDesc", "预警详情");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "WarnDesc", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateUserID", "创建人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "CreateUserID", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CreateTime", "创建时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "CreateTime", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReleaseUserID", "发布人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ReleaseUserID", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReleaseTime", "发布时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ReleaseTime", strText, false, true);
        }

        private void BindData()
        {
            List<WarningNoticeRec> list;
            try
            {
                // 结束日期包含当天全天
                list = new MsgNoticeInfoDAL().GetWarningNoticeList(dtFrom.Value.Date, dtTo.Value.Date.AddDays(1));
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取预警信息失败！"));
                return;
            }
            bsMain.Position = 0;
            bsMain.DataSource = new BindingCollection<WarningNoticeRec>(list);
            dgvMain.AutoResizeColumns();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// 新增预警，同一事务中给MajorAlarm功能添加当前消息，其通知人员在主窗体的消息窗口中看到
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            MsgNoticeUserRec func;
            try
            {
                func = new MsgNoticeUserDAL().Get().FirstOrDefault(p => p.FuncCode == "MajorAlarm");
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetFuncErr", "获取通知功能失败！"));
                return;
            }
            if (func == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoFunc", "未定义重大预警(MajorAlarm)通知功能！"));
                return;
            }
            using (FrmWarningEventInfo frm = new FrmWarningEventInfo())
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                WarningNoticeRec warn = frm.Instance;
                warn.WarnID = Guid.NewGuid();
                warn.CreateUserID = Program.CurrentLoginUser.UserID;
                // 当前消息的RecID即预警ID，消息列表据此取出预警名称和详情
                MsgNoticeInfo notice = new MsgNoticeInfo { RecID = warn.WarnID, FuncID = func.FuncID, CreateUserID = warn.CreateUserID };
                try
                {
                    using (Trans trans = new Trans())
                    {
                        MsgNoticeInfoDAL dal = new MsgNoticeInfoDAL();
                        dal.AddWarn(trans.DbTrans, warn);
                        dal.AddCurrNoticeList(trans.DbTrans, new List<MsgNoticeInfo> { notice });
                        trans.Commit();
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存预警失败！"));
                    return;
                }
            }
            BindData();
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            WarningNoticeRec warn = bsMain.Current as WarningNoticeRec;
            if (warn == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectWarn", "请选择预警！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureRelease", "确认发布选中的预警？")) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                using (Trans trans = new Trans())
                {
                    new MsgNoticeInfoDAL().ReleaseWarn(trans.DbTrans, warn.WarnID, Program.CurrentLoginUser.UserID);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReleaseErr", "发布预警失败！"));
                return;
            }
            BindData();
        }

        /// <summary>
        /// 未发布的预警发布时间为空值，不显示
        /// </summary>
        private void dgvMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is DateTime && (DateTime)e.Value == DateTime.MinValue)
            {
                e.Value = string.Empty;
                e.FormattingApplied = true;
            }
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
