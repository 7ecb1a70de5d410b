using System;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 胶头实际用量新增/修改
    /// </summary>
    public partial class FrmGlueHeadActualAmountInfo : Form
    {
        string catCode = "FrmGlueHeadActualAmountMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        GlueHeadActualAmount instance;

        public GlueHeadActualAmount Instance
        {
            get { return instance; }
        }

        public FrmGlueHeadActualAmountInfo(ManageType type, GlueHeadActualAmount obj)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            mgrType = type;
            instance = obj ?? new GlueHeadActualAmount();
            txtModelNo.Text = instance.ModelNo;
            txtOrderNo.Text = instance.OrderNo;
            txtWeight.Text = obj == null ? string.Empty : instance.Weight.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal weight;
            if (txtModelNo.Text.Trim().Length == 0 || txtOrderNo.Text.Trim().Length == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputOrder", "请输入机种和订单号"));
                return;
            }
            if (!decimal.TryParse(txtWeight.Text.Trim(), out weight) || weight <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputWeight", "请输入正确的重量"));
                return;
            }
            instance.ModelNo = txtModelNo.Text.Trim();
            instance.OrderNo = txtOrderNo.Text.Trim();
            instance.Weight = weight;
            instance.UserID = Program.CurrentLoginUser.UserID;
            try
            {
                if (mgrType == ManageType.Add)
                {
                    instance.RecID = Guid.NewGuid();
                    new GlueHeadDAL().Add(instance);
                }
                else
                {
                    new GlueHeadDAL().Update(instance);
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败"));
                return;
            }
            instance.ModifyTime = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }
    }
}
