using System;
using System.Drawing;
using System.Windows.Forms;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.App
{
    /// <summary>
    /// 消息通知窗口：显示当前用户的消息，内容和颜色由主窗体定时刷新
    /// </summary>
    public partial class FrmShowNotice : Form
    {
        public FrmShowNotice(string content, Color clr)
        {
            InitializeComponent();
            Content = content;
            Clr = clr;
            SetNoticeInfo();
        }

        public string Content { get; set; }

        public Color Clr { get; set; }

        /// <summary>
        /// 以颜色Clr重新显示Content
        /// </summary>
        public void SetNoticeInfo()
        {
            txtContent.ForeColor = Clr;
            txtContent.Text = Content;
            txtContent.Select(0, 0);
        }

        private void FrmShowNotice_Load(object sender, EventArgs e)
        {
            //显示在主窗体标签页下方的消息区
            if (Parent != null)
            {
                Location = new Point(0, Parent.ClientSize.Height - Height);
            }
        }

        private void FrmShowNotice_FormClosed(object sender, FormClosedEventArgs e)
        {
            //用户关闭窗口即已阅读当前的消息，之后的新消息再显示
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            try
            {
                using (Trans trans = new Trans())
                {
                    new MsgNoticeInfoDAL().AddReadRec(trans.DbTrans, Program.CurrentLoginUser.UserID);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, "保存消息阅读记录失败！");
            }
        }
    }
}
